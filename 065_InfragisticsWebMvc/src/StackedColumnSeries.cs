using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary> 
	/// Represents a series that displays the data in a data source as a stacking histogram type chart where the data bars are arranged in a stack one on top of another.
	/// </summary>
	public class StackedColumnSeries<T, M, A> : HorizontalStackedSeriesBase<T, M, A>
		where T : class
		where M : StackedColumnSeriesModel, new()
		where A : StackedColumnSeries<T, M, A>
	{

		/// <summary> Gets or sets radius for top-left and top-right corners of the bar. </summary>
		/// <param name="radiusX"> 	A numeric indicating radius for top-left and top-right corners of the bar.(default is 0). </param>  
		public A RadiusX(double radiusX)
		{
			Model.RadiusX = radiusX;
			// Returning this as A keeps the chain typed as the concrete column series, including
			// the Stacked100 variant that passes itself as A.
			return (A)(object)this;
		}

		/// <summary> Gets or sets radius for top-left and top-right corners of the bar. </summary>
		/// <param name="radiusY"> Sets radius for top-left and top-right corners of the bar.</param> 
		public A RadiusY(double radiusY)
		{
			Model.RadiusY = radiusY;
			return (A)(object)this;
		}
	}

    /// <summary> Represents the options for  StackedColumnSeries class.</summary>
    public class StackedColumnSeriesModel : HorizontalStackedSeriesBaseModel
    {
		/// <summary>
		/// Nullable so an unset radius stays distinct from an explicit 0; the JSON name must match
		/// the storage key.
		/// </summary>
		[JsonProperty("radiusX")]
		public double? RadiusX
		{
			get { return GetDouble("radiusX"); }
			set { SetDouble("radiusX", value); }
		}

		[JsonProperty("radiusY")]
		public double? RadiusY
		{
			get { return GetDouble("radiusY"); }
			set { SetDouble("radiusY", value); }
		}
    }
}
