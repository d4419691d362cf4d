namespace Infragistics.Web.Mvc.Mobile {
    /// <summary>
    /// Empty model that narrows the type for fragment builders.
    /// </summary>
    public abstract class SplineFragmentBaseModel : SplineSeriesBaseModel {
    }
}
