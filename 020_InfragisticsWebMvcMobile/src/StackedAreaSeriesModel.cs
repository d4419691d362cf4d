namespace Infragistics.Web.Mvc.Mobile {
    /// <summary>
    /// Adds no keys to the horizontal stacked model.
    /// </summary>
    public class StackedAreaSeriesModel : HorizontalStackedSeriesBaseModel {
    }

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
