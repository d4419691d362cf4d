using System;

using System.Web.Mvc;

using Newtonsoft.Json;
namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders pie wedges anchored at the centroid of a arbitrary bounding ellipse and extending along projected along corresponding radii to points on the ellipse.
    /// </summary>
    public class RadialPieSeriesModel : AnchoredRadialSeriesModel
    {
        /// <summary>
        /// Gets or sets the x-radius of the dataset ellipse. The x-radius is the distance between the center of the ellipse and its edge along the x-axis or the horizontal axis. <p>Type: <see cref="System.Double"/></p>
        /// </summary>
        public double? RadiusX
        {
            get
            {
                return GetDouble("radiusX");
            }
            set
            {
                // Key "radiusX" is reused by the radial column and range column models. In the
                // range column model it means corner rounding instead.
                SetDouble("radiusX", value);
            }
        }

        /// <summary>
        /// Gets or sets the y-radius of the dataset ellipse. The y-radius is the distance between the center of the ellipse and its edge along the y-axis or the vertical axis. <p>Type: <see cref="System.Double"/></p>
        /// </summary>
        public double? RadiusY
        {
            get
            {
                return GetDouble("radiusY");
            }
            set
            {
                // This value is independent of RadiusX. Neither setter reads or adjusts the other
                // key.
                SetDouble("radiusY", value);
            }
        }

    }
}
