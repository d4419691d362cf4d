using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Notifications
{
	/// <summary>
	/// The notification badge of an item (a tree node, a list view item or group): its text in
	/// white on a red oval at the top right corner of the item's element.
	/// </summary>
	public class NotificationBadgeUIElement : UIElement
	{
		private string text = string.Empty;

		/// <summary>Creates a badge element in the item's element.</summary>
		public NotificationBadgeUIElement( UIElement parent )
			: base( parent )
		{
		}

		/// <summary>The badge's text.</summary>
		public string Text
		{
			get { return this.text; }
			set { this.text = value ?? string.Empty; }
		}

		/// <summary>
		/// Adds the badge showing the text at the top right corner of the rectangle to the parent's
		/// child elements (the last added, so it is drawn over the others), reusing one of the
		/// existing elements; adds none when the text is empty.
		/// </summary>
		public static void AddBadge( UIElement parent, ArrayList existing, string text, Rectangle rect, Font font )
		{
			if ( string.IsNullOrEmpty( text ) || rect.Width <= 0 || rect.Height <= 0 )
				return;

			NotificationBadgeUIElement badge = (NotificationBadgeUIElement)UIElement.ExtractExistingElement( existing, typeof( NotificationBadgeUIElement ), true )
				?? new NotificationBadgeUIElement( parent );
			badge.Text = text;
			Size size = TextRenderer.MeasureText( text, font ?? Control.DefaultFont );
			int height = Math.Min( size.Height, rect.Height );
			int width = Math.Min( Math.Max( size.Width + 2, height ), rect.Width );
			badge.Rect = new Rectangle( rect.Right - width, rect.Top, width, height );
			parent.ChildElements.Add( badge );
		}

		/// <summary>The red oval with the text centred on it.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			drawParams.Graphics.FillEllipse( Brushes.Red, rect );
			TextRenderer.DrawText( drawParams.Graphics, this.text, drawParams.Font, rect, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix );
		}
	}
}
