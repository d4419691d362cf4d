using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders curved bars extending from points projected along corresponding radii of an arbitrary bounding ellipse.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source of this series.
    /// </typeparam>
    public class RadialColumnSeries<T> : AnchoredRadialSeries<T, RadialColumnSeriesModel, RadialColumnSeries<T>>
        where T : class
    {
        /// <summary>
        /// Gets or sets the x-radius of the dataset ellipse. The x-radius is the distance between the center of the ellipse and its edge along the x-axis or the horizontal axis.
        /// </summary>
        public RadialColumnSeries<T> RadiusX(double radiusX)
        {
            // RadiusX and RadiusY are stored independently. Setting one leaves the other
            // untouched, and no relation between them is enforced here.
            Model.RadiusX = radiusX;
            return this;
        }
        /// <summary>
        /// Gets or sets the y-radius of the dataset ellipse. The y-radius is the distance between the center of the ellipse and its edge along the y-axis or the vertical axis.
        /// </summary>

        public RadialColumnSeries<T> RadiusY(double radiusY)
        {
            // Like RadiusX, this is written as passed. A second call overwrites the earlier value.
            Model.RadiusY = radiusY;
            return this;
        }

    }
}
