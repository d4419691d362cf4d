using System.Web.Mvc;

namespace Infragistics.Web.Mvc {
    /// <summary>
    /// The ColorWell-specific radial menu ring item. Useful for picking colors.
    /// </summary>
    public class RadialMenuColorWell<T> : RadialMenuColorItemBase<T, RadialMenuColorWellModel, RadialMenuColorWell<T>> where T : class {
    }
}
