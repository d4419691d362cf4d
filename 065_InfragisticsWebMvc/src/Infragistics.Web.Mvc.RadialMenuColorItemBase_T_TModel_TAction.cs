using System;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc {
    /// <summary>
    /// The base class for radial menu color items.
    /// </summary>
    public abstract class RadialMenuColorItemBase<T, M, A> : RadialMenuItem<T, M, A>
        where T : class
        where M : RadialMenuColorItemBaseModel, new()
        where A : RadialMenuColorItemBase<T, M, A> {
        /// <summary>
        /// Sets the Color property for this menu item. This controls what color is shown in the item's button part.
        /// </summary>
        /// <param name="color">The value.</param>
        public A Color(String color) {
            // Stores the colour string as given, without checking it; a later call replaces the
            // earlier value.
            Model.Color = color;
            // The cast goes through Object because C# cannot convert this straight to the type
            // parameter A. It succeeds when A is the concrete item class itself, as in
            // RadialMenuColorItem<T> and RadialMenuColorWell<T>.
            return (A)(Object)this;
        }
    }
}
