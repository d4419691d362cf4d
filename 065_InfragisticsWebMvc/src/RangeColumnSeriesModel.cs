using System;
using System.Linq;

using System.Web.Mvc;

using Newtonsoft.Json;
namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders rectangular bars rendered between pairs of low and high points along a horizontal axis.
    /// </summary>
    public class RangeColumnSeriesModel : HorizontalRangeCategorySeriesModel
    {
        /// <summary>
        /// Gets or sets the x-radius of rounded corners ranging from 0 to 1. The x-radius is the distance between the center of the ellipse and its edge along the x-axis or the horizontal axis. <p>Type: <see cref="System.Double"/></p>
        /// </summary>
        public double? RadiusX
        {
            get
            {
                return GetDouble("radiusX");
            }
            set
            {
                // Key "radiusX" is shared with the radial column and pie models, where it
                // describes an ellipse instead of corner rounding.
                SetDouble("radiusX", value);
            }
        }

        /// <summary>
        /// Gets or sets the y-radius of rounded corners ranging from 0 to 1. The y-radius is the distance between the center of the ellipse and its edge along the y-axis or the vertical axis. <p>Type: <see cref="System.Double"/></p>
        /// </summary>
        public double? RadiusY
        {
            get
            {
                return GetDouble("radiusY");
            }
            set
            {
                // This setter touches only "radiusY". Null arrives only through direct assignment,
                // because the builder always passes a double.
                SetDouble("radiusY", value);
            }
        }

    }
}
