/*
 * Collects radial menu item models through a builder. Each factory method creates a typed item,
 * records its model in the builder's list and sets the model's name. It then returns the item so
 * the caller can keep configuring it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Infragistics.Web.Mvc;
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc {
	public class RadialMenuItem<T> : RadialMenuItem<T, RadialMenuItemModel, RadialMenuItem<T>> where T : class {
	}

	public abstract class RadialMenuItemBaseRoot<T> {

		public abstract RadialMenuItemBaseModel ItemModel { get; }
	}

	public class RadialMenuItemBuilder<T> where T : class {

		private List<RadialMenuItemBaseModel> _items = new List<RadialMenuItemBaseModel>();
		/// <summary>
		/// Returns the builder's own list, not a copy, so changes made through it alter what the
		/// builder holds.
		/// </summary>
		public List<RadialMenuItemBaseModel> Items { get { return this._items; } }

		/// <summary>
		/// TItem must have a parameterless constructor and expose its model through ItemModel; J
		/// only serves the constraint and is always given as T here.
		/// </summary>
		private TItem WithType<TItem,J>( string name) where TItem : RadialMenuItemBaseRoot<J>, new() {
			TItem item= new TItem();
			this._items.Add(item.ItemModel);
			item.ItemModel.Name = name;
			return item;
		}

		public RadialMenuColorItem<T> ColorItem(string name) {
			return this.WithType<RadialMenuColorItem<T>,T>(name);
		}
		public RadialMenuColorWell<T> ColorWell(string name) {
			return this.WithType<RadialMenuColorWell<T>,T>(name);
		}
		/// <summary>
		/// Passes a null name, so the recorded model's Name is set to null.
		/// </summary>
		public RadialMenuColorWell<T> ColorWell() {
			return this.WithType<RadialMenuColorWell<T>,T>(null);
		}
		public RadialMenuItem<T> Item(string name) {
			return this.WithType<RadialMenuItem<T>,T>(name);
		}
		public RadialMenuNumericItem<T> NumericItem(string name) {
			return this.WithType<RadialMenuNumericItem<T>,T>(name);
		}
		public RadialMenuNumericGauge<T> NumericGauge(string name) {
			return this.WithType<RadialMenuNumericGauge<T>,T>(name);
		}
	}
}
