namespace Infragistics.Web.Mvc.Mobile {
    /// <summary>
    /// Adds the corner radius keys for bars.
    /// </summary>
    public class StackedBarSeriesModel : VerticalStackedSeriesBaseModel {
        public double? RadiusX {
            get { return GetDouble("radiusX"); }
            set { SetDouble("radiusX", value); }
        }
        
        public double? RadiusY {
            get { return GetDouble("radiusY"); }
            set { SetDouble("radiusY", value); }
        }
    }

    public class Stacked100BarSeriesModel : StackedBarSeriesModel {
        /// <summary>
        /// Writes "type" at construction, so the stacked100Bar type is present before any setter
        /// runs.
        /// </summary>
        public Stacked100BarSeriesModel() {
            this.SetString("type", "stacked100Bar");
        }
    }
}
