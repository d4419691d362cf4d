using Newtonsoft.Json;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>	Represents a base type for all vertical stacking stacked series type.</summary>
	public abstract class VerticalStackedSeriesBase<T ,M ,A> : StackedSeriesBase<T, M, A>
		where T : class
		where M: VerticalStackedSeriesBaseModel, new()
		where A: VerticalStackedSeriesBase<T, M, A>
	{
		/// <summary>
		/// Sets the value of name of the X axis which is associated with the current series.
		/// </summary>
		public A XAxis(string xAxis)
		{
			// Returns the concrete series type A, so a chain such as XAxis(...).RadiusX(...) still
			// compiles on a stacked bar series.
			this.Model.XAxis = xAxis;
			return (A)(object)this;
		}

		/// <summary>
		/// Sets the value of name of the Y axis which is associated with the current series.
		/// </summary>
		public A YAxis(string yAxis)
		{
			this.Model.YAxis = yAxis;
			return (A)(object)this;
		}
	}

	/// <summary> Represents the options for  VerticalStackedSeriesBase class. </summary>
	public abstract class VerticalStackedSeriesBaseModel : StackedSeriesBaseModel
	{
		/// <summary>
		/// Same option names as the vertical anchored category series model; the JSON name must
		/// match the storage key.
		/// </summary>
		[JsonProperty("xAxis")]
		public string XAxis

		{
			get { return GetString("xAxis"); }
			set { SetString("xAxis", value); }
		}

		[JsonProperty("yAxis")]
		public string YAxis

		{
			get { return GetString("yAxis"); }
			set { SetString("yAxis", value); }
		}


	}



}
