using System;
using System.Linq;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders filled areas interpolated by curves between and underneath each data point positioned relative to polar axes.
    /// </summary>
    public class PolarSplineAreaSeriesModel : PolarLineSeriesBaseModel
    {
        /// <summary>
        /// Gets or sets the stiffness of the interpolating splines, which ranges from 0 to 1. Sharp curves are obtained by using a stiffness of 0, and linear blends are obtained at 1. The default value is 0.25. <p>Type: <see cref="System.Double"/></p>
        /// </summary>
        public double? Stiffness
        {
            get
            {
                return GetDouble("stiffness");
            }
            set
            {
                // The radial spline and scatter spline models share the "stiffness" key. Null can
                // be assigned here directly, while the builder always passes a value.
                SetDouble("stiffness", value);
            }
        }
    }
}
