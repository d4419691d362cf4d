/*
 * Stacked area model with no options beyond the horizontal stacked base.
 */
namespace Infragistics.Web.Mvc {
    public class StackedAreaSeriesModel : HorizontalStackedSeriesBaseModel {
    }
}
