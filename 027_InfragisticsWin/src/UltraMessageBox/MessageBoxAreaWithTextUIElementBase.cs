/*
 * Builds and refreshes the single image-and-text child shown in the header, content and footer
 * areas of the message box. PositionChildElements calls the private AddImageAndTextElement, which
 * reads AreaType to pick that area's text, parsed formatted value, metrics, image scaling,
 * wrapping, padding offset and resolved appearance. It then hands them to the internal overload,
 * which reuses or creates either a formatted or a plain text child and places it. The overload
 * records in useFormatting which kind it built, and TextElement and RawText use that flag to find
 * the child again when supplying the accessible name.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing.Printing;
using System.Security.Permissions;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.FormattedLinkLabel;
using Keys = System.Windows.Forms.Keys;

namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// Derived base message box element to deal with header/content/footer labels
	/// </summary>
	public abstract class MessageBoxAreaWithTextUIElementBase : MessageBoxAreaUIElementBase
	{
		/// <summary>
		/// Set only by the internal AddImageAndTextElement overload, so until the first layout it
		/// stays false and lookups search for the plain text element.
		/// </summary>
		private bool useFormatting = false;

		/// <summary>
		/// Initializes a instance of <see cref="MessageBoxAreaWithTextUIElementBase"/>
		/// </summary>
		/// <param name="parent">Parent element</param>
		public MessageBoxAreaWithTextUIElementBase( UIElement parent )
			: base( parent )
		{
		}

		/// <summary>
		/// Method to override in derived elements to supply element specific accessibility instance
		/// </summary>
		/// <returns>Returns an instance of element accessibility object</returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			string text = this.RawText;

			// An empty or missing text gives the accessible object a null name rather than an
			// empty one.
			UIElementAccessibleObject obj = new UIElementAccessibleObject( this, AccessibleRole.StaticText, string.IsNullOrEmpty(text) ? null : text );
			return obj.AccessibleObject;
		}

		/// <summary>
		/// Method to position child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			this.AddImageAndTextElement();
		}

		/// <summary>
		/// Text element that holds either a <see cref="FormattedLinkLabel.ParsedFormattedTextValue"/> or raw text.
		/// </summary>
		private UIElement TextElement
		{
			get
			{
				// The descendant type searched for must match the kind of element that the last
				// layout added, which is why this branches on the same flag.
				if ( !this.UseFormatting )
					return this.GetDescendant( typeof( ImageAndTextUIElementEx ) );
				else
					return this.GetDescendant( typeof( ImageAndFormattedTextUIElementEx ) );
			}
		}

		/// <summary>
		/// Returns the raw text displayed in the text element. Strips any formatting tags.
		/// </summary>
		private string RawText
		{
			get
			{
				// Tries the plain element first; when formatting is on, this cast yields null and
				// the formatted branch below supplies the text.
				ImageAndTextUIElementEx rawTextElement = this.TextElement as ImageAndTextUIElementEx;

				if(rawTextElement != null)
				{
					return rawTextElement.Text;
				}

				ImageAndFormattedTextUIElementEx formattedTextElement = this.TextElement as ImageAndFormattedTextUIElementEx;

				if ( formattedTextElement != null && formattedTextElement.Value != null )
				{					
					return formattedTextElement.Value.RootNode.GetText( true );
				}

				// Returned when there is no text child yet or the formatted element has no value.
				return string.Empty;
			}
		}

		/// <summary>
		/// Type of a base message and its corresponding element.
		/// </summary>
		internal virtual MessageBoxElement AreaType
		{
			get 
			{
				// Derived areas override this; left at Base, AddImageAndTextElement reaches its
				// default case and adds no child.
				return MessageBoxElement.Base;	
			}
		}

		/// <summary>
		/// Indicates whether to use formatting tags in text.
		/// </summary>
		internal bool UseFormatting
		{
			get { return this.useFormatting; }
		}

		private void AddImageAndTextElement()
		{
			UltraMessageBoxInfo msgBoxInfo = this.MessageBoxInfo;

			AppearanceData appData = new AppearanceData();
			// Starts by asking for every render property so the area's resolve call can fill
			// alignment and image values used later.
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			string text = string.Empty;
			string textFormatted = string.Empty;
			ParsedFormattedTextValue formattedTextValue = null;
			MessageBoxAreaInfo msgBoxAreaInfo = null;

			ScaleImage imageScaling = ScaleImage.Never;
			bool wrapText = false;
			Size offset = Size.Empty;

			switch ( this.AreaType )
			{
				case MessageBoxElement.HeaderArea:
					text = msgBoxInfo.Header;
					textFormatted = msgBoxInfo.HeaderFormatted;
					formattedTextValue = msgBoxInfo.HeaderParsed;
					msgBoxAreaInfo = msgBoxInfo.Metrics.HeaderAreaInfo;

					imageScaling = ScaleImage.Never;
					wrapText = false;
					msgBoxInfo.ResolveHeaderAppearance( ref appData, ref flags, true );

					// The offset is the padding kept on each side of the text rectangle: width for
					// left and right, height for top and bottom.
					offset = new Size(15, 15);
					break;
				case MessageBoxElement.ContentArea:
					text = msgBoxInfo.Text;
					textFormatted = msgBoxInfo.TextFormatted;
					formattedTextValue = msgBoxInfo.TextParsed;
					msgBoxAreaInfo = msgBoxInfo.Metrics.ContentAreaInfo;

					imageScaling = ScaleImage.Never;
					wrapText = true;
					msgBoxInfo.ResolveContentAreaAppearance( ref appData, ref flags, true );

					// The content area gets a larger vertical inset than the header and footer, 25
					// instead of 15 pixels.
					offset = new Size(15, 25);
					break;
				case MessageBoxElement.ButtonArea:
					text = msgBoxInfo.Header;
					textFormatted = msgBoxInfo.HeaderFormatted;
					formattedTextValue = msgBoxInfo.HeaderParsed;
					msgBoxAreaInfo = msgBoxInfo.Metrics.HeaderAreaInfo;

					imageScaling = ScaleImage.Never;
					wrapText = false;
					msgBoxInfo.ResolveButtonAreaAppearance( ref appData, ref flags, true );

					offset = new Size( 15, 15 );
					break;
				case MessageBoxElement.FooterArea:
					text = msgBoxInfo.Footer;
					textFormatted = msgBoxInfo.FooterFormatted;
					formattedTextValue = msgBoxInfo.FooterParsed;
					msgBoxAreaInfo = msgBoxInfo.Metrics.FooterAreaInfo;

					// Only the footer may shrink its image to fit; the other areas never scale it.
					imageScaling = ScaleImage.OnlyWhenNeeded;
					wrapText = true;
					msgBoxInfo.ResolveFooterAppearance( ref appData, ref flags, true );

					offset = new Size( 15, 15 );
					break;
				default:
					Debug.Assert( false, "This should not be reached." );
					// In release builds an unexpected area type simply leaves the children
					// untouched.
					return;
			}

			this.AddImageAndTextElement( text, formattedTextValue, appData, msgBoxAreaInfo, imageScaling, wrapText, offset );
		}

		internal void AddImageAndTextElement(string textValue, ParsedFormattedTextValue parsedValue, AppearanceData appData, MessageBoxAreaInfo areaInfo, ScaleImage imageScaling, bool wrapText, Size elementOffset )
		{
			UIElementsCollection elements = this.ChildElements;
			// The current children are kept in elements so ExtractExistingElement can pull out and
			// reuse a previous text element instead of building a new one each layout.
			this.childElementsCollection = null;

			// A non-null parsed value selects the formatted element; otherwise plain text is
			// shown.
			this.useFormatting = parsedValue != null;

			// The height comes from the metrics' minimum area height, not from this element's
			// rect. For example, rect (0, 100, 400, h), area height 80 and content offset (15, 25)
			// give a text rect of (15, 125, 370, 30).
			Rectangle rectangleForText = new Rectangle( new Point( rectValue.X + elementOffset.Width, rectValue.Y + elementOffset.Height ), new Size( rectValue.Width - 2 * elementOffset.Width, areaInfo.minSizeOfArea.Height - 2 * elementOffset.Height ) );

			// Alignments not set by the appearance default to text left and middle, image centered
			// and top.
			HAlign hAlign = appData.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) ? appData.TextHAlign : HAlign.Left;
			HAlign imgHAlign = appData.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) ? appData.ImageHAlign : HAlign.Center;
			VAlign vAlign = appData.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) ? appData.TextVAlign : VAlign.Middle;
			VAlign imgVAlign = appData.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) ? appData.ImageVAlign : VAlign.Top;

			Image image;

			if ( this.useFormatting )
			{
				ImageAndFormattedTextUIElementEx virtualImageAndText = UIElement.ExtractExistingElement( elements, typeof( ImageAndFormattedTextUIElementEx ), true ) as ImageAndFormattedTextUIElementEx;

				if ( virtualImageAndText == null )
					virtualImageAndText = new ImageAndFormattedTextUIElementEx( this );

				// The element gets its own clone of the parsed value rather than the instance held
				// by the message box info.
				virtualImageAndText.Value = parsedValue.Clone();
				virtualImageAndText.TextHAlign = hAlign;
				virtualImageAndText.TextVAlign = vAlign;

				// The image is applied only when the appearance both names an image and GetImage
				// resolves it; otherwise a reused element keeps no stale image only when Image is
				// null, so a set-but-unresolvable image leaves the previous one.
				if ( appData.Image != null )
				{
					image = appData.GetImage( null );
					if ( image != null )
					{
						virtualImageAndText.ImageHAlign = imgHAlign;
						virtualImageAndText.ImageVAlign = imgVAlign;

						virtualImageAndText.Image = image;
						virtualImageAndText.ScaleImage = imageScaling;
						// As in raw mode, the image takes the area's image size that the metrics laid out.
						virtualImageAndText.ScaledImageSize = areaInfo.imageSize;
						virtualImageAndText.ImagePadding = this.MessageBoxInfo.Metrics.GeneralImagePadding;
					}
				}
				else
				{
					virtualImageAndText.Image = null;
				}

				virtualImageAndText.WrapText = wrapText;
				virtualImageAndText.Rect = rectangleForText;

				this.ChildElements.Add( virtualImageAndText );
			}
			else
			{
                // Same reuse step as the formatted branch, but for the plain text element type.
                if ( !(UIElement.ExtractExistingElement( (ArrayList)elements, typeof( ImageAndTextUIElementEx ), true ) is ImageAndTextUIElementEx virtualImageAndText ) )
                {
                    virtualImageAndText = new ImageAndTextUIElementEx( this );
                }

				virtualImageAndText.Text = textValue;
				virtualImageAndText.TextHAlign = hAlign;
				virtualImageAndText.TextVAlign = vAlign;
				virtualImageAndText.WrapText = wrapText;
				// Plain text is always multi-line here, so embedded line breaks are honored even
				// when wrapping is off, as in the header.
				virtualImageAndText.MultiLine = true;
				virtualImageAndText.Rect = rectangleForText;

				// Unlike the formatted branch, a failed image lookup clears the image as well.
				if ( appData.Image != null && null != ( image = appData.GetImage( null ) ) )
				{
					virtualImageAndText.ImageHAlign = imgHAlign;
					virtualImageAndText.ImageVAlign = imgVAlign;

					virtualImageAndText.Image = image;

					virtualImageAndText.ScaleImage = imageScaling;
					virtualImageAndText.ScaledImageSize = areaInfo.imageSize;
					virtualImageAndText.ImagePadding = this.MessageBoxInfo.Metrics.GeneralImagePadding;
				}
				else
				{
					virtualImageAndText.Image = null;
				}

				this.ChildElements.Add( virtualImageAndText );
			}
		}		
	}
}
