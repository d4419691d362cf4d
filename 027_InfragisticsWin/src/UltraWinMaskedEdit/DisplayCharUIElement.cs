namespace Infragistics.Win.UltraWinMaskedEdit
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Shared;
    #region DisplayCharUIElement
    /// <summary>
    /// Class used to draw instances of the DisplayChar object.
    /// </summary>
    public class DisplayCharUIElement : UIElement
    {
		#region CTor(s)
		/// <summary>
		/// Initializes a new instance of the <see cref="DisplayCharUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent of the DispalyCharUIElement instance. A SectionUIElement is the accepted parent.</param>
		/// <param name="displayChar">The DisplayChar that this UIElement is meant to draw.</param>
		public DisplayCharUIElement(SectionUIElement parent, DisplayCharBase displayChar)
			: base(parent)
		{
			// The display char is required; a null one throws here, so every later use of
			// DisplayChar can assume a value.
			this.Initialize(displayChar);
		}
		#endregion
		#region Private Var(s)
		private int charHeight;
		#endregion
		#region Init

        #region Initialize

        /// <summary>
        /// Also called to reuse an existing element for a different display char; it only swaps the
        /// primary context.
        /// </summary>
        internal void Initialize(DisplayCharBase displayChar)
        {
			if (displayChar == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_49"));

            this.PrimaryContext = displayChar;
        }

        #endregion
        #endregion

        #region Prop(s)

        #region Public Prop(s)

        /// <summary>
        /// Gets an 'EditorWithMaskEmbeddableUIElement' element to the caller.
        /// </summary>
        internal EditorWithMaskEmbeddableUIElement MaskedEditEmbeddableElement
        {
            get
            {
                // Walks up the element tree; returns null when this element is not hosted inside
                // an embeddable masked edit element.
                return (EditorWithMaskEmbeddableUIElement)this.GetAncestor(typeof(EditorWithMaskEmbeddableUIElement));
            }
        }


		internal MaskInfo MaskInfo
		{
			get
			{
                // Read once into a local so the ancestor search runs a single time.
                EditorWithMaskEmbeddableUIElement maskedEditEmbeddableElement = this.MaskedEditEmbeddableElement;

                if (null != maskedEditEmbeddableElement)
                    return maskedEditEmbeddableElement.MaskInfo;

				// Null when no embeddable ancestor exists; callers that dereference MaskInfo
				// assume the element is hosted.
				return null;
			}
		}


		/// <summary>
		/// Height in pixels of the glyph area; zero or a value not smaller than the element height
		/// means the full inner rectangle is used.
		/// </summary>
		internal int CharHeight
		{
			get
			{
				return this.charHeight;
			}

			set
			{
				this.charHeight = value;
			}
		}

		#endregion

		#region Private Prop(s)
			
			#region DisplayChar

		/// <summary>
		/// Gets the DisplayChar instance that this UIElement is meant ot draw.
		/// </summary>
		public DisplayCharBase DisplayChar
		{
			get
			{
				// Holds whatever Initialize stored as the primary context, so it is never null
				// once constructed.
				return (DisplayCharBase)this.PrimaryContext;
			}
		}

		#endregion

		#endregion
		#endregion

		#region Base Overrides
		
			#region InitAppearance
		/// <summary>
		/// Called when the AppearanceData struct needs to be initialized based on the current state of the MaskedEdit control so 
		/// that the proper appearance can be determined.
		/// </summary>
		/// <param name="appData">The Appearance Data structure to fill.</param>
		/// <param name="requestedProps"> The Properties requested simpefly a flag enum. </param>
		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			EditorWithMaskEmbeddableUIElement maskedEditEmbeddableElement = this.MaskedEditEmbeddableElement;

			// Tooltip appearance is applied first so the display char's own resolution can still
			// fill in anything the tooltip left unset.
			if (maskedEditEmbeddableElement != null && maskedEditEmbeddableElement.HighestLevelEmbeddableElement.IsToolTip)
			{
				EmbeddableEditorBase.ApplyToolTipAppearance(ref appData, ref requestedProps, maskedEditEmbeddableElement);
			}
            
			this.DisplayChar.ResolveAppearance(ref appData, ref requestedProps, maskedEditEmbeddableElement, false);

			// if want to draw the fore color resolve if not resolved from the resolved appearance
			if ( ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor)
				 && (!appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
				 )
			{
				// Only the fore color is requested from the general appearance, so no other
				// resolved property is overwritten.
				AppearancePropFlags flags = AppearancePropFlags.ForeColor;
				// appearance general
				maskedEditEmbeddableElement.InitAppearanceInternal(ref appData, ref flags);
				// When the general appearance supplied the fore color, the flag is cleared and the
				// caller stops asking for it.
				if ((flags & AppearancePropFlags.ForeColor) != AppearancePropFlags.ForeColor)
				{
					// we have the fore color, we don't need to draw it explicitly
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}
		}
		#endregion

			#region DrawImageBackground
		/// <summary>
		/// Not used, because we want to draw ourselves the back color.
		/// </summary>
		/// <param name="drawParams">A <see cref="UIElementDrawParams"/> structure that contains parameters related to drawing UI-Elements and subclasses.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// we don't want the embedded element to paint since we do this in the section
		}

		#endregion
		
		#region DrawBackColor
		/// <summary>
		/// Not used, because we want to draw ourselves the back color for the comma
		/// and also we have to do it only when the backcolor was explicitly set
		/// </summary>
		/// <param name="drawParams">A <see cref="UIElementDrawParams"/> structure that contains parameters related to drawing UI-Elements and subclasses.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// Only the back color is resolved, with the last argument false, unlike the comma
			// drawing which passes true.
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BackColor;
			this.DisplayChar.ResolveAppearance(ref appData, ref flags, this.MaskedEditEmbeddableElement, false);
			// Without an explicit back color nothing is painted here, leaving the section's
			// background visible.
			if (appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				base.DrawBackColor(ref drawParams);
			}
		}
		
		#endregion

		#region DrawComma

		#region DrawComma (Inner)
		/// <summary>
		/// Draws the separator in the given rectangle. Brush 1 is the normal text brush, brush 2
		/// the selected text brush; brush 1 may be replaced locally by an explicit comma fore
		/// color.
		/// </summary>
		private void DrawComma(ref UIElementDrawParams drawParams, Rectangle rect, StringFormat format, SolidBrush foreBrush1, SolidBrush foreBrush2, Font baseFont, GdiDrawStringFlags gdiDrawStringFlags)
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;

			DisplayCharBase dc = this.DisplayChar;
			dc.ResolveAppearance(ref appData, ref flags, this.MaskedEditEmbeddableElement, true);

			// draw the backcolor of the character only if is specified
			if (appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				// check if want to draw the back color separately
				// only if the back color was explicitly set different then the
				// initial back color
				AppearanceData appData1 = new AppearanceData();
				// Resolves this element's own background to decide whether the comma's back color
				// differs from it.
				AppearancePropFlags flags1 = AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle;
				this.InitAppearance(ref appData1, ref flags1);
				bool drawBackColor = false;
				// Paint the comma background when this element has no back color of its own or a
				// different one; painting an equal color would add nothing.
				if (!appData1.HasPropertyBeenSet(AppearancePropFlags.BackColor) ||
					!appData1.BackColor.Equals(appData.BackColor))
				{
					drawBackColor = true;
				}
				if (drawBackColor)
				{
					DrawUtility.DrawBackColor(drawParams.ControlElement != null ? drawParams.ControlElement.Control : null, drawParams.Graphics, ref appData, rect, rect, true, drawParams.AlphaBlendMode, false);
				}
			}

			// determine the font of the display character
			Font rFont = baseFont;
			// CreateFont may return null when the appearance sets no font attributes; then the
			// base font is used unchanged.
			Font tf = appData.CreateFont(baseFont);
			
			if (tf != null)
				rFont = tf;

			// Records whether the brush was created here, because only that brush may be disposed
			// at the end; the caller's text brush is not owned.
			bool rForeBrush = false;
			if (appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				SolidBrush rBrush = drawParams.CreateSolidBrush(appData.ForeColor);
				if (rBrush != null)
				{
					rForeBrush = true;
					foreBrush1 = rBrush;
				}
			}

			string drawText = new string(dc.Section.CommaChar, 1);

			// Same two pass scheme as the main character: when selection starts or ends at this
			// char, it is drawn unclipped in one color and then clipped in the other so the part
			// over the highlight gets the selected color.
			if (dc.DrawSelected)
			{
				DisplayCharBase dcNext = dc.NextDisplayChar;
				if (null != dcNext && dcNext.DrawSelected)
				{
					format.FormatFlags |= StringFormatFlags.NoClip;
					DrawUtility.DrawString(drawParams.Graphics, drawText, rFont, foreBrush2, rect, format, gdiDrawStringFlags);
				}
				else
				{
					// draw first with foreground
					format.FormatFlags |= StringFormatFlags.NoClip;
					DrawUtility.DrawString(drawParams.Graphics, drawText, rFont, foreBrush1, rect, format, gdiDrawStringFlags);

					// draw after with background color
					format.FormatFlags &= ~StringFormatFlags.NoClip;
					DrawUtility.DrawString(drawParams.Graphics, drawText, rFont, foreBrush2, rect, format, gdiDrawStringFlags);
				}
			}
			else
			{
				DisplayCharBase dcNext = dc.NextDisplayChar;
				// Not selected but the next char is, so the highlight begins right after; the
				// selected color is drawn unclipped first, then the normal color clipped on top.
				if (null != dcNext && dcNext.DrawSelected)
				{
					// draw first with backcolor
					format.FormatFlags |= StringFormatFlags.NoClip;
					DrawUtility.DrawString(drawParams.Graphics, drawText, rFont, foreBrush2, rect, format, gdiDrawStringFlags);

					// draw after with background color
					format.FormatFlags &= ~StringFormatFlags.NoClip;
					DrawUtility.DrawString(drawParams.Graphics, drawText, rFont, foreBrush1, rect, format, gdiDrawStringFlags);
				}
				else
				{
					format.FormatFlags |= StringFormatFlags.NoClip;
					DrawUtility.DrawString(drawParams.Graphics, drawText, rFont, foreBrush1, rect, format, gdiDrawStringFlags);
				}
			}

			// The font and brush were created in this method and are released here; the base font
			// and caller brushes are left alone.
			if (tf != null)
				tf.Dispose();

			tf = null;
			
			if (rForeBrush)
				foreBrush1.Dispose();

			foreBrush1 = null;
		}
		#endregion

		#endregion

		#region DrawForeground
		/// <summary>
		/// Used to draw the foreground of the UIElement. Text is drawn in this method.
		/// </summary>
		/// <param name="drawParams">A <see cref="UIElementDrawParams"/> structure that contains parameters related to drawing UI-Elements and subclasses.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
            Rectangle rectInsideBorders = this.RectInsideBorders;
			Rectangle rect = rectInsideBorders;

			// Anchors the glyph to the bottom of the element; for example a 20 pixel rect with
			// CharHeight 14 gives Y at Bottom minus 14 and height 14.
			if (this.CharHeight > 0 && this.CharHeight < rect.Height)
			{
				rect.Y = rect.Bottom - this.CharHeight;
				rect.Height = this.CharHeight;
			}
			
			drawParams.AdjustForDrawing(ref rect);

			#region Determine char to draw
			DisplayCharBase dc = this.DisplayChar;

			char charTodraw = dc.GetDrawChar();
			// A zero char means nothing is shown at this position, so no resources are created.
			if (charTodraw == 0)
				return;
            #endregion
            
			#region Determine parameters
			Font font = drawParams.Font;
			if (font == null)
			{
				// Falls back to the owning control's font when the draw parameters carry none.
				Control mc = this.MaskedEditEmbeddableElement.Owner.GetControl(this.MaskedEditEmbeddableElement.OwnerContext);
				font = mc.Font;
			}

			// GenericTypographic is shared, so a clone is modified and disposed at the end.
			StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
			format.FormatFlags &= ~StringFormatFlags.FitBlackBox;
			CharacterRange[] characterRanges = new CharacterRange[1]{new CharacterRange(0, 1)};
			format.SetMeasurableCharacterRanges(characterRanges);
			format.FormatFlags &= ~StringFormatFlags.LineLimit; // remove the line limit
			format.FormatFlags &= ~StringFormatFlags.NoWrap; // allow wrapping, if the size is not enough it will be clipped

			string drawText = new string(charTodraw, 1);

			#region Determine draw rect
			int commaWidth = 0;
			bool drawComma = dc.DrawComma;
			MaskInfo maskInfo = this.MaskInfo;
			if (drawComma)
			{
                // Only the comma width is needed; the rest of the measurement is discarded.
                this.DisplayChar.Section.MeasureChar(drawParams.Graphics, dc, out _, out _, out commaWidth, maskInfo);
			}
			// subtract the width of the rect by a certain amount
			// to make room for drawing the comma
			rect.Width -= commaWidth;
			#endregion

			#region create brushes
			SolidBrush foreBrush1 = drawParams.TextBrush as SolidBrush;
			// This brush is created here and disposed at the end; foreBrush1 comes from the draw
			// parameters and is not disposed.
			SolidBrush foreBrush2 = drawParams.CreateSolidBrush(maskInfo.SelectedTextForeColorResolved);
			#endregion

			#region Determine display chars
			DisplayCharBase dcNext = dc.NextDisplayChar;
			#endregion

			#region finally draw the main CharText
			// get the textrendering mode used
			TextRenderingMode textRenderingMode = maskInfo.Owner.GetTextRenderingMode(maskInfo.OwnerContext);

			// setup the flags to use for DrawString
			GdiDrawStringFlags gdiDrawStringFlags = GdiDrawStringFlags.None;

			// GDI is used when asked for explicitly, or when the mode is Default and the global
			// setting does not favor GDI+.
			if (textRenderingMode == TextRenderingMode.GDI || (textRenderingMode == TextRenderingMode.Default && !DrawUtility.UseGDIPlusTextRendering))
			{
                // use the GDI version of DrawString (i.e. TextRenderer.DrawText) and don't include any padding
                gdiDrawStringFlags = GdiDrawStringFlags.GDI | GdiDrawStringFlags.NoPadding;
			}
			else
			{
				gdiDrawStringFlags = GdiDrawStringFlags.GDIPlus;
			}
			
			if (dc.DrawSelected)
			{
				// With a comma after the char, or the next char also selected, the selection
				// covers the whole glyph, so one unclipped pass in the selected color is enough.
				if (drawComma || (null != dcNext && dcNext.DrawSelected))
				{
					format.FormatFlags |= StringFormatFlags.NoClip;
					DrawUtility.DrawString(drawParams.Graphics, drawText, font, foreBrush2, rect, format, gdiDrawStringFlags);
				}
				else
				{
					// draw first with foreground
					format.FormatFlags |= StringFormatFlags.NoClip;
					// Last selected char: the unclipped normal color pass lets overhang outside
					// the rect keep the normal color, then the clipped selected pass recolors the
					// part inside the highlight.
					DrawUtility.DrawString(drawParams.Graphics, drawText, font, foreBrush1, rect, format, gdiDrawStringFlags);

					// draw after with background color
					format.FormatFlags &= ~StringFormatFlags.NoClip;
					DrawUtility.DrawString(drawParams.Graphics, drawText, font, foreBrush2, rect, format, gdiDrawStringFlags);
				}
			}
			else
			{
				// The comma case is excluded because the comma sits between this char and the next
				// one and takes care of that boundary itself.
				if (!drawComma && null != dcNext && dcNext.DrawSelected)
				{
					// draw first with backcolor
					format.FormatFlags |= StringFormatFlags.NoClip;
					DrawUtility.DrawString(drawParams.Graphics, drawText, font, foreBrush2, rect, format, gdiDrawStringFlags);

					// draw after with background color
					format.FormatFlags &= ~StringFormatFlags.NoClip;
					DrawUtility.DrawString(drawParams.Graphics, drawText, font, foreBrush1, rect, format, gdiDrawStringFlags);
				}
				else
				{
					format.FormatFlags |= StringFormatFlags.NoClip;
					DrawUtility.DrawString(drawParams.Graphics, drawText, font, foreBrush1, rect, format, gdiDrawStringFlags);
				}
			}
            
			#endregion
            
			#region draw the comma
			if (drawComma)
			{
				// now draw it
				drawParams.AdjustForDrawing(ref rectInsideBorders);
				rect = rectInsideBorders;
				rect.X = rect.Right - commaWidth;
				rect.Width = commaWidth;
				// The same format object is reused, so the center alignment set here only affects
				// the comma.
				format.Alignment = StringAlignment.Center;
				this.DrawComma(ref drawParams, rect, format, foreBrush1, foreBrush2, font, gdiDrawStringFlags);
			}
			#endregion

			if (foreBrush2 != null)
				foreBrush2.Dispose();
				
			if (format != null)
				format.Dispose();
			#endregion
		}
		#endregion
		#region UIRole

		/// <summary>
		/// Gets the UIRole that applies to this element
		/// </summary>
		/// <value></value>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				DisplayCharBase dcAux = this.DisplayChar;
				if (dcAux != null)
				{
					if (dcAux.IsEmpty)
					{
						// Prompt and literal chars get their own style roles; editable chars with
						// a value fall back to the base role.
						return this.GetUIRole("MaskPromptChar");
					}
					else if (!dcAux.IsEditable)
					{
						return this.GetUIRole("MaskLiteralChar");
					}
				}
				return base.UIRole;
			}
		}

		#endregion // UIRole
		#endregion
	}
	#endregion
}
