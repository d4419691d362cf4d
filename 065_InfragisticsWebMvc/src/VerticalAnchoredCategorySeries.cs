using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
	/// <summary>	Represents a base type for all vertical series that is composed of anchor points.</summary>

	public abstract class VerticalAnchoredCategorySeries<T, M, A> : AnchoredCategorySeries<T, M, A>
		where T : class
		where M : VerticalAnchoredCategorySeriesModel, new()
		where A : VerticalAnchoredCategorySeries<T, M, A>
	{
		/// <summary>
		/// Sets the value of name of the X axis which is associated with the current series.
		/// </summary>
		public A XAxis(string xAxis)
		{
			// Axes are referred to by name; the string is stored as given and not matched against
			// the chart's axes here.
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

	/// <summary>Represents the options for VerticalAnchoredCategorySeries class.</summary>
	public abstract class VerticalAnchoredCategorySeriesModel : AnchoredCategorySeriesModel
	{
		/// <summary>
		/// The keys "xAxis" and "yAxis" match those of VerticalStackedSeriesBaseModel, so both
		/// series families use the same option names.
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
