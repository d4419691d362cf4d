namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>The element of a scroll bar drawn among a control's elements.</summary>
	public class ScrollBarUIElement : UIElement
	{
		/// <summary>Creates the element.</summary>
		public ScrollBarUIElement( UIElement parent )
			: base( parent )
		{
		}
	}
}
