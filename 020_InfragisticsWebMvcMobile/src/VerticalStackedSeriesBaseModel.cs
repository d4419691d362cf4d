/*
 * Vertical stacked model adding axis names under the keys "xAxis" and "yAxis", read and written as
 * strings.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public abstract class VerticalStackedSeriesBaseModel : StackedSeriesBaseModel {
        public string XAxis {
            get { return GetString("xAxis"); }
            set { SetString("xAxis", value); }
        }
        
        public string YAxis {
            get { return GetString("yAxis"); }
            set { SetString("yAxis", value); }
        }
    }
}
