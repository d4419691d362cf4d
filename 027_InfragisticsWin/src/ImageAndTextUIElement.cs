using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win
{
	/// <summary>An element that draws a text in its rectangle with the resolved font and colour.</summary>
	public class TextUIElement : UIElement
	{
		private string text;
		private HotkeyPrefix hotkeyPrefix = HotkeyPrefix.None;

		/// <summary>Creates a text element.</summary>
		public TextUIElement( UIElement parent, string text )
			: base( parent )
		{
			this.text = text;
		}

		/// <summary>The text.</summary>
		public string Text { get { return this.text; } set { this.text = value; } }

		/// <summary>How an ampersand in the text is shown.</summary>
		public HotkeyPrefix HotkeyPrefix { get { return this.hotkeyPrefix; } set { this.hotkeyPrefix = value; } }

		/// <summary>Whether the text runs top to bottom.</summary>
		public bool Vertical { get { return this.vertical; } set { this.vertical = value; } }
		private bool vertical;

		/// <summary>The horizontal alignment of the text in the element (centred by default).</summary>
		public HAlign TextHAlign { get { return this.textHAlign; } set { this.textHAlign = value; } }
		private HAlign textHAlign = HAlign.Center;

		/// <summary>The vertical alignment of the text in the element (middle by default).</summary>
		public VAlign TextVAlign { get { return this.textVAlign; } set { this.textVAlign = value; } }
		private VAlign textVAlign = VAlign.Middle;

		/// <summary>Draws the text with its alignment.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			ImageAndTextUIElement.DrawText( ref drawParams, this.text, this.Rect, this.textHAlign, this.textVAlign, false, this.hotkeyPrefix );
		}

		/// <summary>A click on the text is a click on the element showing it.</summary>
		protected internal override void OnClick()
		{
			if ( null != this.parentElement )
				this.parentElement.OnClick();
		}
	}

	/// <summary>An element that draws an image and a text beside it.</summary>
	public class ImageAndTextUIElement : UIElement
	{
		private string text = string.Empty;
		private Image image;

		/// <summary>Creates the element.</summary>
		public ImageAndTextUIElement( UIElement parent ) : base( parent ) { }

		/// <summary>The text.</summary>
		public string Text { get { return this.text; } set { this.text = value ?? string.Empty; } }
		/// <summary>The image, or null.</summary>
		public Image Image { get { return this.image; } set { this.image = value; } }
		public HAlign TextHAlign { get; set; }
		public VAlign TextVAlign { get; set; }
		public HAlign ImageHAlign { get; set; }
		public VAlign ImageVAlign { get; set; }
		public bool WrapText { get; set; }
		public bool MultiLine { get; set; }
		public ScaleImage ScaleImage { get; set; }
		public Size ScaledImageSize { get; set; }
		public Size ImagePadding { get; set; }

		/// <summary>The image on the left (padded), the text in the rest.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle textRect = DrawImagePart( ref drawParams, this.Rect, this.image, this.ScaledImageSize, this.ImagePadding, this.ImageVAlign );
			DrawText( ref drawParams, this.text, textRect, this.TextHAlign, this.TextVAlign, this.WrapText || this.MultiLine, HotkeyPrefix.None );
		}

		internal static Rectangle DrawImagePart( ref UIElementDrawParams drawParams, Rectangle rect, Image image, Size scaledSize, Size padding, VAlign vAlign )
		{
			if ( image == null )
				return rect;

			Size size = scaledSize.IsEmpty ? image.Size : scaledSize;
			int y = vAlign == VAlign.Middle ? rect.Top + ( rect.Height - size.Height ) / 2 : rect.Top + padding.Height;
			Rectangle imageRect = new Rectangle( rect.Left + padding.Width, y, size.Width, size.Height );
			drawParams.DrawImage( image, imageRect, true );

			int left = imageRect.Right + padding.Width;
			return new Rectangle( left, rect.Top, Math.Max( 0, rect.Right - left ), rect.Height );
		}

		internal static void DrawText( ref UIElementDrawParams drawParams, string text, Rectangle rect, HAlign hAlign, VAlign vAlign, bool wrap, HotkeyPrefix prefix )
		{
			if ( string.IsNullOrEmpty( text ) )
				return;

			TextFormatFlags flags = TextFormatFlags.NoPadding;
			flags |= hAlign == HAlign.Center ? TextFormatFlags.HorizontalCenter : hAlign == HAlign.Right ? TextFormatFlags.Right : TextFormatFlags.Left;
			flags |= vAlign == VAlign.Top ? TextFormatFlags.Top : vAlign == VAlign.Bottom ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter;
			flags |= wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
			if ( prefix == HotkeyPrefix.None ) flags |= TextFormatFlags.NoPrefix;
			else if ( prefix == HotkeyPrefix.Hide ) flags |= TextFormatFlags.HidePrefix;

			TextRenderer.DrawText( drawParams.Graphics, text, drawParams.Font, rect, drawParams.TextColor, flags );
		}

		/// <summary>The size of the image as drawn: its own size unless it is scaled.</summary>
		public static Size CalculateImageSize( Image image, ScaleImage scaleImage, Size scaledSize, bool vertical )
		{
			if ( image == null )
				return Size.Empty;

			return scaleImage == ScaleImage.Never || scaledSize.IsEmpty ? image.Size : scaledSize;
		}

		/// <summary>The size the text takes, wrapped at the desired width when asked to.</summary>
		public static Size CalculateTextSize( string text, HotkeyPrefix hotkeyPrefix, bool ellipsis, Graphics g, Font font, ref AppearanceData appearance, object owner, bool wrap, GdiDrawStringFlags flags, Size desiredSize )
		{
			if ( string.IsNullOrEmpty( text ) )
				return Size.Empty;

			TextFormatFlags tf = TextFormatFlags.NoPadding | ( hotkeyPrefix == HotkeyPrefix.None ? TextFormatFlags.NoPrefix : 0 );
			if ( wrap && desiredSize.Width > 0 )
				return TextRenderer.MeasureText( g, text, font, new Size( desiredSize.Width, int.MaxValue ), tf | TextFormatFlags.WordBreak );

			return TextRenderer.MeasureText( g, text, font, Size.Empty, tf );
		}

		/// <summary>The size of an image and a text beside it with the padding and margins around.</summary>
		public static Size CalculateImageAndTextSize( Size imageSize, Size textSize, Size imagePadding, Size textPadding, Size margins, bool vertical, UIElementBorderStyle borderStyle, Border3DSide sides, ContentAlignment alignment )
		{
			int imageWidth = imageSize.IsEmpty ? 0 : imageSize.Width + imagePadding.Width * 2;
			int imageHeight = imageSize.IsEmpty ? 0 : imageSize.Height + imagePadding.Height * 2;
			int width = imageWidth + textSize.Width + textPadding.Width * 2 + margins.Width * 2;
			int height = Math.Max( imageHeight, textSize.Height + textPadding.Height * 2 ) + margins.Height * 2;
			return new Size( width, height );
		}
	}

	/// <summary>The image-and-text element the message box areas use.</summary>
	public class ImageAndTextUIElementEx : ImageAndTextUIElement
	{
		public ImageAndTextUIElementEx( UIElement parent ) : base( parent ) { }
	}

	/// <summary>An element that draws an image and formatted text (drawn as its plain text).</summary>
	public class ImageAndFormattedTextUIElement : ImageAndTextUIElement
	{
		private ParsedFormattedTextValue value;

		public ImageAndFormattedTextUIElement( UIElement parent ) : base( parent ) { }

		/// <summary>The parsed formatted text.</summary>
		public ParsedFormattedTextValue Value
		{
			get { return this.value; }
			set { this.value = value; this.Text = value != null ? value.GetText( true ) : string.Empty; }
		}

		/// <summary>The size the formatted text takes.</summary>
		public static Size CalculateTextSize( ParsedFormattedTextValue value, Control owner, ref AppearanceData appearance, bool wrap, Size desiredSize )
		{
			if ( value == null || owner == null )
				return Size.Empty;

			using ( Graphics g = owner.CreateGraphics() )
				return ImageAndTextUIElement.CalculateTextSize( value.GetText( true ), HotkeyPrefix.None, false, g, owner.Font, ref appearance, null, wrap, GdiDrawStringFlags.None, desiredSize );
		}

		/// <summary>The size of an image and formatted text beside it.</summary>
		public static Size CalculateImageAndTextSize( Size imageSize, Size textSize, Size imagePadding, Size textPadding, Size margins, UIElementBorderStyle borderStyle, Border3DSide sides, ContentAlignment alignment )
		{
			return ImageAndTextUIElement.CalculateImageAndTextSize( imageSize, textSize, imagePadding, textPadding, margins, false, borderStyle, sides, alignment );
		}
	}

	/// <summary>The image-and-formatted-text element the message box areas use.</summary>
	public class ImageAndFormattedTextUIElementEx : ImageAndFormattedTextUIElement
	{
		public ImageAndFormattedTextUIElementEx( UIElement parent ) : base( parent ) { }
	}
}
