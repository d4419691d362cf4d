using System;
using System.Linq;

using System.Web.Mvc;

using Newtonsoft.Json;
namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders curved segments interpolating between data points.
    /// </summary>
    public class ScatterSplineSeriesModel : ScatterBaseModel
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
                // The polar spline and spline area models share the "stiffness" key, so the client
                // reads one name.
                SetDouble("stiffness", value);
            }
        }

    }
}
