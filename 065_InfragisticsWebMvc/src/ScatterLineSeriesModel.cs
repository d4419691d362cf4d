using System;

using System.Web.Mvc;

using Newtonsoft.Json;
namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders a series of data points connected where the arcs between subsequent points are drawn as straight lines.
    /// </summary>
    public class ScatterLineSeriesModel : ScatterBaseModel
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
                // Key "unknownValuePlotting" is shared with the polar and radial line models. The
                // camelizing setter and the GetStringEnum getter stay paired.
                SetCamelizedStringEnum<UnknownValuePlotting>("unknownValuePlotting", value);
            }
        }

    }
}
