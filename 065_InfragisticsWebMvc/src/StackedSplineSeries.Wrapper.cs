using System.Web.Mvc;


namespace Infragistics.Web.Mvc
{
	/// <summary>
    /// Wrapper for the StackedSplineSeries chart series
	/// </summary>
	public class StackedSplineSeries<T> :
          HorizontalStackedSeriesBase
          <
			T, // T
			StackedSplineSeriesModel, // M 
			StackedSplineSeries<T> // W
          >
        where T : class
	{

	}
}
