using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Defines a geographic series host model.
    /// </summary>
    public abstract class GeographicMapSeriesHostModel : SeriesModel
    {
        /// <summary>
        /// Gets or sets the visible from scale.
        /// </summary>
        public double? VisibleFromScale
        {
            get
            {
                // Null means the option was never set.
                return GetDouble("visibleFromScale");
            }
            set
            {
                SetDouble("visibleFromScale", value);
            }
        }
    }
}
