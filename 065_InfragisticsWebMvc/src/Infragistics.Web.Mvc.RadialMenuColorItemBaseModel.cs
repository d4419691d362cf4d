using System;
using System.Text;

namespace Infragistics.Web.Mvc {
    /// <summary>
    /// A base class for representing radial menu color item configuration options.
    /// </summary>
    public abstract class RadialMenuColorItemBaseModel : RadialMenuItemModel {
        /// <summary>
        /// Gets or sets the Color property for the item.
        /// </summary>
        public String Color {
            get {
                // Reads from the same "color" key the setter writes.
                return this.GetString("color");
            }
            set {
                // Stored as a plain string under the "color" key, not through SetBrush like the
                // brush properties in the base model.
                this.SetString("color", value);
            }
        }
    }
}
