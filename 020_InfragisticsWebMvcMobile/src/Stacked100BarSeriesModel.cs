namespace Infragistics.Web.Mvc {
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
