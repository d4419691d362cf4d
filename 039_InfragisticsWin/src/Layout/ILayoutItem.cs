using System;
using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// An item that a layout manager positions: it reports its sizes and whether it takes part.
	/// </summary>
	public interface ILayoutItem
	{
		/// <summary>The smallest size the item may be given.</summary>
		Size MinimumSize { get; }

		/// <summary>The size the item would like to have.</summary>
		Size PreferredSize { get; }

		/// <summary>False when the item takes no room in the layout.</summary>
		bool IsVisible { get; }
	}
}
