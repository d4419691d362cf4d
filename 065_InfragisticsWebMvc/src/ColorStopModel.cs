using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Defines the color and offset of a single stop along the color gradation of a brush.
    /// </summary>
    public class ColorStopModel : ModelWidgetBase
    {

        /// <summary>
        /// Gets or sets the color. The color value can be defined as hexadecimal or as one of the available color names.
        /// </summary>
        public string Color
        {
            get 
            {
                // Returns the colour exactly as it was stored.
                return GetString("color");
            }

            set 
            {
                SetString("color", value);
            }
        }

        /// <summary>
        /// Gets or sets the offset value, in the range from 0 to 1. An offset of 0 would be the 
        /// beginning of the brush's gradation, an offset of 1 would be the end of the brush's gradation, 
        /// and an offset of 0.5 would be in the middle.
        /// </summary>
        public double? Offset
        {
            get 
            {
                // Null when no offset has been set on this stop.
                return GetDouble("offset");
            }

            set 
            {
                // Not clamped. For example, 0.25 places the stop a quarter of the way from
                // StartPoint to EndPoint.
                SetDouble("offset", value);
            }
        }
    }
}
