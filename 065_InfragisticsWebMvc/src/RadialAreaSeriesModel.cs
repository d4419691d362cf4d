using System;

using System.Web.Mvc;

using Newtonsoft.Json;
namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders filled areas between and underneath points projected along corresponding radii of an arbitrary bounding ellipse.
    /// </summary>
    public class RadialAreaSeriesModel : AnchoredRadialSeriesModel
    {
        /// <summary>
        /// Gets or sets how series UIElement handles the unknown values. Unknown values can be null value or NaN/Infinity valuse. Possible options are Gaps, Interpolate and Hide. <p>Type: <see cref="Infragistics.Web.Mvc.UnknownValuePlotting"/></p>
        /// </summary>
        public UnknownValuePlotting? UnknownValuePlotting
        {
            get
            {
                return GetStringEnum<UnknownValuePlotting>("unknownValuePlotting");
            }
            set
            {
                // The value is written through the camelizing enum setter and read through
                // GetStringEnum. The key "unknownValuePlotting" is shared with the other
                // line-style models.
                SetCamelizedStringEnum<UnknownValuePlotting>("unknownValuePlotting", value);
            }
        }

    }
}
