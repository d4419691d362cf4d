using System;
using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// The area a layout manager arranges its items in.
	/// </summary>
	public interface ILayoutContainer
	{
		/// <summary>The rectangle the items are laid out in.</summary>
		Rectangle GetBounds( object containerContext );

		/// <summary>Gives an item the bounds the layout manager computed for it.</summary>
		void PositionItem( ILayoutItem item, Rectangle itemBounds, object containerContext );
	}
}
