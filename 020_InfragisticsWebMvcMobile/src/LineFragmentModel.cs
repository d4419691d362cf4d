/*
 * Line fragment model that adds no options to FragmentBaseModel.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class LineFragmentModel : FragmentBaseModel {
    }
}
