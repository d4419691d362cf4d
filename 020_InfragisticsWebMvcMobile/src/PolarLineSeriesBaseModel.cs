/*
 * Abstract model layer for line-style polar series, with no options.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public abstract class PolarLineSeriesBaseModel : PolarBaseModel {
    }
}
