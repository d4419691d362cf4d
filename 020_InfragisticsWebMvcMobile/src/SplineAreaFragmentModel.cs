namespace Infragistics.Web.Mvc.Mobile {
    /// <summary>
    /// Empty model; only inherited keys are used.
    /// </summary>
    public class SplineAreaFragmentModel : SplineFragmentBaseModel {
    }
}
