namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders line segments that connect a series of data points that are positioned relative to polar axes.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source of this series.
    /// </typeparam>
    public class PolarLineSeries<T> : PolarLineSeriesBase<T, PolarLineSeriesModel, PolarLineSeries<T>>
        where T : class
    {

        /// <summary>
        /// Gets or sets how series line renderer handles the unknown values. Unknown values can be null value or NaN/Infinity valuse. Possible options are Gaps, Interpolate and Hide.
        /// </summary>
        public PolarLineSeries<T> UnknownValuePlotting(Infragistics.Web.Mvc.UnknownValuePlotting unknownValuePlotting)
        {
            // The class is its own A, so this returns the concrete builder without a cast. A
            // repeated call replaces the earlier choice.
            Model.UnknownValuePlotting = unknownValuePlotting;
            return this;
        }


    }
}
