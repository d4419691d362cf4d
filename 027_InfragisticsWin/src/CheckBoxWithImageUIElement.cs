using Infragistics.Shared;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.Win
{
	/// <summary>
	/// A <see cref="CheckBoxUIElement"/> derived class that adds child text and image elements.
	/// </summary>
	[ComVisible(false)]
	public class CheckBoxWithImageUIElement : CheckBoxUIElement
	{
		#region Private Vars

		private ImageUIElement imageElement;
		private ContentAlignment imageAlign = ContentAlignment.MiddleLeft;
		private bool positionImageInsideTextRect;

		#endregion Private Vars

		#region Constructors
		/// <summary>
		/// Initializes a new <see cref="CheckBoxWithImageUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent element</param>
		/// <param name="glyphType"></param>
		public CheckBoxWithImageUIElement(UIElement parent, GlyphType glyphType) : base(parent, glyphType) { }

		/// <summary>
		/// Initializes a new <see cref="CheckBoxWithImageUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent element</param>
		public CheckBoxWithImageUIElement(UIElement parent) : this(parent, GlyphType.CheckBox) { }

		/// <summary>
		/// Initializes a new <see cref="CheckBoxWithImageUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent element</param>
		public CheckBoxWithImageUIElement(UIElement parent, bool positionImageInsideTextRect)
			 : base(parent, GlyphType.CheckBox) { this.positionImageInsideTextRect = positionImageInsideTextRect; }
		#endregion Constructors

		#region Base Class Overrides

        /// <summary>
        /// The image element is created lazily by ImageElement, so it may be null here and is
        /// disposed only if it exists.
        /// </summary>
        protected override void OnDispose()
		{
			if (null != this.imageElement)
			{
				this.imageElement.Dispose();
				this.imageElement = null;
			}
			base.OnDispose();

		}
		
		#region PositionChildElements

		/// <summary>
		/// Lays out the element.
		/// </summary>
		protected override void PositionChildElements()
		{
            // Cleared first so the image element inserted below is not added twice across repeated
            // layouts.
            this.ChildElements.Clear();

            // The base layout places the check glyph and text element; the image is fitted around
            // its result.
            base.PositionChildElements();

			if (this.HasImage)
			{
				
				// Aligned against the text rect before that rect is shrunk below, so the image
				// sits relative to the original text area.
				Rectangle imageRect	= this.GetImageRectAligned();

				if (!this.PositionImageInsideTextRect && this.HasTextElement)
				{
					// set the text rect

					Rectangle textRect = this.textElement.Rect;

					// The unaligned rect holds the image's natural size at (0,0), as set by the
					// Image setter.
					Rectangle imageRectUnaligned = this.ImageElement.Rect;

                    // Bottom alignment takes the image height off the bottom of the text area.
                    if (this.ImageAlign == ContentAlignment.BottomCenter ||
                         this.ImageAlign == ContentAlignment.BottomRight ||
                         this.ImageAlign == ContentAlignment.BottomLeft)
                    {
                        textRect.Height -= imageRectUnaligned.Height;
                    }
                    else if (this.ImageAlign == ContentAlignment.TopCenter ||
                        this.ImageAlign == ContentAlignment.TopRight ||
                        this.ImageAlign == ContentAlignment.TopLeft)
                    {
                        // Top alignment moves the text down below the image and shortens it by the
                        // same amount.
                        textRect.Height -= imageRectUnaligned.Height;
                        textRect.Y += imageRectUnaligned.Height;
                    }
                    else if (this.ImageAlign == ContentAlignment.MiddleLeft ||
                        this.ImageAlign == ContentAlignment.MiddleRight)
                    {
                        // Middle left and right reserve the image width on the left; MiddleCenter
                        // leaves the text rect unchanged.
                        textRect.Width -= imageRectUnaligned.Width;
                        textRect.X += imageRectUnaligned.Width;
                    }

                    // For MiddleRight the text is shifted back left by the image
                    // width. Example: MiddleRight with a 16 px image first moves the text 16 px
                    // right, then 16 px back, so only its width shrinks.
                    if (this.ImageAlign == ContentAlignment.MiddleRight)
                    {
                        textRect.Offset(-imageRectUnaligned.Width, 0);
                    }
					this.textElement.Rect = textRect;
				}

				// set the image rect within inside our borders

				Rectangle rectInsideBorders	= this.RectInsideBorders;

				// The image is clamped to the inner border area: its left and top are pushed in,
				// and its width and height are cut so it does not spill past the right or bottom
				// edge.
				if (imageRect.X < rectInsideBorders.X)
					imageRect.X = rectInsideBorders.X;

				if (imageRect.Y < rectInsideBorders.Y)
					imageRect.Y = rectInsideBorders.Y;

				if (imageRect.Right > rectInsideBorders.Right)
					imageRect.Width -= imageRect.Right - rectInsideBorders.Right;

				if (imageRect.Bottom > rectInsideBorders.Bottom)
					imageRect.Height -= imageRect.Bottom - rectInsideBorders.Bottom;

				this.ImageElement.Rect = imageRect;

				// Inserted at index 0 so the image comes before the base layout's children in the
				// child list.
				this.ChildElements.Insert(0, this.ImageElement);
			}
		}

		#endregion PositionChildElements

		#endregion Base Class Overrides

        #region Properties

        #region ImageElement

        /// <summary>
        /// Returns the <see cref="ImageUIElement"/> which draws the image as a child of this element.
        /// </summary>
        public ImageUIElement ImageElement
        {
            get
            {
                // Created on first access, so HasImage and Image never see a null element, even
                // after OnDispose sets the field to null.
                if (this.imageElement == null)
                    this.imageElement = new ImageUIElement(this, null);

                return this.imageElement;
            }
        }
        #endregion ImageElement

		#region HasImage

		private bool HasImage
		{
			get { return this.ImageElement.Image != null; }
		}

		#endregion HasImage

		#region HasTextElement

		private bool HasTextElement
		{
			get { return this.textElement != null; }
		}

		#endregion HasTextElement

		#region HasText

		private bool HasText
		{
			// Unlike HasTextElement, this is false for an empty string, so alignment then uses the
			// inner border rect.
			get { return this.textElement != null && this.textElement.Text != null && this.textElement.Text.Length > 0; }
		}

		#endregion HasText
        
        #region PositionImageInsideTextRect

        /// <summary>
		/// Returns/sets whether the image should be positioned inside a text rect. If the text element is null then this property is ignored. This is useful when an image that should be vertically aligned with the text, but also positioned inside the text element. Returns/sets whether the image should be positioned inside a text rect. If the text element is null then this property is ignored. This is useful when an image that should be vertically aligned with the text, but also positioned inside the text element.
		/// </summary>
		public bool PositionImageInsideTextRect
		{
			get { return this.positionImageInsideTextRect; }
			set
			{
				this.positionImageInsideTextRect = value;
			}
		}
        #endregion PositionImageInsideTextRect

        #region Image
        /// <summary>
		/// Returns/sets the image that appears within the button.
		/// </summary>
		public Image Image
		{
			get { return this.ImageElement.Image; }
			set
			{
				this.ImageElement.Image = value;

				if (this.HasImage)
				{
					// The rect records the image's natural size at the origin; layout later reads
					// it as the unaligned size.
					this.ImageElement.Rect = new Rectangle(new Point(0,0), this.ImageElement.Image.Size);
				}
				else
				{
					this.ImageElement.Rect = new Rectangle();
				}

				// Invalidates only when not already drawing, matching the setters in the base
				// button.
				this.DirtyChildElements(!this.IsDrawing);
			}
		}
        #endregion Image

        #region ImageAlign
        /// <summary>
        /// Returns/sets the image alignment
        /// </summary>
        public ContentAlignment ImageAlign
        {
            get { return this.imageAlign; }

            set 
            {
                // Re-layout happens only on a real change.
                if (value != this.imageAlign)
                {
                    this.imageAlign = value;
                    this.DirtyChildElements();
                }
            }
        }
        #endregion ImageAlign

        #endregion Properties

		#region Methods

        #region GetImageRectAligned

        private Rectangle GetImageRectAligned()
		{
			// The image should always be sized to fit its natural size for now

			Rectangle imageSize	= this.ImageElement.Rect;

			// Integer halves truncate; example: a 15 px wide image in a 40 px parent centred at x
			// 20 starts at 20 - 7 = 13.
			int imageHalfWidth	= imageSize.Width / 2;
			int imageHalfHeight	= imageSize.Height / 2;

			Rectangle rect	= imageSize;

			Rectangle parentRect;

			// the parent rect is the rect of the text element or the rect inside the borders

			if (this.HasText)
				parentRect = this.textElement.Rect;
			else
				parentRect = this.RectInsideBorders;

			// The centre uses the parent's Left or Top plus half its size, also truncated.
			int parentCenterX	= parentRect.Left + (parentRect.Width / 2);
			int parentCenterY	= parentRect.Top + (parentRect.Height / 2);

			switch (this.ImageAlign)
			{
				case ContentAlignment.BottomCenter:
					rect.X = parentCenterX -  imageHalfWidth;
					rect.Y = parentRect.Bottom - imageSize.Height;
					break;
                case ContentAlignment.BottomLeft:
					rect.X = parentRect.X;
					rect.Y = parentRect.Bottom - imageSize.Height;
					break;
				case ContentAlignment.BottomRight:
					rect.X = parentRect.Right - imageSize.Width;
					rect.Y = parentRect.Bottom - imageSize.Height;
					break;
				case ContentAlignment.MiddleCenter:
					rect.X = parentCenterX - imageHalfWidth;
					rect.Y = parentCenterY - imageHalfHeight;
					break;
				case ContentAlignment.MiddleLeft:
					rect.X = parentRect.X;
					rect.Y = parentCenterY - imageHalfHeight;
					break;
				case ContentAlignment.MiddleRight:
					rect.X = parentRect.Right - imageSize.Width;
					rect.Y = parentCenterY - imageHalfHeight;
					break;
				case ContentAlignment.TopCenter:
					rect.X = parentCenterX - imageHalfWidth;
					rect.Y = parentRect.Top;
					break;
				case ContentAlignment.TopLeft:
					rect.X = parentRect.X;
					rect.Y = parentRect.Top;
					break;
				case ContentAlignment.TopRight:
					rect.X = parentRect.Right - imageSize.Width;
					rect.Y = parentRect.Top;
					break;
			}

			return rect;
		}

        #endregion GetImageRectAligned

		#region GetPreferredSize

		/// <summary>
		/// Returns the preffered size to draw the button
		/// </summary>
		/// <param name="sizeFont">The font to use when measuring the text</param>
		/// <returns>The preferred size of the button</returns>
		public Size GetPrefferedSize( Font sizeFont)
		{
			return GetPrefferedSize( sizeFont, false);
		}

		/// <summary>
		/// Returns the preffered size to draw checkbox including image
		/// </summary>
		/// <param name="sizeFont">The font to use when measuring the text</param>
		/// <param name="includeImageHeight">Specifies whether the preferred size height should include the image height, or should only be the text height</param>
		/// <returns>The preferred size of the checkbox including image</returns>
		public Size GetPrefferedSize( Font sizeFont, bool includeImageHeight)
		{
			#region Measure the Text Element

			Graphics gr = null;
			StringFormat strFormat = null;
			SizeF textSize = (SizeF)Size.Empty;

			EmbeddableUIElementBase parentEmbeddableElement = (EmbeddableUIElementBase)this.GetAncestor( typeof( EmbeddableUIElementBase ) );

			try 
			{
				#region Get Graphics

				// Embedded elements must use the owner's cached graphics and give it back to the
				// owner; otherwise the shared DrawUtility cache is used. The release in finally
				// must match this choice.
				if ( parentEmbeddableElement != null )
					gr = parentEmbeddableElement.Owner.GetCachedGraphics( parentEmbeddableElement.OwnerContext );
				else
					gr = DrawUtility.GetCachedGraphics( this.Control );

				#endregion Get Graphics

				// With no graphics available the size is empty; the finally block still runs.
				if ( gr == null )
					return Size.Empty;

				// NoWrap measures the text as one line so the width is its full unwrapped length.
				strFormat = new StringFormat( StringFormatFlags.NoWrap );

				if ( this.Vertical )
					strFormat.FormatFlags |= StringFormatFlags.DirectionVertical;

				textSize = DrawUtility.MeasureString(
					gr, this.Text, sizeFont, 
					SizeF.Empty, 
					strFormat,
					DrawUtility.GetGdiDrawStringFlags( parentEmbeddableElement ) );
			}
			finally
			{
				if ( gr != null )
				{
					if ( parentEmbeddableElement != null )
						parentEmbeddableElement.Owner.ReleaseCachedGraphics( gr );
					else
						DrawUtility.ReleaseCachedGraphics( gr );
				}

				if ( strFormat != null )
					strFormat.Dispose();
			}

			#endregion Measure the Text Element
			#region Calculate Checkbox Size

			Size checkSize = new Size( 0, 0 );

            Size checkBoxSize = this.CheckSize;
			#endregion Calculate Checkbox Size
			#region Calculate Size

			// Non-short-circuit & is harmless here since both operands are side-effect free.
			if(this.HasImage & includeImageHeight)
			{

				if(this.Image.Size.Height > textSize.Height)
					checkSize.Height = this.Image.Size.Height;
				else
					checkSize.Height = (int)textSize.Height;
				
				// The height is the largest of image, text and check glyph; without
				// includeImageHeight the text height alone is used.
				if(checkBoxSize.Height > checkSize.Height)
					checkSize.Height = checkBoxSize.Height;
			}
			else
			{
				checkSize.Height = (int)textSize.Height;
			}

			//Add the 4 pixels lost during drawing.
			checkSize.Width = (int)(textSize.Width + (checkBoxSize.Width + 4));
			
			if(this.HasImage)
			{
				// The image width is always added, even when its height is excluded. Example: 50
				// px text, 13 px glyph and 16 px image give 50 + 13 + 4 + 16 = 83.
				checkSize.Width += this.Image.Width;

				if ( includeImageHeight && this.Image.Height > checkSize.Height )
					checkSize.Height = this.Image.Height;
			}
			#endregion Calculate Size

			return checkSize;
		}

		#endregion GetPreferredSize

		#endregion Methods
	}
}
