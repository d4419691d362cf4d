/*
 * Adds a numeric item to the radial menu: the fluent Value method writes into the model, which
 * stores it under the "value" key with the item type "numericitem".
 */
using System.ComponentModel.DataAnnotations;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc {
	public class RadialMenuNumericItem<T> : RadialMenuItem<T, RadialMenuNumericItemModel, RadialMenuNumericItem<T>> where T : class {

		/// <summary>
		/// Returns the same item so further settings can be chained.
		/// </summary>
		public RadialMenuNumericItem<T> Value(double value) {
			this.Model.Value = value;
			return this;
		}
	}

	public class RadialMenuNumericItemModel : RadialMenuItemModel {

		protected override string ItemType {
			get { return "numericitem"; }
		}

		public double? Value {
			get {
				return this.GetDouble("value");
			}
			set {
				this.SetDouble("value", value);
			}
		}
	}
}
