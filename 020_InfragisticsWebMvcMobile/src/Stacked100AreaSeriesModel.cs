namespace Infragistics.Web.Mvc {
    public class Stacked100AreaSeriesModel : StackedAreaSeriesModel {
        /// <summary>
        /// Sets "type" in the constructor so every new instance reports stacked100Area without any
        /// builder call.
        /// </summary>
        public Stacked100AreaSeriesModel() {
            this.SetString("type", "stacked100Area");
        }
    }
}
