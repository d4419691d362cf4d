namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders pie wedges anchored at the centroid of a arbitrary bounding ellipse and extending along projected along corresponding radii to points on the ellipse.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source of this series.
    /// </typeparam>
    public class RadialPieSeries<T> : AnchoredRadialSeries<T, RadialPieSeriesModel, RadialPieSeries<T>>
        where T : class
    {
        /// <summary>
        /// Gets or sets the x-radius of the dataset ellipse. The x-radius is the distance between the center of the ellipse and its edge along the x-axis or the horizontal axis.
        /// </summary>
        public RadialPieSeries<T> RadiusX(double radiusX)
        {
            // Each radius is written on its own, so setting RadiusX leaves RadiusY untouched. No
            // check ties the two together.
            Model.RadiusX = radiusX;
            return this;
        }
        /// <summary>
        /// Gets or sets the y-radius of the dataset ellipse. The y-radius is the distance between the center of the ellipse and its edge along the y-axis or the vertical axis.
        /// </summary>

        public RadialPieSeries<T> RadiusY(double radiusY)
        {
            // The value is stored unchanged, and a later call overwrites it.
            Model.RadiusY = radiusY;
            return this;
        }

    }
}
