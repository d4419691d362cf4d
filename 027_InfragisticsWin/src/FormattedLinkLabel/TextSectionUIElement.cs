/*
 * Draws one run of a text node inside formatted text and maps between that run's characters and
 * positions on screen. Initialize supplies the text and IME style, while the margins, baseline and
 * trimming fields steer how the run is drawn. GetCaretPositionFromPoint and
 * GetCaretAndSelectionRects measure through a PositionElementsCache. They convert between offsets
 * local to this run and absolute caret positions by using the element's CaretRange start.
 * DrawForeground picks an IME, selection or plain pass, each going through DrawForegroundHelper,
 * which trims for an ellipsis and calls the shared static DrawTextHelper. DrawTextHelper tries
 * themed text first, otherwise GDI or GDI+, and adds a double underline when asked.
 */
#pragma warning disable 1591

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Serialization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
    public class TextSectionUIElement : SectionUIElement
	{
		#region Member Variables

		private string text;
		/// <summary>
		/// Optional padding; when null the drawing rect is used without adjustment.
		/// </summary>
		private Margins margins;
		/// <summary>
		/// Pixel offset of the text baseline from the element's top, read by
		/// GetDoubleUnderlinePosition to place the double underline.
		/// </summary>
		internal int textBaseLine;
		
		/// <summary>
		/// When set with a non-negative ellipsisCharPos, drawing shows only the first
		/// ellipsisCharPos characters within a width of ellipsisLocX; Initialize resets it to null.
		/// </summary>
		internal PositionElementsInfo.ElementTextTrimmingInfo textTrimmingInfo;
		/// <summary>
		/// Selects the IME composition look: IMENotConverted redraws in dark blue without
		/// underline, IMEConverted adds a dashed line under the text.
		/// </summary>
		private IMETextStyle imeTextStyle;

		#endregion // Member Variables

		#region Constructor

		public TextSectionUIElement(UIElement parent) : base(parent)
		{
		}

		#endregion Constructor
	
		#region Internal Methods
	
		/// <summary>
		/// Prepares the element for new content: base node, text and IME style. Trimming info is
		/// cleared so an ellipsis computed for earlier text is not applied to the new text.
		/// </summary>
		internal void Initialize(NodeText textNode, string text, IMETextStyle imeTextStyle)
		{
			this.Initialize(textNode);
			this.text = text;
			this.textTrimmingInfo = null;
			this.imeTextStyle = imeTextStyle;
		}

		/// <summary>
		/// Maps a point to an absolute caret position. The cache finds the closest character
		/// boundary from the X offset relative to the element's left edge, then the CaretRange
		/// start and the node's caret start are added. For example, boundary 3 in a run starting at
		/// 5, in a node starting at 100, gives 108. Returns -1 without a formatted text element or
		/// node, and a negative cache result is passed back unchanged.
		/// </summary>
		internal override int GetCaretPositionFromPoint(PositionElementsCache cache, Point location)
		{
			if (this.FormattedTextElem != null && this.Node != null)
			{
				Font font = cache.GetFont(this.Node, true);

				// The smoothing mode is set from the node before measuring, as the drawing code
				// also does.
				if (this.Node is NodeText)
					cache.InitializeTextSmoothingMode(this.Node as NodeText);

				int caretPosition = cache.GetClosestCaretLocation(this.Text, font, location.X - this.Rect.X );

				if (caretPosition >= 0)
					caretPosition += this.CaretRange.Start + cache.EditInfo.GetNodeCaretStartPosition(this.Node);

				return caretPosition;
			}
			else
				return -1;
		}

		/// <summary>
		/// Produces selection and caret rectangles in element-local coordinates, with origin 0,0
		/// and the height of the zoomed element rect. Either stays empty when it does not touch
		/// this run. The incoming selection and caret are absolute, so both are shifted by the
		/// run's CaretRange start before being compared with the range rebased to 0.
		/// </summary>
		internal override void GetCaretAndSelectionRects(PositionElementsCache cache, FormattedTextEditInfo.Range selectionRange, int caretPosition, out Rectangle selectionRect, out Rectangle caretRect )
		{
            selectionRect = Rectangle.Empty;
            caretRect     = Rectangle.Empty;

			NodeBase node = this.Node;
			FormattedTextEditInfo info = cache.EditInfo;

			if ( info == null || node == null )
				return;

			FormattedTextEditInfo.Range caretRange = this.CaretRange;
			int backupCaretStart = caretRange.Start;
			Rectangle elementRect = this.Rect;
			// Rebases the run's range to start at 0, so every range and position below is an
			// offset into txt.
			caretRange.Start = 0;

			// adjust elementRect by the zoomFactor
			ControlUIElementBase ctrlElement = this.ControlElement;
			float zoomFactor = ctrlElement != null ? ctrlElement.ZoomFactor : 1;
			elementRect = Utilities.GetRectangleForZoomFactor(elementRect, zoomFactor, false);
                
			string txt = this.Text;

			if ( node is NodeText )
				cache.InitializeTextSmoothingMode( node as NodeText );

			Font font   = cache.GetFont( node, true );
            
			#region Selection


			// check selection rect.
			if ( ! selectionRange.IsEmpty )
			{
				// we need to compute everything in terms of caret range.
				selectionRange.Offset( -backupCaretStart );
				
				// Example: a run starting at 10 with length 5 and a selection from 12 to 20 become
				// 0–5 and 2–10 here, intersecting at 2–5.
				FormattedTextEditInfo.Range intersectRange = FormattedTextEditInfo.Range.Intersect( selectionRange, caretRange );

				if ( ! intersectRange.IsEmpty )
				{
					// so include the entire border.
					if ( intersectRange.Contains ( caretRange ) )
						selectionRect = new Rectangle( 0, 0, elementRect.Width, elementRect.Height );
					else
					{
						// Partial selection: only the selected characters are measured; a run that
						// is fully covered is highlighted edge to edge instead.
						selectionRect = cache.MeasurePart( txt, intersectRange.Start, intersectRange.Length, font );

						// stretch the selection rect vertically to full height
						if ( ! selectionRect.IsEmpty )
						{
							// Covers the full element height whatever the measured glyph height.
							selectionRect.Y      = 0;
							selectionRect.Height = elementRect.Height;

							// stretch to start of text
							if ( intersectRange.Start == caretRange.Start )
							{
								// When the selection begins at the run's first character, the left
								// edge is pulled to 0 so no gap remains before the first glyph.
								int dif = selectionRect.X;

								if ( dif > 0 ) 
								{
									selectionRect.X      -= dif;
									selectionRect.Width  += dif;
								}
							}

							// stretch to end of text
							if ( intersectRange.End == caretRange.End )
							{
								// When it ends at the run's last character, the right edge is
								// extended to the element's width; in the example above, 2–5
								// reaches End 5 and is widened to the right edge.
								int dif = elementRect.Width - selectionRect.Right;

								if ( dif > 0 )
									selectionRect.Width += dif;
							}
						}
					}
				}
			}


			#endregion // Selection

			#region Caret

			if ( caretPosition >= 0 )
			{
				// Converted to an offset within this run to match the rebased caretRange.
				caretPosition -= backupCaretStart;

				if ( caretRange.Contains( caretPosition, true ) )
				{
					int caretLocX = cache.MeasureCaretLocation( txt, caretPosition, font );

					// A negative measurement leaves caretRect empty. A caret at the run's first or
					// last boundary snaps to x 0 or to the element's full width, so it sits on the
					// element's edge rather than at the measured glyph edge.
					if ( caretLocX >= 0 )
					{
						// we need to stretch the caret to include the entire border.
						if ( caretPosition == caretRange.Start )
							caretLocX = 0;

						if ( caretPosition == caretRange.End )
							caretLocX = elementRect.Width;

						// One pixel wide and the full element height.
						caretRect = new Rectangle( caretLocX, 0, 1, elementRect.Height );
					}
				}
			}

			#endregion // Caret
		}

        #endregion // Internal Methods

        #region Properties

        #region VerticalAlignmentResolved

        /// <summary>
        /// Used only to decide sub/superscript font sizing in DrawForeground; Default when the
        /// element has no node.
        /// </summary>
        private VerticalAlignment VerticalAlignmentResolved
        {
            get
            {
                NodeBase node = this.Node;
                if ( node != null )
                    return node.VerticalAlignmentResolved;

                return VerticalAlignment.Default;
            }
        }

        #endregion VerticalAlignmentResolved

        #region Text

        /// <summary>
        /// Raw text of the run; drawing applies trimming and the terminator to a local copy, never
        /// to this field.
        /// </summary>
        public string Text
		{
			get
			{
				return this.text;
			}

			set
			{
				this.text = value;
			}            
		}

		#endregion // Text

		#region Margins

		public Margins Margins
		{
			get
			{
				return this.margins;
			}

			set
			{
				this.margins = value;
			}    
		}

		#endregion // Margins

		#endregion // Properties

        #region Overrides

		#region DrawForeground

        /// <summary>
        /// Chooses one of three passes: unconverted IME text drawn twice then an early return,
        /// plain text when nothing is selected, or a two-pass selection draw. Converted IME text
        /// then gets a dashed line. A font size shrunk for sub/superscript is written into
        /// drawParams and not restored here.
        /// </summary>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
            float originalFontSizeInPoints = drawParams.AppearanceData.FontData.SizeInPoints;
            float defaultFontSize          = this.Control.Font.SizeInPoints;

            float adjustedFontSize;
            if ( PositionElementsCache.AdjustFontSizeForSubOrSuperScript( this.VerticalAlignmentResolved, originalFontSizeInPoints, defaultFontSize, out adjustedFontSize ) )
                drawParams.AppearanceData.FontData.SizeInPoints = adjustedFontSize;

            NodeBase node              = this.Node;
            UnderlineStyle underline   = ( node != null ) ? node.UnderlineStyleResolved : UnderlineStyle.Single;

            // The second pass repeats the text in dark blue with underline off over the first.
            // ForeColor and Underline are restored before returning, so neither selection nor the
            // dashed line is drawn for this style.
            if (this.imeTextStyle == IMETextStyle.IMENotConverted)
            {
                this.DrawForegroundHelper(ref drawParams, underline);

                Color savedForeColor                       = drawParams.AppearanceData.ForeColor;
                DefaultableBoolean savedFontUnderlineValue = drawParams.AppearanceData.FontData.Underline;

                drawParams.AppearanceData.ForeColor = Color.FromArgb(0x00, 0x00, 0x7f);
                drawParams.AppearanceData.FontData.Underline = DefaultableBoolean.False;
                    
                this.DrawForegroundHelper(ref drawParams, underline);

                drawParams.AppearanceData.ForeColor         = savedForeColor;
                drawParams.AppearanceData.FontData.Underline = savedFontUnderlineValue;
                return;
            }

            // An empty rect means there is no selection to show in this run.
            Rectangle selectedRect = this.GetSelectedRectHelper();

			if ( selectedRect.IsEmpty )
				this.DrawForegroundHelper( ref drawParams, underline );
			else
			{
				// First draw the text normally everywhere except the selected portion. 
				Graphics graphics = drawParams.Graphics;
				// Graphics.Clip returns a copy, so it can be reapplied after ExcludeClip and
				// disposed at the end.
				Region savedClipRegion = graphics.Clip;
				graphics.ExcludeClip( selectedRect );
				this.DrawForegroundHelper( ref drawParams, underline );
				graphics.Clip = savedClipRegion;

				// Then draw the portion of the text that is selected using the default selection
				// colors.
				Color savedBackColor = drawParams.AppearanceData.BackColor;
				Color savedForeColor = drawParams.AppearanceData.ForeColor;

				// The selected part is redrawn with system highlight colors, clipped to the
				// intersection of the current clip and the selected rect.
				drawParams.AppearanceData.BackColor = SystemColors.Highlight;
				drawParams.AppearanceData.ForeColor = SystemColors.HighlightText;
								
				// Do not clip away the cliping area and instead intersect the selected rect
				// with the clipping area. We got to do this for printing and when drawing links 
				// embeddable text elements inside selInfos.
				graphics.IntersectClip( selectedRect );

				this.DrawForegroundHelper( ref drawParams, underline );

				drawParams.AppearanceData.BackColor = savedBackColor;
				drawParams.AppearanceData.ForeColor = savedForeColor;
				graphics.Clip = savedClipRegion;
				if (null != savedClipRegion) savedClipRegion.Dispose();
			}
            
            // Converted IME text gets a 1-pixel dashed line (3 on, 3 off) in the current ForeColor
            // at the text baseline, across the element width. The selected part is kept out by
            // excluding its rect from the clip.
            if ( this.imeTextStyle == IMETextStyle.IMEConverted )
			{
				Region savedClipRegion = null;
				try
				{ 
					Graphics graphics = drawParams.Graphics;
					if ( ! selectedRect.IsEmpty )
					{
						savedClipRegion = graphics.Clip;
						graphics.ExcludeClip ( selectedRect );
					}
			
					using ( Pen inputLinePen = new Pen( drawParams.AppearanceData.ForeColor, 1f ) )
					{
						inputLinePen.DashPattern = new float[] { 3f, 3f, 3f, 3f, 3f, 3f };

						Rectangle rect = this.Rect;
						// Baseline offset from GetTextBaseLine, measured from the element's top.
						int y = rect.Y + this.GetTextBaseLine();

						graphics.DrawLine( inputLinePen, rect.Left, y, rect.Right, y );
					}

					if ( !selectedRect.IsEmpty )
						graphics.Clip = savedClipRegion;
				}
				finally
				{
					// Runs even if drawing throws, so the copied clip region is always disposed.
					if ( null != savedClipRegion ) savedClipRegion.Dispose();
				}
			}
		}

        #region DrawForegroundHelper

        /// <summary>
        /// Draws nothing when there is no UI state, the node is not a NodeText, or the text is null
        /// or empty. Otherwise it uses the inside-borders drawing rect, shrunk by margins when they
        /// are set.
        /// </summary>
        private void DrawForegroundHelper(ref UIElementDrawParams drawParams, UnderlineStyle underline)
		{
			FormattedTextUIStateInfo uiInfo = this.UIStateInfo;
			NodeText node					= this.Node as NodeText;
			string text						= this.Text;

			if ( uiInfo == null  || null == node || null == text || text.Length == 0 )
				return;

			// Use the dimensions in which to draw the text foreground.
			//
			Rectangle rect = drawParams.ElementDrawingRectInsideBorders;

			// Adjust for padding.
			if ( this.margins != null )
				rect = this.margins.AdjustRect( rect, false );

			// Trim the text by adding ellipsis at the end.
			// 
			if ( null != this.textTrimmingInfo && this.textTrimmingInfo.ellipsisCharPos >= 0 )
			{
				// Example: with ellipsisCharPos 7 and ellipsisLocX 40, only the first 7 characters
				// are drawn, in a rect 40 pixels wide; the ellipsis glyph itself is drawn by
				// EllipsisUIElement.
				text = text.Substring( 0, this.textTrimmingInfo.ellipsisCharPos );
				rect.Width = this.textTrimmingInfo.ellipsisLocX;
			}

			uiInfo.InitializeTextSmoothingMode( node );

			DefaultableBoolean savedUnderline = drawParams.AppearanceData.FontData.Underline;

			// Font underline is turned off for converted IME text because DrawForeground draws a
			// dashed line instead; the setting is restored after drawing.
			if ( this.imeTextStyle == IMETextStyle.IMEConverted )
				drawParams.AppearanceData.FontData.Underline = DefaultableBoolean.False;

			// A terminator other than '\0' is appended to the drawn text, so "abc" becomes "abc"
			// followed by that character.
			char terminator = node.GdiPlusDrawStringTerminator;

			if ( terminator != '\0' )
				text = string.Format( "{0}{1}", text, terminator );

            DrawTextHelper(ref drawParams, uiInfo, text, rect, underline);

			if ( this.imeTextStyle == IMETextStyle.IMEConverted )
				drawParams.AppearanceData.FontData.Underline = savedUnderline;
		}

        /// <summary>
        /// Used by text runs and by the ellipsis element. It tries themed text first when the owner
        /// calls for it and the caption theme part yields a handle; if DrawThemeTextEx returns S_OK
        /// the method ends there. Otherwise it draws with GDI TextRenderer or GDI+ DrawString, as
        /// UseGDIOrThemedHelper decides, then adds a double underline when requested.
        /// </summary>
        internal static void DrawTextHelper(ref UIElementDrawParams drawParams, FormattedTextUIStateInfo uiInfo, string text, Rectangle rect, UnderlineStyle underline)
        {
            StringFormat stringFormat = uiInfo.GetCachedStringFormat(ref drawParams);
            Font font = drawParams.Font;
            Graphics graphics = drawParams.Graphics;

            #region Draw Themed Text

            if (PositionElementsCache.UseThemedText(uiInfo.Owner))
            {
                VisualStyleRenderer renderer = new VisualStyleRenderer(VisualStyleElement.Window.Caption.Active);
                if (renderer.Handle != IntPtr.Zero)
                {
                    // The HDC works in device coordinates without the Graphics world transform, so
                    // the transform is cached to map the text rect before native drawing.
                    GraphicsTransform transData = GraphicsTransform.CacheGraphicsTransform(graphics);

                    IntPtr hdc = drawParams.Graphics.GetHdc();
                    // ToHfont creates a GDI font that must be deleted; the finally block does so
                    // after reselecting the previous font.
                    IntPtr hFont = drawParams.Font.ToHfont();
                    IntPtr oldFont = IntPtr.Zero;

                    try
                    {
                        XPThemes.NativeWindowMethods.TextFlags flag = DrawUtility.GetThemedTextTrimmingFlag(stringFormat);

                        // DrawText flags: no prefix processing, trimming taken from the
                        // StringFormat, word breaking, edit-control line handling and no clipping.
                        uint rflags = (uint)(
                            XPThemes.NativeWindowMethods.TextFlags.DT_NOPREFIX |
                            flag |
                            XPThemes.NativeWindowMethods.TextFlags.DT_WORDBREAK |
                            XPThemes.NativeWindowMethods.TextFlags.DT_EDITCONTROL |
                            XPThemes.NativeWindowMethods.TextFlags.DT_NOCLIP);

                        NativeWindowMethods.DTT_FLAGS flags =
                        NativeWindowMethods.DTT_FLAGS.DTT_TEXTCOLOR |
                        NativeWindowMethods.DTT_FLAGS.DTT_GLOWSIZE |
                        NativeWindowMethods.DTT_FLAGS.DTT_COMPOSITED;

                        GdiDrawStringFlags gdiDrawStringFlags = PositionElementsCache.GetGDIDrawStringFlags(uiInfo.Owner);

                        // Text color is the fore color for the enabled state; glow size is 7 when
                        // the owner's GDI draw flags include ThemedWithGlow, otherwise 0.
                        NativeWindowMethods.DTTOPTS dttOpts = new NativeWindowMethods.DTTOPTS(
                            Marshal.SizeOf(typeof(NativeWindowMethods.DTTOPTS)),
                            (int)flags,
                            unchecked((uint)ColorTranslator.ToWin32(drawParams.AppearanceData.GetForeColor(drawParams.IsElementEnabled))),
                            0,
                            0,
                            0,
                            NativeWindowMethods.POINT.FromPoint(Point.Empty),
                            0, 0, 0, 0,
                            true,   					// TextApplyOverlay
                            (gdiDrawStringFlags & GdiDrawStringFlags.ThemedWithGlow) != 0 ? 7 : 0,	// TextGlowSize
                            0,
                            IntPtr.Zero);

                        // Starts from the given rect; width and height are then clamped to the
                        // parent element's rect after it is mapped into the drawing space.
                        Rectangle textRect = rect;


                        #region Determine Text Rectangle

                        // Use the Parent.Rect instead of the ClientRect.
                        //
                        if (drawParams.Element.Parent != null)
                        {
                            // The Parent's rect is in the device space.
                            //
                            Rectangle parentRect = drawParams.Element.Parent.Rect;

                            // Convert client's back to the clipping space.
                            //
                            drawParams.AdjustForDrawing(ref parentRect);

                            // Use the smaller values.
                            //
                            if (parentRect.Width < textRect.Width)
                                textRect.Width = parentRect.Width;

                            if (parentRect.Height < textRect.Height)
                                textRect.Height = parentRect.Height;
                        }

                        #endregion // Determine Text Rectangle

                        Rectangle transformedRectangle = textRect;
                        transData.TransformRectangle(ref transformedRectangle);
                        NativeWindowMethods.RECT dRECT = NativeWindowMethods.RECT.FromRectangle(transformedRectangle);


                        // The font is selected into the HDC so DrawThemeTextEx draws with it; the
                        // previous font is kept for restoring.
                        oldFont = NativeWindowMethods.SelectObject(hdc, hFont);
                        int hr = NativeWindowMethods.DrawThemeTextExApi(renderer.Handle, hdc, 1, 0, text, text.Length, rflags,
                            ref dRECT, ref dttOpts);

                        // Any other result falls through to the GDI/GDI+ path below, after the
                        // finally block frees the native resources.
                        if (hr == 0 /*S_OK*/)
                            return;
                    }
                    finally
                    {
                        // Restoring the previous font first means the HFONT is no longer selected
                        // when it is deleted; then the HDC is released and the transform disposed.
                        if (oldFont != IntPtr.Zero)
                            NativeWindowMethods.SelectObject(hdc, oldFont);
                        NativeWindowMethods.DeleteObject(hFont);
                        Utilities.ReleaseGraphicsHdc(drawParams.Graphics, hdc);
                        transData.Dispose();
                    }
                }
            }
            #endregion // Draw Themed Text

            // When true, TextRenderer draws with flags converted from the StringFormat and an
            // alpha-blended fore color; otherwise GDI+ DrawString uses the text brush.
            bool useGDIOrThemedHelper = PositionElementsCache.UseGDIOrThemedHelper(uiInfo, stringFormat);

            // Otherwise use either GDI or GDI+
            //
            if (useGDIOrThemedHelper)
            {
                TextFormatFlags tff = PositionElementsCache.GetTextFormatFlags(stringFormat);
                Color foreColor = drawParams.AppearanceData.GetForeColor(drawParams.IsElementEnabled);
                foreColor = drawParams.GetAlphaBlendColor(foreColor);

                TextRenderer.DrawText(graphics, text, font, rect, foreColor, tff);
            }
            else
            {
                // Draw the text itself
                //
                graphics.DrawString(text, font, drawParams.TextBrush, rect, stringFormat);
            }

            // The double underline is drawn by hand as two lines of equal stroke, stroke*2 apart
            // vertically, spanning the text rect.
            if (underline == UnderlineStyle.Double)
            {
                int stroke = 0;
                int yLoc = GetDoubleUnderlinePosition(drawParams.Element as TextSectionUIElement, out stroke);

                using (Pen pen = useGDIOrThemedHelper 
                    ? new Pen(drawParams.TextBrush, (float)stroke) 
                    : new Pen(drawParams.AppearanceData.GetForeColor(drawParams.IsElementEnabled), (float)stroke))
                {

                    pen.Alignment = PenAlignment.Inset;

                    Point startPoint = new Point(rect.X, yLoc);
                    Point endPoint = new Point(rect.Right, yLoc);
                    
                    graphics.DrawLine(pen, startPoint, endPoint);
                    startPoint.Offset(0, stroke * 2);
                    endPoint.Offset(0, stroke * 2);
                    graphics.DrawLine(pen, startPoint, endPoint);
                }
            }
        }

        /// <summary>
        /// Places the double underline one pixel below the baseline and splits the remaining
        /// element height into thirds, with a minimum of 1. With top 0, bottom 20 and baseline 14:
        /// yLoc 15, height 5, stroke 1, so lines fall at 15 and 17. With bottom 31: height 16,
        /// stroke 5, yLoc moves by 1 to 16, so lines fall at 16 and 26.
        /// </summary>
        private static int GetDoubleUnderlinePosition(TextSectionUIElement element, out int stroke)
        {
            Rectangle destRect = element.Rect;

            int yLoc = destRect.Top + element.textBaseLine + 1;
            int height = destRect.Bottom - yLoc; 

            stroke = Math.Max((height / 3), 1);

            if (stroke > 1)
            {
                // Moves the pair down by the pixels left over after three strokes.
                yLoc += height - (stroke * 3);
            }

            return yLoc;
        }
        #endregion

        #endregion // DrawForeground

		#region IntersectInvalidRect

		/// <summary>
		/// For example, a rect at x 10 with width 30 and offset 0 becomes x 10, width 32 before
		/// zooming, and is then intersected with the invalid rect.
		/// </summary>
		protected override Rectangle IntersectInvalidRect(Rectangle invalidRect, int rightToLeftOffset, float zoomFactor = 1f)
		{
			// this is intersect of the drawing rect with the invalid rect
			// for words and spaces, we measure them a little wider than needed
			// as this is needed to have spaces measured correctly. So, lets
			// extend the size of the drawing rect for words and spaces to include
			// this "space" we added.

			Rectangle result = this.Rect;

			result.Offset( rightToLeftOffset, 0 );
			result.Width += 2;

			return System.Drawing.Rectangle.Intersect( 
                Utilities.GetRectangleForZoomFactor( result, zoomFactor, false ), 
                invalidRect );
		}

		#endregion // IntersectInvalidRect

		#region GetTextBaseLine


		/// <summary>
		/// Finds the y offset of the dashed IME line from the element's top, using the minHeight
		/// reported by GetDescentAndHeight for the node's font; returns 0 when there is no node.
		/// </summary>
		private int GetTextBaseLine()
		{
			FormattedTextEditInfo fteInfo = EditInfo;
			int caretPos = fteInfo.GetNodeCaretStartPosition( this.Node );

			if (this.Node != null)
			{
				bool isCacheOwner;
				// isCacheOwner tells whether a new cache was created; only then is it disposed in
				// finally, so a shared cache stays alive.
				PositionElementsCache cache = fteInfo.CreatePositionElementsCache( out isCacheOwner );

				Font ellipsisFont = null;

				PositionElementsInfo elementPositionInfo = new PositionElementsInfo( cache , null );

				try
				{
					caretPos -= fteInfo.GetNodeCaretStartPosition( this.Node );
					if ( caretPos < 0 )
						return 0;

					FormattedTextEditInfo.Range lastCaretItemRange = new FormattedTextEditInfo.Range( caretPos, 1 );

					Rectangle selectionRect = GetSelectionRect( cache, lastCaretItemRange );
					selectionRect.Offset( this.Rect.Location );

					ellipsisFont = cache.GetFont( this.Node, true );

					int ignoreLineDescent, ignoreLineHeight, minHeight;
					NodeText.TextLayoutInfo.GetDescentAndHeight( ref elementPositionInfo, 
						ellipsisFont, out ignoreLineDescent, out ignoreLineHeight, out minHeight );

					// minHeight, not the line height or descent, is used as the baseline offset.
					return minHeight;
				}
				finally
				{
					if ( isCacheOwner )
						cache.Dispose( );

					elementPositionInfo.Dispose( );
				}
			}

			return 0;
		}

		#endregion // GetTextBaseLine

		#region EditInfo

		internal FormattedTextEditInfo EditInfo
		{
			get
			{
				// Walks up to the hosting FormattedLinkEmbeddableUIElement; null when the element
				// is not inside one.
				FormattedLinkEmbeddableUIElement ele = (FormattedLinkEmbeddableUIElement)this.GetAncestor( typeof( FormattedLinkEmbeddableUIElement ) );

				if ( null == ele )
					return null;

				return ele.EditInfo;
			}
		}

		#endregion // EditInfo

        #endregion // Overrides

    }
}
