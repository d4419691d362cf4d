using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>Represents a series that displays the data in a data source as a stacking bar type chart where the data bars are arranged in a stack one on top of another.</summary>
    public class StackedBarSeries<T, M, A> : VerticalStackedSeriesBase<T, M, A>
        where T : class
        where M : StackedBarSeriesModel, new()
        where A : StackedBarSeries<T, M, A>
    {
		/// <summary> Sets radius for top-left and top-right corners of the bar. </summary>
		/// <param name="radiusX"> A numeric indicating radius for top-left and top-right corners of the bar.(default is 0). </param>
		public A RadiusX(double radiusX)
		{
			Model.RadiusX = radiusX;
			// The cast hands back the concrete builder type A, so chained calls keep access to the
			// derived series' methods.
			return (A)(object)this;
		}

		/// <summary> Gets or sets radius for top-left and top-right corners of the bar. </summary>
		/// <param name="radiusY"> 	A numeric indicating radius for top-left and top-right corners of the bar. (default is 0).</param> 
		public A RadiusY(double radiusY)
		{
			Model.RadiusY = radiusY;
			return (A)(object)this;
		}


	}

    /// <summary> Represents the options for  StackedBarSeries class. </summary>
    public class StackedBarSeriesModel : VerticalStackedSeriesBaseModel
    {
		/// <summary>
		/// The JSON name and the key given to GetDouble and SetDouble are the same string; change
		/// both together.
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
