namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders a series of data points connected where the arcs between subsequent points are drawn as straight lines.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source of this series.
    /// </typeparam>
    public class ScatterLineSeries<T> : ScatterBase<T, ScatterLineSeriesModel, ScatterLineSeries<T>>
        where T : class
    {
        /// <summary>
        /// Gets or sets how series line renderer handles the unknown values. Unknown values can be null value or NaN/Infinity valuse. Possible options are Gaps, Interpolate and Hide.
        /// </summary>
        public ScatterLineSeries<T> UnknownValuePlotting(Infragistics.Web.Mvc.UnknownValuePlotting unknownValuePlotting)
        {
            // The class is its own A, so no cast is needed. A repeated call replaces the stored
            // choice.
            Model.UnknownValuePlotting = unknownValuePlotting;
            return this;
        }


    }
}
