using System.Drawing;
using Infragistics.Win.UltraWinListView;

namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
	/// <summary>
	/// The draw and creation filter of the style selector's palette: each item is a colour swatch
	/// (its image area is left out) and the selected swatch gets a dark frame.
	/// </summary>
	internal class StyleSelectorUIFilter : IUIElementDrawFilter, IUIElementCreationFilter
	{
		public DrawPhase GetPhasesToFilter( ref UIElementDrawParams drawParams )
		{
			UltraListViewItemUIElement itemElement = drawParams.Element as UltraListViewItemUIElement;
			return null != itemElement && itemElement.Item.IsSelected ? DrawPhase.AfterDrawElement : DrawPhase.None;
		}

		public bool DrawElement( DrawPhase drawPhase, ref UIElementDrawParams drawParams )
		{
			Rectangle rect = drawParams.Element.Rect;
			rect.Width--;
			rect.Height--;
			using ( Pen pen = new Pen( Color.Black, 2 ) )
				drawParams.Graphics.DrawRectangle( pen, rect );
			return false;
		}

		public bool BeforeCreateChildElements( UIElement parent )
		{
			return false;
		}

		public void AfterCreateChildElements( UIElement parent )
		{
			if ( !( parent is UltraListViewItemUIElement ) )
				return;

			for ( int i = parent.ChildElements.Count - 1; i >= 0; i-- )
			{
				if ( parent.ChildElements[ i ] is UltraListViewImageUIElement )
					parent.ChildElements.RemoveAt( i );
			}
		}
	}
}
