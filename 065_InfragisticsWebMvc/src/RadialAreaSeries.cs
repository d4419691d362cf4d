namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders filled areas between and underneath points projected along corresponding radii of an arbitrary bounding ellipse.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source of this series.
    /// </typeparam>
    public class RadialAreaSeries<T> : AnchoredRadialSeries<T, RadialAreaSeriesModel, RadialAreaSeries<T>>
        where T : class
    {
        /// <summary>
        /// Gets or sets how series UIElement handles the unknown values. Unknown values can be null value or NaN/Infinity valuse. Possible options are Gaps, Interpolate and Hide.
        /// </summary>
        public RadialAreaSeries<T> UnknownValuePlotting(Infragistics.Web.Mvc.UnknownValuePlotting unknownValuePlotting)
        {
            // The class is its own A, so this returns the concrete builder without a cast. A
            // repeated call replaces any earlier choice on the model.
            Model.UnknownValuePlotting = unknownValuePlotting;
            return this;
        }


    }
}
