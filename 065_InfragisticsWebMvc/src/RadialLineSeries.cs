namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders line segments connecting points projected along corresponding radii of an arbitrary bounding ellipse.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source of this series.
    /// </typeparam>
    public class RadialLineSeries<T> : AnchoredRadialSeries<T, RadialLineSeriesModel, RadialLineSeries<T>>
        where T : class
    {
        /// <summary>
        /// Gets or sets how series line renderer handles the unknown values. Unknown values can be null value or NaN/Infinity valuse. Possible options are Gaps, Interpolate and Hide.
        /// </summary>
        public RadialLineSeries<T> UnknownValuePlotting(Infragistics.Web.Mvc.UnknownValuePlotting unknownValuePlotting)
        {
            // The concrete builder is returned without a cast because the class is its own A. A
            // repeated call replaces the earlier choice.
            Model.UnknownValuePlotting = unknownValuePlotting;
            return this;
        }


    }
}
