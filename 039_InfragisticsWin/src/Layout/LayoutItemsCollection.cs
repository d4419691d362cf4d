using System;
using System.Collections.Generic;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// The items of a <see cref="LayoutManagerBase"/>, in the order they were added, each with its
	/// constraint.
	/// </summary>
	public class LayoutItemsCollection
	{
		private LayoutManagerBase manager;
		private List<ILayoutItem> items = new List<ILayoutItem>();
		private Dictionary<ILayoutItem, object> constraints = new Dictionary<ILayoutItem, object>();

		internal LayoutItemsCollection( LayoutManagerBase manager )
		{
			this.manager = manager;
		}

		/// <summary>The number of items.</summary>
		public int Count
		{
			get { return this.items.Count; }
		}

		/// <summary>The item at the index.</summary>
		public ILayoutItem this[ int index ]
		{
			get { return this.items[ index ]; }
		}

		/// <summary>Adds the item with its constraint, or replaces the constraint of an item already in.</summary>
		public void Add( ILayoutItem item, object constraint )
		{
			this.manager.ValidateConstraint( constraint );

			if ( false == this.constraints.ContainsKey( item ) )
				this.items.Add( item );

			this.constraints[ item ] = constraint;
		}

		/// <summary>Removes the item.</summary>
		public void Remove( ILayoutItem item )
		{
			if ( this.constraints.Remove( item ) )
				this.items.Remove( item );
		}

		/// <summary>The constraint the item was added with, or null.</summary>
		public object GetConstraint( ILayoutItem item )
		{
			object constraint;
			this.constraints.TryGetValue( item, out constraint );
			return constraint;
		}
	}
}
