using System;
using System.Linq;

using System.Web.Mvc;

using Newtonsoft.Json;
namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders curved bars extending from points projected along corresponding radii of an arbitrary bounding ellipse.
    /// </summary>
    public class RadialColumnSeriesModel : AnchoredRadialSeriesModel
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
                // Key "radiusX" also appears in RadialPieSeriesModel and RangeColumnSeriesModel.
                // The range column uses it for corner rounding, not for an ellipse.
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
                // The shared-key note for "radiusX" applies equally to "radiusY".
                SetDouble("radiusY", value);
            }
        }

    }
}
