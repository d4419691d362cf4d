using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc.Internal
{
	/// <summary>Draws the parts of a dialog's section headers.</summary>
	internal static class DialogHeaderDrawing
	{
		/// <summary>An etched line across the header from the end of its caption to its right edge, centred on the caption.</summary>
		internal static void DrawHeaderLine( Graphics graphics, Rectangle headerRect, int captionRight )
		{
			int left = captionRight + 4;
			if ( left >= headerRect.Right )
				return;

			int y = headerRect.Top + headerRect.Height / 2;
			graphics.DrawLine( SystemPens.ControlDark, left, y, headerRect.Right - 1, y );
			graphics.DrawLine( SystemPens.ControlLightLight, left, y + 1, headerRect.Right - 1, y + 1 );
		}
	}
}

namespace Infragistics.Win.Misc.GroupBox
{
	/// <summary>
	/// Draws the header of a customize dialog's group box as a dialog section header: its
	/// caption followed by an etched line, with no border around the box.
	/// </summary>
	public class InternalDialogGroupboxHeaderUIElementDrawfilter : IUIElementDrawFilter
	{
		public DrawPhase GetPhasesToFilter( ref UIElementDrawParams drawParams )
		{
			return drawParams.Element is GroupBoxHeaderUIElement ? DrawPhase.AfterDrawElement : DrawPhase.None;
		}

		public bool DrawElement( DrawPhase drawPhase, ref UIElementDrawParams drawParams )
		{
			UIElement header = drawParams.Element;
			UIElement caption = header.GetDescendant( typeof( GroupBoxCaptionUIElement ) );
			int captionRight = null != caption ? caption.Rect.Right : header.Rect.Left;
			Infragistics.Win.Misc.Internal.DialogHeaderDrawing.DrawHeaderLine( drawParams.Graphics, header.Rect, captionRight );
			return false;
		}
	}
}

namespace Infragistics.Win.AppStyling.Helpers
{
	/// <summary>Passes a dialog's application styling settings on to the dialogs it shows.</summary>
	internal static class AppStyledDialogHelper
	{
		/// <summary>Gives the sub-dialog the style library, style set and styling switch of the dialog showing it.</summary>
		internal static void SetApplicationStylingProperties( this AppStyledDialogBase dialog, string styleLibraryName, string styleSetName, bool useAppStyling )
		{
			dialog.StyleLibraryName = styleLibraryName;
			dialog.StyleSetName = styleSetName;
			dialog.UseAppStyling = useAppStyling;
		}
	}
}
