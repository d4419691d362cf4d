using System.Web.Mvc;

namespace Infragistics.Web.Mvc {
    /// <summary>
    /// The ColorItem-specific radial menu ring item. Useful for picking colors.
    /// </summary>
    public class RadialMenuColorItem<T> : RadialMenuColorItemBase<T, RadialMenuColorItemModel, RadialMenuColorItem<T>> where T : class {
    }
}
