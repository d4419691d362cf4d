using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders rectangular bars rendered between pairs of low and high points along a horizontal axis.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source of this series.
    /// </typeparam>
    public class RangeColumnSeries<T> : HorizontalRangeCategorySeries<T, RangeColumnSeriesModel, RangeColumnSeries<T>>
        where T : class
    {
        /// <summary>
        /// Gets or sets the x-radius of rounded corners ranging from 0 to 1. The x-radius is the distance between the center of the ellipse and its edge along the x-axis or the horizontal axis.
        /// </summary>
        public RangeColumnSeries<T> RadiusX(double radiusX)
        {
            // Here the radii shape rounded column corners rather than an ellipse. The 0 to 1 range
            // in the summary is not checked before the value is stored.
            Model.RadiusX = radiusX;
            return this;
        }
        /// <summary>
        /// Gets or sets the y-radius of rounded corners ranging from 0 to 1. The y-radius is the distance between the center of the ellipse and its edge along the y-axis or the vertical axis.
        /// </summary>

        public RangeColumnSeries<T> RadiusY(double radiusY)
        {
            // This value is independent of RadiusX. Setting one leaves the other untouched, and a
            // repeat call overwrites.
            Model.RadiusY = radiusY;
            return this;
        }

    }
}
