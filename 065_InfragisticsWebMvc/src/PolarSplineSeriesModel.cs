using System;
using System.Linq;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders parametric curve segments interpolating between data points which are positioned relative to polar axes.
    /// </summary>
    public class PolarSplineSeriesModel : PolarLineSeriesBaseModel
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
                // Key "stiffness" matches the spline area and scatter spline models, so the client
                // reads this option under one name for all three.
                SetDouble("stiffness", value);
            }
        }
    }
}
