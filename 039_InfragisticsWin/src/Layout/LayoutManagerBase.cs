using System;
using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// Base of the layout managers: holds the items with their constraints and arranges them in an
	/// <see cref="ILayoutContainer"/>.
	/// </summary>
	public abstract class LayoutManagerBase
	{
		private LayoutItemsCollection layoutItems;

		/// <summary>The items laid out, with their constraints.</summary>
		public LayoutItemsCollection LayoutItems
		{
			get
			{
				if ( null == this.layoutItems )
					this.layoutItems = new LayoutItemsCollection( this );
				return this.layoutItems;
			}
		}

		/// <summary>The smallest size the container needs for its items.</summary>
		public abstract Size CalculateMinimumSize( ILayoutContainer container, object containerContext );

		/// <summary>The size the container needs to give every item its preferred size.</summary>
		public abstract Size CalculatePreferredSize( ILayoutContainer container, object containerContext );

		/// <summary>Positions the items in the container's bounds.</summary>
		public abstract void LayoutContainer( ILayoutContainer container, object containerContext );

		/// <summary>Throws when the constraint is not one this manager can use.</summary>
		protected virtual void ValidateConstraintObject( object constraint )
		{
		}

		internal void ValidateConstraint( object constraint )
		{
			this.ValidateConstraintObject( constraint );
		}
	}
}
