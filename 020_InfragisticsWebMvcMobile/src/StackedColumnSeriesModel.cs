using Infragistics.Shared;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Represents stacked data presented as column series.
    /// </summary>
    public class StackedColumnSeriesModel : HorizontalStackedSeriesBaseModel
    {
        /// <summary>
        /// Gets or sets the radius in the x-direction that is used for rounding the corners of series items. Applicable only to corners on the end of the column that is away from axis line.
        /// </summary>
        public double? RadiusX
        {
            // The value is stored under the key "radiusX", the same key the column series model
            // uses, so the browser widget reads both the same way; a null value goes through
            // SetDouble unchanged.
            get { return this.GetDouble("radiusX"); }
            set { this.SetDouble("radiusX", value); }
        }

        /// <summary>
        /// Gets or sets the radius in the y-direction that is used for rounding the corners of series items. Applicable only to corners on the end of the column that is away from axis line.
        /// </summary>
        public double? RadiusY
        {
            // Stored under "radiusY"; only the rounding of the end away from the axis line is
            // described for this series.
            get { return this.GetDouble("radiusY"); }
            set { this.SetDouble("radiusY", value); }
        }
    }
}
