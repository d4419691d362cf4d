/*
 * Line series builder that adds UnknownValuePlotting, which stores the chosen mode on the model
 * and returns the series.
 */
namespace Infragistics.Web.Mvc
{
    public class LineSeries<T> : HorizontalAnchoredCategorySeries<T, LineSeriesModel, LineSeries<T>> where T : class
    {

		public LineSeries<T> UnknownValuePlotting(UnknownValuePlotting unknownValuePlotting)
		{
			Model.UnknownValuePlotting = unknownValuePlotting;
			return this;
		}
    }
}
