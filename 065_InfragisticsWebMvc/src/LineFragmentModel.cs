/*
 * Fragment model that adds no keys to FragmentBaseModel.
 */
namespace Infragistics.Web.Mvc
{

    public class LineFragmentModel : FragmentBaseModel
    {
    }
}
