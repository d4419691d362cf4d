/*
 * Abstract fragment model that adds no keys to its base model.
 */
namespace Infragistics.Web.Mvc
{

    public abstract class FragmentBaseModel : HorizontalAnchoredCategorySeriesModel
    {
    }
}
