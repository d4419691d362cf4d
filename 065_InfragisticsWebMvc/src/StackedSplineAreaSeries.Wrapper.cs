using System.Web.Mvc;


namespace Infragistics.Web.Mvc
{
	/// <summary>
    /// Wrapper for the StackedSplineAreaSeries chart series
	/// </summary>
	public class StackedSplineAreaSeries<T>
		: HorizontalStackedSeriesBase
          <
			T, // T
			StackedSplineAreaSeriesModel, // M 
			StackedSplineAreaSeries<T> // W
          >
        where T : class
	{

	}
}
