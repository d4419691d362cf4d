using System;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The area a band's rows show in as cards, with its own scroll bars: the horizontal one scrolls
	/// the cards across, the vertical one the cards' content.
	/// </summary>
	public class CardAreaUIElement : UIElement
	{
		internal ScrollBarInfo hScrollBarInfo;
		internal ScrollBarInfo vScrollBarInfo;

		/// <summary>Creates the area.</summary>
		public CardAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The scroll bar that scrolls the cards across; null when the area has none.</summary>
		public ScrollBarInfo HScrollBarInfo { get { return this.hScrollBarInfo; } }

		/// <summary>The scroll bar that scrolls the cards' content; null when the area has none.</summary>
		public ScrollBarInfo VScrollBarInfo { get { return this.vScrollBarInfo; } }
	}
}
