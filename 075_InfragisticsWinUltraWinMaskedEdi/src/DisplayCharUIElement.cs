using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Display character UI element - represents a single display character
	/// </summary>
	public class DisplayCharUIElement : Infragistics.Win.UIElement
	{
		/// <summary>
		/// Set only through InitDisplayChar, which rejects null, so drawing code can use
		/// DisplayChar without a null check.
		/// </summary>
		DisplayCharBase	displayChar = null;

		// Every appearance property
		private const AppearancePropFlags AllPropsFlags = unchecked( (AppearancePropFlags)0xFFFFFFFFL );

		// Properties resolved from the neighboring display char when comparing back colors
		private const AppearancePropFlags BackResolveFlags = (AppearancePropFlags)0x14000001L;

		/// <summary>
		/// Fixed Char Height
		/// </summary>
		internal int CharHeight		{ get { return this.charHeight; } set { this.charHeight = value; } }
		/// <summary>
		/// Zero means no fixed height; DrawForeground then uses the full inner rectangle.
		/// </summary>
		int	charHeight = 0;

		internal DisplayCharUIElement( SectionUIElement parent, DisplayCharBase displayChar ) : base( parent )
		{
			// The element is reused for another character by calling InitDisplayChar again, so
			// construction and reuse share one path.
			this.InitDisplayChar( displayChar );
		}

		/// <summary>
		/// Initializes an empty DisplayCharUIElement
		/// </summary>
		/// <param name="displayChar"></param>
		internal void InitDisplayChar( DisplayCharBase displayChar )
		{
			if ( displayChar == null )
				throw new ArgumentNullException( "displayChar" );

			// PrimaryContext and the private field must always name the same character; setting
			// only one would mismatch hit-testing and drawing.
			this.PrimaryContext = displayChar;
			this.displayChar = displayChar;
		}

		/// <summary>
		/// The owning Masked edit control instance
		/// </summary>
		public UltraMaskedEdit MaskedEdit { get { return (UltraMaskedEdit) this.Control; } }

		/// <summary>
		/// DisplayChar object that this UIElement represents
		/// </summary>
		public DisplayCharBase DisplayChar { get { return this.displayChar; } }
		
		/// <summary>
		/// Returns/sets the element's appearance data
		/// </summary>
		/// <param name="appData">AppearanceData struc that receives the resolved appearance data</param>
		/// <param name="requestedProps">AppearancePropFlags enum specifiying what properties are being resolved</param>
		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			// All appearance resolution is delegated to the character, which layers its own
			// appearance, the prompt appearance, the section and the selection colour.
			this.DisplayChar.ResolveAppearance( ref appData, ref requestedProps );
		}

		/// <summary>
		/// Overridden. Called when the element should draw it's image backcolor.
		/// </summary>
		/// <param name="drawParams">Provides access to method and properties useful for drawing</param>
		protected override void DrawImageBackground(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Overridden. Called when the element should draw it's backcolor.
		/// </summary>
		/// <param name="drawParams">Provides access to method and properties useful for drawing</param>
		protected override void DrawBackColor(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			// A fresh AppearanceData asking only for BackColor lets the test below tell whether
			// any level set a back colour at all.
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BackColor;

			// Inherit parent appearance back color
			this.DisplayChar.ResolveAppearance( ref appData, ref flags );
			// Only draw the back color if one has been resolved
			if ( appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				base.DrawBackColor( ref drawParams ) ;
		}

		/// <summary>
		/// Draws the thousands separator in its own narrow rectangle to the right of the character,
		/// using the literals appearance merged over the character's own.
		/// </summary>
		private void DrawSpecialChar( ref UIElementDrawParams drawParams,
			Rectangle drawRect, StringFormat stringFormat, Brush textBrush,
			Brush selectedTextBrush, Font font )
		{
			// Create a texture appearance and merge it with the current appearance
			//
			AppearanceData		appData = new AppearanceData();
			// Every property is requested so the merges below can fill any of them; merged
			// properties are cleared from flags as they resolve.
			AppearancePropFlags flags = AllPropsFlags;

			if ( this.DisplayChar.HasAppearance )
				AppearanceData.MergeAppearance( ref appData, this.DisplayChar.Appearance.Data, ref flags );

			// The literals appearance is merged after the character's own, so the character's
			// settings take precedence because those flags are already cleared.
			if ( DisplayChar.Section.MaskedEdit.HasMaskLiteralsAppearance )
				AppearanceData.MergeAppearance( ref appData, DisplayChar.Section.MaskedEdit.MaskLiteralsAppearance.Data, ref flags );

			// Resolve effective back appearance
			DisplayChar.ResolveAppearance( ref appData, ref flags );

			// Draw back color - No ForeColor yet
			//
			if ( appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				AppearanceData		backAppData = new AppearanceData();
				// Only the flags in this constant are re-resolved for the comparison, enough to
				// learn the back colour the character cell already painted.
				AppearancePropFlags	backFlags   = BackResolveFlags ;

				// Initialize and resolve neighbor appearance. This means display char with default appearance
				// We do it only for back colors
				this.InitAppearance(ref backAppData, ref backFlags );

				// The separator background is painted only when it differs from the cell's own,
				// which avoids painting over the same colour twice.
				bool redraw = false;

				// Check to see if we need to redraw the background.
				if ( ! backAppData.HasPropertyBeenSet(AppearancePropFlags.BackColor) ||
					 ! backAppData.BackColor.Equals( appData.BackColor ) )
				{
					redraw = true;
				}

				if ( redraw )
					DrawUtility.DrawBackColor(drawParams.Graphics, ref appData, drawRect, drawRect, true ) ;
			}

			Font drawFont = font;
			// CreateFont can return null when no font properties were set; the caller's font is
			// used then, and only a font created here is disposed.
			Font charFont = appData.CreateFont( font );

			if ( charFont != null )
				drawFont = charFont;

			// Check if the foreground is set
			// If set, create a new pen and reset the brock
			bool createdBrush = false;
			Brush newTextBrush;
			// A brush made here from ForeColor replaces the caller's brush for this call only and
			// is disposed at the end; the caller's brush is never disposed.
			if ( appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor) )
			{
				newTextBrush   = new SolidBrush ( appData.ForeColor ) ;
				if ( newTextBrush != null )
				{
					createdBrush   = true ;
					textBrush      = newTextBrush ;
				}
			}

			String commaString = new string( MaskedEdit.CommaChar, 1 );

			// Two-pass drawing: first unclipped in one colour, then clipped to drawRect in the
			// other, so a glyph overhanging into a neighbour of different selection state keeps
			// the neighbour's colour there.
			if ( DisplayChar.DrawSelected )
			{
				// See if next char is selected. If it is, don't draw off the rect
				//
				if ( DisplayChar.NextDisplayChar != null &&
					DisplayChar.NextDisplayChar.DrawSelected )
				{
					// Next character is also selected, so the overhang can be drawn in the
					// selected colour without clipping.
					stringFormat.FormatFlags |= StringFormatFlags.NoClip;

					drawParams.Graphics.DrawString( commaString, drawFont, selectedTextBrush, drawRect, stringFormat );
				}
				else
				{
					stringFormat.FormatFlags |= StringFormatFlags.NoClip;
					// First draw the text color
					drawParams.Graphics.DrawString( commaString, drawFont, textBrush, drawRect, stringFormat );
					// Now draw the clipped selected character
					stringFormat.FormatFlags &= ~StringFormatFlags.NoClip;
					// Draw off to the right the Display Char
					drawParams.Graphics.DrawString( commaString, drawFont, selectedTextBrush, drawRect, stringFormat );
				}
			}
			else if ( DisplayChar.NextDisplayChar != null &&
				DisplayChar.NextDisplayChar.DrawSelected )
			{
				// This separator is unselected but the next character is selected, so the overhang
				// gets the selected colour and the part inside the rectangle is redrawn normally.
				stringFormat.FormatFlags |= StringFormatFlags.NoClip;
				// First draw the selected text color
				drawParams.Graphics.DrawString( commaString, drawFont, selectedTextBrush, drawRect, stringFormat );
				// Now draw the clipped non selected character
				stringFormat.FormatFlags &= ~StringFormatFlags.NoClip;
				// Draw off to the right the Display Char
				drawParams.Graphics.DrawString( commaString, drawFont, textBrush, drawRect, stringFormat );
			}
			else
			{
				stringFormat.FormatFlags |= StringFormatFlags.NoClip;
				drawParams.Graphics.DrawString( commaString, drawFont, textBrush, drawRect, stringFormat );
			}

			if ( charFont != null )
				charFont.Dispose();
			charFont = null;

			if ( createdBrush )
				textBrush.Dispose();
			// Clearing the parameter only affects the local copy; the caller's brush stays valid.
			textBrush = null ;
		}

		/// <summary>
		/// Overridden. Called when the element should draw it's foreground elements (e.g. text)
		/// </summary>
		/// <param name="drawParams">Provides access to method and properties useful for drawing</param>
		protected override void DrawForeground(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			Rectangle drawRect = this.RectInsideBorders;

			// A fixed height smaller than the cell bottom-aligns the glyph, e.g. a 20-pixel cell
			// with CharHeight 14 draws at Y+6, height 14.
			if ( this.CharHeight > 0 && this.CharHeight < drawRect.Height )
			{
				drawRect.Y = drawRect.Bottom - this.CharHeight;
				drawRect.Height = this.CharHeight;
			}

			char drawChar = DisplayChar.GetDisplayChar();

			// A null character means nothing to show for the current mode, such as a literal in
			// Raw mode.
			if ( drawChar == '\0' )
				return;

			// Use either the font specified by the inherited object or the MaskedEdit font
			//
			Font font = drawParams.Font;

			if ( font == null )
				font = this.MaskedEdit.Font;

			// The generic typographic format is cloned because its flags are changed below; the
			// clone is disposed at the end.
			StringFormat format = (StringFormat) StringFormat.GenericTypographic.Clone();
			format.FormatFlags &= ~StringFormatFlags.LineLimit ;
			format.FormatFlags &= ~StringFormatFlags.FitBlackBox ;
			format.FormatFlags &= ~StringFormatFlags.NoWrap;

			String charString	= new string( drawChar, 1 );

			//Calculate the width of the comma
			int commaWidth = 0;

			// The separator width is cut from the right of the character cell, e.g. a 12-pixel
			// cell with a 4-pixel separator leaves 8 pixels for the character.
			if ( DisplayChar.DrawComma )
			{
				Size calculatedDrawStringSize;
				Size calculatedLayoutSize;
				DisplayChar.Section.CalculateDrawStringCommaSize( drawParams.Graphics, DisplayChar, out calculatedDrawStringSize, out calculatedLayoutSize, out commaWidth );
			}

			//Reduce the size of the drawRect by the commaWidth
			drawRect.Width -= commaWidth;

			Brush textBrush = drawParams.TextBrush;
			Brush selectedTextBrush = new SolidBrush( this.MaskedEdit.SelectedTextForeColor );

			if ( DisplayChar.DrawSelected )
			{
				// See if next char is selected. If it is, don't draw off the rect
				//
				if ( ( DisplayChar.DrawComma ) || ( DisplayChar.NextDisplayChar != null && DisplayChar.NextDisplayChar.DrawSelected ) )
				{
					format.FormatFlags |= StringFormatFlags.NoClip;

					drawParams.Graphics.DrawString( charString, font, selectedTextBrush, drawRect, format );
				}
				else
				{
					format.FormatFlags |= StringFormatFlags.NoClip;
					// First draw the text color
					drawParams.Graphics.DrawString( charString, font, textBrush, drawRect, format );
					// Now draw the clipped selected character
					format.FormatFlags &= ~StringFormatFlags.NoClip;
					// Draw off to the right the Display Char
					drawParams.Graphics.DrawString( charString, font, selectedTextBrush, drawRect, format );
				}
			}
				else if ( !DisplayChar.DrawComma && DisplayChar.NextDisplayChar != null && DisplayChar.NextDisplayChar.DrawSelected )
			{
				format.FormatFlags |= StringFormatFlags.NoClip;
				// First draw the selected text color
				drawParams.Graphics.DrawString( charString, font, selectedTextBrush, drawRect, format );
				// Now draw the clipped non selected character
				format.FormatFlags &= ~StringFormatFlags.NoClip;
				// Draw off to the right the Display Char
				drawParams.Graphics.DrawString( charString, font, textBrush, drawRect, format );
			}
			else
			{
				format.FormatFlags |= StringFormatFlags.NoClip;
				drawParams.Graphics.DrawString( charString, font, textBrush, drawRect, format );
			}

			//Draw the comma if it has been set.
			if ( DisplayChar.DrawComma )
			{
				// The separator rectangle is rebuilt from the full inner rectangle because
				// drawRect may have been shrunk in height and width above.
				drawRect = this.RectInsideBorders;
				drawRect.X = drawRect.Right - commaWidth;
				drawRect.Width = commaWidth;
				// The separator is centred in its narrow slot; this format is then also used by
				// DrawSpecialChar.
				format.Alignment = StringAlignment.Center;

				this.DrawSpecialChar( ref drawParams, drawRect,
					format, textBrush, selectedTextBrush, font );
			}

			if ( selectedTextBrush != null )
				selectedTextBrush.Dispose();
			selectedTextBrush = null ;

			if ( format != null )
				format.Dispose();
			format = null ;
		}
	}
}
