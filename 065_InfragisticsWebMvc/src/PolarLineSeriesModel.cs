using System;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders line segments that connect a series of data points that are positioned relative to polar axes.
    /// </summary>
    public class PolarLineSeriesModel : PolarLineSeriesBaseModel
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
                // Key "unknownValuePlotting" is shared with the radial and scatter line models.
                // The setter camelizes the enum name, and the getter reads it back through
                // GetStringEnum.
                SetCamelizedStringEnum<UnknownValuePlotting>("unknownValuePlotting", value);
            }
        }
    }
}
