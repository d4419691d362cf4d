using System;

using System.Web.Mvc;

using Newtonsoft.Json;
namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders line segments connecting points projected along corresponding radii of an arbitrary bounding ellipse.
    /// </summary>
    public class RadialLineSeriesModel : AnchoredRadialSeriesModel
    {
        /// <summary>
        /// Gets or sets how series line renderer handles the unknown values. Unknown values can be null value or NaN/Infinity valuse. Possible options are Gaps, Interpolate and Hide. <p>Type: <see cref="Infragistics.Web.Mvc.UnknownValuePlotting"/></p>
        /// </summary>
        public UnknownValuePlotting? UnknownValuePlotting
        {
            get
            {
                return GetStringEnum<UnknownValuePlotting>("unknownValuePlotting");
            }
            set
            {
                // The camelizing setter and the GetStringEnum getter must stay paired. The key is
                // shared with the radial area, polar line and scatter line models.
                SetCamelizedStringEnum<UnknownValuePlotting>("unknownValuePlotting", value);
            }
        }

    }
}
