namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>The thumb of a scroll bar, for callers that ask whether the element holding the capture is one (ScrollBarUIElement drags its thumb itself).</summary>
	public class ScrollThumbUIElement : UIElement
	{
		/// <summary>Creates the element.</summary>
		public ScrollThumbUIElement( UIElement parent ) : base( parent )
		{
		}
	}
}
