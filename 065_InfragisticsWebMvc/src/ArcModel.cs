/*
 * Extends the pie-chart model with a nullable end angle, read and written under the "endAngle"
 * option key.
 */
namespace Infragistics.Web.Mvc
{
    using Newtonsoft.Json;

    public class ArcModel : PieChartBaseModel
    {
        /// <summary>
        /// End angle in degrees.
        /// </summary>
        public double? EndAngle
        {
            get { return GetDouble("endAngle"); }
            set { SetDouble("endAngle", value); }
        }
    }
}
