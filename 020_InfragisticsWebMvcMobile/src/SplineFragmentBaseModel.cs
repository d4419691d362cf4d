/*
 * Abstract model layer for spline fragments, adding no options.
 */
namespace Infragistics.Web.Mvc {
    public abstract class SplineFragmentBaseModel : SplineSeriesBaseModel {
    }
}
