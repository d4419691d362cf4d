using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Infragistics.Win
{
    /// <summary>
    /// Utility class that facilitates re-use of logic to facilitate drawing operations.
    /// </summary>
    public partial class DrawUtility
    {
        #region Office2013 Button drawing code
        // AS 7/29/10 TFS18312
        /// <summary>
        /// Helper method that will draw inner and outer borders suitable for Ribbon buttons. Primarily used by Office2013 ui to draw the borders.
        /// </summary>
        /// <param name="g">Graphics object</param>
        /// <param name="rect">Rectangle where the border is to be drawn</param>
        /// <param name="invalidRect">Rectangle where the invalidated area</param>
        /// <param name="roundedCorners">An instance of <see cref="Corners"/> which represent the rounded corners of the image background</param>
        /// <param name="outerPen"><see cref="System.Drawing.Pen"/> used to draw that path while drawing the border</param>
        /// <param name="innerPen"><see cref="System.Drawing.Pen"/> used to draw that path while drawing the border</param>
        public static void DrawOffice2013ButtonBorders(Graphics g, Rectangle rect, Rectangle invalidRect, Corners roundedCorners, Pen outerPen, Pen innerPen)
        {
            // The inner border is drawn one pixel inside the outer one on every side, giving a
            // two-pixel border with separate colours. Example: a rectangle at (0,0) sized 20×10
            // gives an inner rectangle at (1,1) sized 18×8.
            DrawUtility.DrawRounded1Border(g, Border3DSide.All, outerPen, rect, invalidRect, roundedCorners, true);
            Rectangle r = new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 2);
            DrawUtility.DrawRounded1Border(g, Border3DSide.All, innerPen, r, invalidRect, roundedCorners, true);
        }
        #endregion //Office2013 Button drawing code
        #region GetThemedTextTrimmingFlag
        // AS 7/24/07
        internal static XPThemes.NativeWindowMethods.TextFlags GetThemedTextTrimmingFlag(StringFormat stringFormat)
        {
            // Trimming modes with no ellipsis equivalent map to DT_LEFT, which adds no trimming
            // behaviour.
            switch (stringFormat.Trimming)
            {
                case StringTrimming.EllipsisCharacter:
                    return XPThemes.NativeWindowMethods.TextFlags.DT_END_ELLIPSIS;
                case StringTrimming.EllipsisWord:
                    return XPThemes.NativeWindowMethods.TextFlags.DT_WORD_ELLIPSIS;
                case StringTrimming.EllipsisPath:
                    return XPThemes.NativeWindowMethods.TextFlags.DT_PATH_ELLIPSIS;
                default:
                    return XPThemes.NativeWindowMethods.TextFlags.DT_LEFT;
            }
        }
        #endregion //GetThemedTextTrimmingFlag

        #region PixelsToInches / InchesToPixels
        // MRS 1/15/07
        // This was extracted from Tools.PixelsToInches
        /// <summary>
        /// Converts pixels to inches.
        /// </summary>
        /// <param name="pixels">Number of pixels</param>
        /// <param name="horizontal">True if pixels are horizontal, false if vertical</param>
        /// <returns></returns>
        public static float PixelsToInches(int pixels, bool horizontal)
        {
            // The conversion divides by the screen DPI rather than the DPI of the target Graphics.
            // Example: 192 pixels at 96 DPI is 2 inches.
            float dpi = horizontal ? DrawUtility.ScreenDpi.Width : DrawUtility.ScreenDpi.Height;
            return (float)pixels / dpi;
        }

        // MRS 2/26/07
        /// <summary>
        /// Converts inches to pixels.
        /// </summary>
        /// <param name="inches">Number of inches</param>
        /// <param name="horizontal">True if inches are horizontal, false if vertical</param>
        /// <returns></returns>
        public static int InchesToPixels(float inches, bool horizontal)
        {
            float dpi = horizontal ? DrawUtility.ScreenDpi.Width : DrawUtility.ScreenDpi.Height;
            // The cast truncates toward zero, so 1.99 inches at 96 DPI gives 191 pixels, not 192.
            return (int)(inches * dpi);
        }
        #endregion //PixelsToInches / InchesToPixels

        #region DrawBackColor
        /// <summary>
        /// The same alpha level is applied to both colours, so a gradient keeps its relative
        /// transparency.
        /// </summary>
        private static void GetColorsForDrawBackColor(AppearanceData appearanceData, bool enabled, AlphaBlendMode alphaBlendMode,
            out Color color1, out Color color2, out GradientStyle gradientStyle, out bool checkForSameColors)
        {
            // Get the BackColor information from the appData that we were passed in

            color1 = appearanceData.GetBackColor(enabled); // MD 8/9/07 - BR25568
            color2 = appearanceData.GetBackColor2(enabled); // MD 8/9/07 - BR25568

            // The alpha is cast to byte, so levels outside 0 to 255 wrap.
            short alphaLevel = GetAlphaLevel(alphaBlendMode, appearanceData.BackColorAlpha, appearanceData.AlphaLevel);
            color1 = GetAlphaBlendColor(color1, (byte)alphaLevel);
            color2 = GetAlphaBlendColor(color2, (byte)alphaLevel);

            gradientStyle = appearanceData.BackGradientStyle;

            switch (gradientStyle)
            {
                // These styles paint a white overlay on top of the gradient. If two equal colours
                // were reduced to a solid fill, the overlay pass would be skipped, so a gradient
                // is forced here even when both colours match.
                case GradientStyle.HorizontalWithGlassTop50:
                case GradientStyle.HorizontalWithGlassBottom50:
                case GradientStyle.VerticalWithGlassRight50:
                case GradientStyle.VerticalWithGlassLeft50:
                    // JJD 12/13/06
                    // Don't check fore the same color for vista glass gradient styles
                    // as were doing additional logic using white and transparent white
                    // to draw the semi-transparent glass effect. If we've got two of the same
                    // colors in the underlying gradient then the overlay will show through
                    // too dark.
                    checkForSameColors = false;
                    break;

                default :
                    checkForSameColors = true;
                    break;
            }
        }

        // MD 8/7/07 - BR25568
        // Moved check for gradient drawing here
        private static bool IsGradientDrawing(GradientStyle gradientStyle, Color color1, Color color2, bool checkForSameColors)
        {
            // Only two real, different colours produce a gradient. When color2 is empty, or a
            // hatch pattern is involved, the fill falls back to the solid or hatch path.
            if ((gradientStyle == GradientStyle.Default) ||
                (gradientStyle == GradientStyle.None) ||
                (checkForSameColors && color1 == color2) ||
                (color2.IsEmpty))
            {
                return false;
            }

            return true;
        }

        // MD 8/7/07 - BR25568
        // Moved check for hatch drawing here
        private static bool IsHatchDrawing(BackHatchStyle backHatchStyle, Color color1, Color color2, bool checkForSameColors)
        {
            // Unlike the gradient check, this compares the colours even when checkForSameColors is
            // false. A hatch in two identical colours would look the same as a solid fill.
            if (backHatchStyle == BackHatchStyle.Default ||
                backHatchStyle == BackHatchStyle.None ||
                color1 == color2 ||
                color2.IsEmpty)
            {
                return false;
            }

            return true;
        }

        // MD 8/7/07 - BR25568
        // New method extracted from DrawBackColor
        private static Brush GetSolidBrush(Graphics graphics, IDrawCache drawCache, Color color)
        {
            // When a draw cache is supplied, it owns the returned brush and the caller must not
            // dispose it. Otherwise a new brush is created, and the caller disposes it.
            Brush brush = null;

            // There is no logic for hatch styles, so just use a SolidBrush
            if (drawCache != null)
            {
                // The cached brush is used as returned. The transparent check and nearest-colour
                // mapping below run only when no cache is supplied.
                brush = drawCache.GetBackBrush(color);
            }
            else if (color == Color.Transparent)
            {
                // JJD 1/25/06
                // Create a transparent brush if it was specified
                brush = new SolidBrush(Color.Transparent);
            }
            else
            {
                // System colours are resolved to concrete values first, then mapped to the nearest
                // colour the device can show.
                brush = new SolidBrush(
                    graphics.GetNearestColor(Utilities.GetNonSystemColor(color)));
            }

            return brush;
        }

        // MD 8/7/07 - BR25568
        // New method extracted from DrawBackColor
        private static HatchBrush GetHatchBrush(Graphics graphics, ref AppearanceData appearanceData, IDrawCache drawCache, Color color1, Color color2)
        {
            HatchBrush brush = null;
            HatchStyle hatchStyle = AppearanceData.ConvertToHatchStyle(appearanceData.BackHatchStyle);

            // Use a hatch brush if we've got them defined
            Color hatchColor1;
            // Transparent is kept as it is, because nearest-colour mapping would turn it into an
            // opaque colour.
            if (color1 == Color.Transparent)
            {
                hatchColor1 = Color.Transparent;
            }
            else if (drawCache != null)
            {
                hatchColor1 = drawCache.GetNearestBackColor(color1);
            }
            else
            {
                hatchColor1 = graphics.GetNearestColor(
                    Utilities.GetNonSystemColor(color1));
            }

            // JJD 1/25/06
            // Check for transparent color2
            Color hatchColor2;
            if (color2 == Color.Transparent)
            {
                hatchColor2 = Color.Transparent;
            }
            else if (drawCache != null)
            {
                hatchColor2 = drawCache.GetNearestBackColor(color2);
            }
            else
            {
                hatchColor2 = graphics.GetNearestColor(
                    Utilities.GetNonSystemColor(color2));
            }


            // A brush from the cache belongs to the cache. DrawBackColor disposes the hatch brush
            // only when drawCache is null.
            if ( drawCache != null )
            {
                brush = drawCache.GetHatchBrush(hatchStyle, hatchColor1, hatchColor2);
            }
            else
            {
                brush = new HatchBrush(hatchStyle, hatchColor1, hatchColor2);
            }

            return brush;
        }

        // MD 8/7/07 - BR25568
        // New method extracted from DrawBackColor
        private static Point GetRenderingOrigin(Control control, GradientAlignment gradientAlignment, Rectangle rect, Point originalRenderingOrigin)
        {
            // Without a control, the current rendering origin is kept. With a control, the hatch
            // pattern is anchored to the alignment origin, so neighbouring elements line up their
            // patterns.
            Point newRenderingOrigin = originalRenderingOrigin;

            if (control != null)
            {
                // GradientAlignment.Default falls back to Client here, but to Relative in the
                // gradient rectangle lookup below.
                ImageBackgroundOrigin origin = GetOrigin(gradientAlignment, ImageBackgroundOrigin.Client);
                newRenderingOrigin = GetImageBackgroundRect(control, rect, origin).Location;
                newRenderingOrigin.Offset(originalRenderingOrigin);
            }

            return newRenderingOrigin;
        }

        // MD 8/7/07 - BR25568
        // New method extracted from DrawBackColor
        private static void GetImageBackgroundRect(Control control, GradientAlignment gradientAlignment, ref Rectangle rect)
        {
            if (control != null)
            {
                ImageBackgroundOrigin origin = GetOrigin(gradientAlignment, ImageBackgroundOrigin.Relative);
                rect = GetImageBackgroundRect(control, rect, origin);
            }
        }

        // MD 8/7/07 - BR25568
        // New method extracted from DrawBackColor
        private static ImageBackgroundOrigin GetOrigin(GradientAlignment gradientAlignment, ImageBackgroundOrigin defaultOrigin)
        {
            switch (gradientAlignment)
            {
                case GradientAlignment.Client:
                    return ImageBackgroundOrigin.Client;
                case GradientAlignment.Container:
                    return ImageBackgroundOrigin.Container;
                case GradientAlignment.Form:
                    return ImageBackgroundOrigin.Form;

                default:
                    return defaultOrigin;
            }
        }

        // MD 8/7/07 - BR25568
        // New method extracted from DrawBackColor
        private static void ResolveGradientColors(Graphics graphics, IDrawCache drawCache, ref Color color1, ref Color color2)
        {
            // Resolve colors to an indexed palette
            if (drawCache != null)
            {
                color1 = drawCache.GetNearestBackColor(color1);
                color2 = drawCache.GetNearestBackColor(color2);
            }
            else
            {
                // SSP 12/8/04
                // Only get the nearest color if it's not a transparent color.
                //
                if (color1 != Color.Transparent)
                {
                    color1 = graphics.GetNearestColor(Utilities.GetNonSystemColor(color1));
                }

                if (color2 != Color.Transparent)
                {
                    color2 = graphics.GetNearestColor(Utilities.GetNonSystemColor(color2));
                }
            }
        }

        // MD 8/7/07 - BR25568
        // New method extracted from DrawBackColor
        private static bool GetGradientBrushes(ref Rectangle rect, ref Color color1, ref Color color2, GradientStyle gradientStyle, 
            ref Brush br1, ref Brush br2, ref Rectangle rect1, ref Rectangle rect2, ref GraphicsPath gp, ref bool drawVistaGlassOverlay)
        {
            // This returns true when br1 was created. br2, rect2 and gp are set only by some
            // styles. The caller must dispose br1, br2 and gp. Returning false for Default, None
            // or any style not listed tells DrawBackColor to paint nothing.
            switch (gradientStyle)
            {
                case GradientStyle.BackwardDiagonal:
                    // The brush rectangle is inflated by one pixel on each side so the gradient's
                    // end colours do not wrap or band at the path edge. The rectangle is then
                    // shrunk back, because rect is passed by ref and reused by the caller.
                    rect.Inflate(1, 1);
                    br1 = new LinearGradientBrush(rect, color1, color2, LinearGradientMode.BackwardDiagonal);
                    rect.Inflate(-1, -1);
                    break;

                case GradientStyle.ForwardDiagonal:
                    rect.Inflate(1, 1);
                    br1 = new LinearGradientBrush(rect, color1, color2, LinearGradientMode.ForwardDiagonal);
                    rect.Inflate(-1, -1);
                    break;

                case GradientStyle.Horizontal:
                    rect.Inflate(1, 1);
                    br1 = new LinearGradientBrush(rect, color1, color2, LinearGradientMode.Horizontal);
                    rect.Inflate(-1, -1);
                    break;

                case GradientStyle.Vertical:
                    rect.Inflate(1, 1);
                    br1 = new LinearGradientBrush(rect, color1, color2, LinearGradientMode.Vertical);
                    rect.Inflate(-1, -1);
                    break;

                case GradientStyle.VerticalBump:
                    rect.Inflate(1, 1);
                    br1 = new LinearGradientBrush(rect1, color1, color2, 90, true);
                    ((LinearGradientBrush)br1).SetBlendTriangularShape(0.5f, 1.0f);
                    rect.Inflate(-1, -1);
                    break;

                case GradientStyle.HorizontalBump:
                    rect.Inflate(1, 1);
                    br1 = new LinearGradientBrush(rect1, color1, color2, 0, true);
                    ((LinearGradientBrush)br1).SetBlendTriangularShape(0.5f, 1.0f);
                    rect.Inflate(-1, -1);
                    break;

                case GradientStyle.HorizontalWithGlassTop50:
                case GradientStyle.HorizontalWithGlassBottom50:
                    {
                        // RobA TFS11959 3/23/07
                        drawVistaGlassOverlay = true;
                        // This sets the overlay flag and then builds the same brush as plain
                        // Horizontal. The glass is added by a second pass in DrawBackColor, not by
                        // this brush.
                        goto case GradientStyle.Horizontal;
                    }

                case GradientStyle.VerticalWithGlassRight50:
                case GradientStyle.VerticalWithGlassLeft50:
                    {
                        // RobA TFS11959 3/23/07
                        drawVistaGlassOverlay = true;
                        // This sets the overlay flag and then builds the same brush as plain
                        // Vertical. The glass cap is drawn later by the second pass in
                        // DrawBackColor.
                        goto case GradientStyle.Vertical;
                    }

                case GradientStyle.Circular:
                case GradientStyle.Rectangular:
                case GradientStyle.Elliptical:
                    // MRS 5/18/2004 - Added Gradient Styles
                    gp = new GraphicsPath();
                    switch (gradientStyle)
                    {
                        case GradientStyle.Circular:
                            {
                                // The circle's diameter is the rectangle's diagonal plus 2, so the
                                // ellipse encloses every corner. Example: a 30×40 rectangle has a
                                // diagonal of 50, giving size 52 and an inflate of (11, 6).
                                double diameter = Math.Sqrt((rect.Width * rect.Width) + (rect.Height * rect.Height));
                                int size = ((int)diameter) + 2;
                                Rectangle circleRect = rect;
                                circleRect.Inflate((size - rect.Width) / 2, (size - rect.Height) / 2);
                                gp.AddEllipse(circleRect);
                                break;
                            }
                        case GradientStyle.Rectangular:
                            gp.AddRectangle(rect);
                            break;
                        case GradientStyle.Elliptical:
                            Rectangle rect3 = rect;
                            // Scaling each side by the square root of two gives the smallest
                            // axis-aligned ellipse that passes through the rectangle's corners.
                            // Example: a height of 100 gives (int)141.42 + 2 = 143.
                            int height = ((int)(rect.Height * squareRootOfTwo)) + 2;
                            int width = ((int)(rect.Width * squareRootOfTwo)) + 2;
                            rect3.Inflate((width - rect.Width) / 2, (height - rect.Height) / 2);
                            gp.AddEllipse(rect3);
                            break;
                    }
                    PathGradientBrush br = new PathGradientBrush(gp);
                    br1 = br;
                    br.CenterColor = color1;
                    br.SurroundColors = new Color[] { color2 };
                    // The centre is taken with integer division, so for odd sizes it falls half a
                    // pixel up and to the left of the true centre.
                    br.CenterPoint = new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
                    break;

                case GradientStyle.GlassTop20:
                case GradientStyle.GlassTop37:
                case GradientStyle.GlassTop50:
                case GradientStyle.GlassBottom20:
                case GradientStyle.GlassBottom37:
                case GradientStyle.GlassBottom50:
                case GradientStyle.GlassLeft20:
                case GradientStyle.GlassLeft37:
                case GradientStyle.GlassLeft50:
                case GradientStyle.GlassRight20:
                case GradientStyle.GlassRight37:
                case GradientStyle.GlassRight50:
                case GradientStyle.GlassTop20Bright:
                case GradientStyle.GlassTop37Bright:
                case GradientStyle.GlassTop50Bright:
                case GradientStyle.GlassBottom20Bright:
                case GradientStyle.GlassBottom37Bright:
                case GradientStyle.GlassBottom50Bright:
                case GradientStyle.GlassLeft20Bright:
                case GradientStyle.GlassLeft37Bright:
                case GradientStyle.GlassLeft50Bright:
                case GradientStyle.GlassRight20Bright:
                case GradientStyle.GlassRight37Bright:
                case GradientStyle.GlassRight50Bright:
                    {
                        // rect2 keeps the un-inflated bounds. It becomes the gloss cap area, while
                        // rect is inflated for the main glossy brush.
                        rect2 = rect;
                        rect.Inflate(1, 1);

                        LinearGradientMode mode;
                        float glassPortion;
                        bool isLeftAligned = true;

                        switch (gradientStyle)
                        {
                            // Any glass style not matched here falls back to a vertical 20%
                            // portion, so mode and glassPortion are always assigned before use.
                            default:
                            case GradientStyle.GlassTop20:
                            case GradientStyle.GlassBottom20:
                            case GradientStyle.GlassTop20Bright:
                            case GradientStyle.GlassBottom20Bright:
                                mode = LinearGradientMode.Vertical;
                                glassPortion = 0.20F;
                                break;

                            case GradientStyle.GlassTop37:
                            case GradientStyle.GlassBottom37:
                            case GradientStyle.GlassTop37Bright:
                            case GradientStyle.GlassBottom37Bright:
                                mode = LinearGradientMode.Vertical;
                                glassPortion = 0.375F;
                                break;

                            case GradientStyle.GlassTop50:
                            case GradientStyle.GlassBottom50:
                            case GradientStyle.GlassTop50Bright:
                            case GradientStyle.GlassBottom50Bright:
                                mode = LinearGradientMode.Vertical;
                                glassPortion = 0.50F;
                                break;

                            case GradientStyle.GlassLeft37:
                            case GradientStyle.GlassRight37:
                            case GradientStyle.GlassLeft37Bright:
                            case GradientStyle.GlassRight37Bright:
                                mode = LinearGradientMode.Horizontal;
                                glassPortion = 0.375F;
                                break;

                            case GradientStyle.GlassLeft50:
                            case GradientStyle.GlassRight50:
                            case GradientStyle.GlassLeft50Bright:
                            case GradientStyle.GlassRight50Bright:
                                mode = LinearGradientMode.Horizontal;
                                glassPortion = 0.50F;
                                break;

                            case GradientStyle.GlassLeft20:
                            case GradientStyle.GlassRight20:
                            case GradientStyle.GlassLeft20Bright:
                            case GradientStyle.GlassRight20Bright:
                                mode = LinearGradientMode.Horizontal;
                                glassPortion = 0.20F;
                                break;
                        }

                        switch (gradientStyle)
                        {
                            case GradientStyle.GlassBottom20:
                            case GradientStyle.GlassBottom37:
                            case GradientStyle.GlassBottom50:
                            case GradientStyle.GlassRight20:
                            case GradientStyle.GlassRight37:
                            case GradientStyle.GlassRight50:
                            case GradientStyle.GlassBottom20Bright:
                            case GradientStyle.GlassBottom37Bright:
                            case GradientStyle.GlassBottom50Bright:
                            case GradientStyle.GlassRight20Bright:
                            case GradientStyle.GlassRight37Bright:
                            case GradientStyle.GlassRight50Bright:
                                isLeftAligned = false;
                                break;
                        }

                        // JJD 12/13/06
                        // Draw the 'glossy' part of the effect
                        LinearGradientBrush br3 = isLeftAligned
                            ? new LinearGradientBrush(rect, color1, color2, mode)
                            : new LinearGradientBrush(rect, color2, color1, mode);

                        // For top or left alignment, the blend stays at color1 over the first
                        // glassPortion of the span and then ramps to color2. For bottom or right
                        // alignment, the colours are swapped and the blend mirrors this, so the
                        // flat band sits at the far end.
                        Blend blend = new Blend(3);

                        if (isLeftAligned)
                        {
                            blend.Positions = new float[] { 0f, glassPortion, 1f };
                            blend.Factors = new float[] { 0f, 0f, 1f };
                        }
                        else
                        {
                            blend.Positions = new float[] { 0f, 1 - glassPortion, 1f };
                            blend.Factors = new float[] { 0f, 1f, 1f };
                        }

                        br3.Blend = blend;

                        br1 = br3;

                        // JJD 12/13/06
                        // Draw the gloss cap
                        if (mode == LinearGradientMode.Vertical)
                        {
                            // This sizes the cap as a fraction of the height. Example: a height of
                            // 40 with a 0.375 portion gives a cap of (int)15.0 = 15 pixels. For
                            // bottom caps, Y is moved so the cap lies on the lower edge, one pixel
                            // further down.
                            int y1 = (int)(rect2.Height * glassPortion);

                            if (!isLeftAligned)
                                rect2.Y = rect2.Bottom - y1 + 1;
                            rect2.Height = y1;
                        }
                        else
                        {
                            // This sizes the cap as a fraction of the width, the same way as the
                            // vertical case. For right caps, X is moved to the right edge, one
                            // pixel further over.
                            int x1 = (int)(rect2.Width * glassPortion);

                            if (!isLeftAligned)
                                rect2.X = rect2.Right - x1 + 1;
                            rect2.Width = x1;
                        }

                        bool isBright = true;

                        switch (gradientStyle)
                        {
                            case GradientStyle.GlassTop20:
                            case GradientStyle.GlassTop37:
                            case GradientStyle.GlassTop50:
                            case GradientStyle.GlassBottom20:
                            case GradientStyle.GlassBottom37:
                            case GradientStyle.GlassBottom50:
                            case GradientStyle.GlassLeft20:
                            case GradientStyle.GlassLeft37:
                            case GradientStyle.GlassLeft50:
                            case GradientStyle.GlassRight20:
                            case GradientStyle.GlassRight37:
                            case GradientStyle.GlassRight50:
                                isBright = false;
                                break;
                        }

                        // The Bright variants use a stronger white cap, fading from alpha 240 to
                        // 50. The plain variants fade from 140 to 20. The alphas are swapped for
                        // bottom and right caps so the cap is brightest at the outer edge.
                        int alpha1 = isBright ? 240 : 140;
                        int alpha2 = isBright ? 50 : 20;

                        Color capColor1 = Color.FromArgb(isLeftAligned ? alpha1 : alpha2, Color.White);
                        Color capColor2 = Color.FromArgb(isLeftAligned ? alpha2 : alpha1, Color.White);

                        // Small controls can produce a cap of zero size, and a LinearGradientBrush
                        // cannot be built on an empty rectangle. In that case br2 stays null and
                        // only the main brush is painted.
                        if (rect2.Width > 0 && rect2.Height > 0)
                        {
                            if (!isLeftAligned)
                                rect2.Inflate(1, 1);

                            br2 = new LinearGradientBrush(rect2, capColor1, capColor2, mode);

                            if (!isLeftAligned)
                                rect2.Inflate(-1, -1);
                        }

                        // This undoes the inflate at the start of the branch, because rect is a
                        // ref parameter and the caller keeps using it.
                        rect.Inflate(-1, -1);
                        break;
                    }

                default:
                    return false;
            }

            return true;
        }

        // MD 8/7/07 - BR25568
        // New method extracted from DrawBackColor
        private static bool PrepareForVistaGlassOverlay(ref Color color1, ref Color color2, ref GradientStyle gradientStyle, ref bool drawVistaGlassOverlay)
        {
            // RobA TFS11959 3/23/07 


            drawVistaGlassOverlay = false;

            // The overlay pass fades from fully transparent to white at alpha 102 (102/255 is
            // 40%), so the base gradient drawn in the first pass stays visible beneath it.
            color1 = Color.Transparent;
            color2 = Color.FromArgb(102, Color.White); // 40% white is what Office outlook 2007 seems to use

            // This maps each "With Glass" style to its plain Glass style with the same side and
            // the 50% portion. On the second pass, GetGradientBrushes then takes the Glass branch
            // instead of the overlay branch.
            switch (gradientStyle)
            {
                case GradientStyle.HorizontalWithGlassTop50:
                    gradientStyle = GradientStyle.GlassTop50;
                    break;

                case GradientStyle.VerticalWithGlassRight50:
                    gradientStyle = GradientStyle.GlassRight50;
                    break;

                case GradientStyle.HorizontalWithGlassBottom50:
                    gradientStyle = GradientStyle.GlassBottom50;
                    break;

                case GradientStyle.VerticalWithGlassLeft50:
                    gradientStyle = GradientStyle.GlassLeft50;
                    break;

                default:
                    return false;
            }

            return true;
        }

        internal static void DrawBackColor(
            Control control, 
            Graphics graphics,
            ref AppearanceData appearanceData,
            GraphicsPath path, 
            bool enabled, 
            IDrawCache drawCache, 
            AlphaBlendMode alphaBlendMode,
            Blend blend, 
            bool antiAlias)
        {
            // This checks graphics before any colour or path work. A null path is not checked and
            // fails when its bounds are read.
            if (graphics == null)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_9"));

            // Get the BackColor information from the appData that we were passed in
            Color color1;
            Color color2;
            GradientStyle gradientStyle;
            bool checkForSameColors;
            GetColorsForDrawBackColor(appearanceData, enabled, alphaBlendMode, out color1, out color2, out gradientStyle, out checkForSameColors);

            // Set up the rect that will cover the drawing area
            Rectangle rect = Rectangle.Ceiling(path.GetBounds());

            // This saves the smoothing mode so that each branch can restore it in a finally block
            // after anti-aliased filling.
            SmoothingMode oldSmoothingMode = graphics.SmoothingMode;

            // MD 8/7/07 - BR25568
            // Extracted to method to check if we are drawing gradients optimized 
            bool isGradientDrawing = IsGradientDrawing(gradientStyle, color1, color2, checkForSameColors);

            #region Solid Draw

            if (isGradientDrawing == false)
            {
                // MD 8/7/07 - BR25568
                // Extracted to method to check if we are drawing hatches optimized 
                BackHatchStyle backHatchStyle = appearanceData.BackHatchStyle;
                bool isHatchDrawing = IsHatchDrawing(backHatchStyle, color1, color2, checkForSameColors);

                if (!isHatchDrawing)   // just a solid color we use a SolidBrush
                {

                    // MD 8/7/07 - BR25568
                    // Extracted to method which gets the correct SolidBrush
                    Brush brush = GetSolidBrush(graphics, drawCache, color1);

                    // Finally, draw the path using the brush
                    if (brush != null)
                    {
                        // MRS 1/24/2006 - BR09919
                        if (antiAlias)
                            graphics.SmoothingMode = SmoothingMode.HighQuality;

                        try
                        {
                            graphics.FillPath(brush, path);
                        }
                        finally
                        {
                            if (antiAlias)
                                graphics.SmoothingMode = oldSmoothingMode;
                        }

                        // For dispay, we don't need this (and it breaks things!)
                        // Dispose the brush we created
                        if (drawCache == null)
                        {
                            brush.Dispose();
                            brush = null;
                        }

                    }
                }
                else   // use a HatchBrush
                {
                    // MD 8/7/07 - BR25568
                    // Extracted to method which gets the correct HatchBrush
                    HatchBrush hatchBrush = GetHatchBrush(graphics, ref appearanceData, drawCache, color1, color2);

                    if (hatchBrush != null)
                    {
                        // The rendering origin only affects hatch brushes. It is restored in the
                        // finally block so later drawing on this Graphics is not shifted.
                        Point oldRenderingOrigin = graphics.RenderingOrigin;

                        Point renderingOrigin = GetRenderingOrigin(control, appearanceData.BackGradientAlignment, rect, oldRenderingOrigin);

                        graphics.RenderingOrigin = renderingOrigin;

                        // MRS 1/24/2006 - BR09919
                        if (antiAlias)
                            graphics.SmoothingMode = SmoothingMode.HighQuality;

                        try
                        {
                            graphics.FillPath(hatchBrush, path);
                        }
                        finally
                        {
                            graphics.RenderingOrigin = oldRenderingOrigin;

                            if (antiAlias)
                                graphics.SmoothingMode = oldSmoothingMode;
                        }

                        // For dispay, we don't need this (and it breaks things!)
                        // Dispose the brush we created
                        if (drawCache == null)
                        {
                            hatchBrush.Dispose();
                            hatchBrush = null;
                        }
                    }
                }
                return;
            }

            #endregion Solid Draw
            // RobA TFS11959 3/23/06

            #region Gradient draw
            // MD 8/7/07 - BR25568
            // Extracted to method to check if we should draw a gradient in a different mode
            GetImageBackgroundRect(control, appearanceData.BackGradientAlignment, ref rect);

            // MD 8/7/07 - BR25568
            // Extracted to method to resolve gradient colors to an indexed palette
            ResolveGradientColors(graphics, drawCache, ref color1, ref color2);

            // Draw the gradient

            // Retult of GetGradientBrushes
            Brush br1 = null;
            Brush br2 = null;
            Rectangle rect2 = Rectangle.Empty;

            // Path to describe the shape of the cap
            GraphicsPath gp = null;

            // rect1 is a copy taken before any inflation, so the bump styles work from the
            // un-inflated rectangle.
            Rectangle rect1 = rect;

            // RobA TFS11959 3/23/06
            bool drawVistaGlassOverlay = false;

            // The loop runs at most twice: the first pass paints the base gradient, and for the
            // four "With Glass" styles a second pass paints a translucent white glass cap over it
            // using the matching Glass style.
            do // until !drawVistaGlassOverlay
            {
                try
                {
                    // MD 8/7/07 - BR25568
                    // Extracted to method to get the correct gradient brush
                    bool shouldDraw = GetGradientBrushes(ref rect, ref color1, ref color2, gradientStyle, ref br1, ref br2, ref rect1, ref rect2, ref gp, ref drawVistaGlassOverlay);

                    // An unknown or unsupported style paints nothing. The finally block still
                    // restores smoothing and disposes anything already created.
                    if (!shouldDraw)
                        return;

                    LinearGradientBrush linGradBrush = br1 as LinearGradientBrush;

                    // A blend supplied by the caller replaces the brush's own blend, including the
                    // glass blend set by GetGradientBrushes.
                    if (linGradBrush != null && blend != null)
                        linGradBrush.Blend = blend;

                    // MRS 1/24/2006 - BR09919
                    if (antiAlias)
                        graphics.SmoothingMode = SmoothingMode.HighQuality;

                    // Fill in the region we've described
                    graphics.FillPath(br1, path);

                    // br2 is the gloss cap brush. It is filled over the whole path, but its
                    // colours only fall within the cap rectangle and clamp beyond it.
                    if (br2 != null)
                        graphics.FillPath(br2, path);
                }
                finally
                {
                    // JJD 12/13/06
                    // Always dispose the brushes we've created
                    if (br1 != null)
                        br1.Dispose();
                    if (br2 != null)
                        br2.Dispose();
                    if (gp != null)
                        gp.Dispose();
                    if (antiAlias)
                        graphics.SmoothingMode = oldSmoothingMode;
                }

                // RobA TFS11959 3/23/07 do this in a loop to do the glass overlay
                // with a glass backcolor
                if (drawVistaGlassOverlay)
                {
                    // MD 8/7/07 - BR25568
                    // Extracted into new method to calculate new draw parameters
                    bool loopAgain = PrepareForVistaGlassOverlay(ref color1, ref color2, ref gradientStyle, ref drawVistaGlassOverlay);

                    if (loopAgain)
                        continue;
                }

                break;

            } while (true);
            #endregion Gradient draw

        } 
        #endregion // DrawBackColor
        
        #region DrawImageBackground
        internal static void DrawImageBackground(Graphics g,
            ref AppearanceData appearanceData,
            AlphaBlendMode alphaMode,
            GraphicsPath path,
            Control control,
            Rectangle relativeRect,
            ImageAttributes imgAttributes,
            ColorRenderMode colorRenderMode,
            bool isEnabled,
            bool antiAlias)
        {
            if (g == null)
                throw new ArgumentNullException("g", SR.GetString("LE_ArgumentNullException_178"));

            // Get the Image information from the appData that we were passed in
            Image image = appearanceData.GetImageBackground(isEnabled);

            // Without an image there is nothing to paint, and the clip region has not been changed
            // yet.
            if (image == null)
                return;

            Size imageSize = image.Size;

            // if we are monochrome, leave without rendering the image
            if (colorRenderMode == ColorRenderMode.Monochrome)
                return;

            // get our relative and absolute bounds
            Rectangle relRect = relativeRect;
            // absRect is the image rectangle relative to the chosen origin, which may lie outside
            // the element. relRect is the element's own area and is used for clipping.
            Rectangle absRect = GetImageBackgroundRect(control, relativeRect, appearanceData.ImageBackgroundOrigin);

            // Save the current clipping region
            Region origClippingRegion = g.Clip;

            // Restrict the drawing to the necessary rectangle
            g.IntersectClip(relRect);

            // If the background style is default get the default background style from the appearance data objec
            // SMG 07/21/02. If we have stretch margins and default background style is set, use ImageBackgroundStyle.Stretched.
            // We need ImageBackgroundStyle.Tiled when we have zerostretchmargins cause the ImageAttributes do not get
            // applied with ImageBackgroundStyle.Stretched. We need to use ImageBackgroundStyle.Tiled cause
            // the ImageAttribute for that is set to WrapModeDest :) and not WrapModeDestCopy. Unless we get zero stretch
            // margins I would recommend not using a background style of default for the appearacen.
            bool zoneImage = false;

            // zoneImage is set only for the explicit Tiled style. A Default style that becomes
            // Tiled below still passes false to DrawImage.
            if (appearanceData.ImageBackgroundStyle == ImageBackgroundStyle.Tiled)
                zoneImage = true;
            else if (appearanceData.ImageBackgroundStyle == ImageBackgroundStyle.Centered)
            {
                // MRS 12/7/04 - BR01519
                // If we're centering, we want to center it in the relative rect, not the absolute rect.
                //
                Rectangle centeredBounds = new Rectangle(relativeRect.Left, relativeRect.Top, imageSize.Width, imageSize.Height);
                AdjustHAlign(HAlign.Center, ref centeredBounds, absRect);
                AdjustVAlign(VAlign.Middle, ref centeredBounds, absRect);
                absRect = centeredBounds;
            }

            // get our alphalevel
            short alphaLevel = GetAlphaLevel(alphaMode, appearanceData.ImageBackgroundAlpha, appearanceData.AlphaLevel);

            // get the source rect
            Rectangle sourceRect = new Rectangle(Point.Empty, imageSize);

            ImageBackgroundStyle imageBackgroundStyle = appearanceData.ImageBackgroundStyle;

            // SMG 07/21/02
            if (imageBackgroundStyle == ImageBackgroundStyle.Default)
                imageBackgroundStyle = appearanceData.ImageBackgroundStretchMargins.IsEmpty
                    ? ImageBackgroundStyle.Tiled
                    : ImageBackgroundStyle.Stretched;

            // MRS 1/24/2006 - BR09919
            // Use a HighQuality setting so we get nice, smooth text output.
            SmoothingMode oldSmoothingMode = g.SmoothingMode;

            if (antiAlias)
                g.SmoothingMode = SmoothingMode.HighQuality;

            try
            {
                // draw our image based on that style
                switch (imageBackgroundStyle)
                {
                    case ImageBackgroundStyle.Tiled:
                        // MRS 12/6/04 - BR01519
                        // If we're tiling, only use the relative rect. Otherwise
                        // it shifts the image down and to the right.
                        //
                        using (TextureBrush brush = new TextureBrush(image))
                        {
                            g.FillPath(brush, path);
                        }

                        break;

                    case ImageBackgroundStyle.Centered:
                        // MRS 12/7/04 - BR01519
                        using (Bitmap tempBitmap = new Bitmap(image, relativeRect.Size.Width, relativeRect.Size.Height))
                        {
                            using (Graphics tempBitmapGraphics = Graphics.FromImage(tempBitmap))
                            {
                                // MRS 6/25/2004 - Fixed Bug
                                // We have to clear the graphics with transparency before we draw into it.
                                // This will fix the problem where the image would be drawn smushed or overlapped

                                tempBitmapGraphics.Clear(Color.Transparent);

                                // Draw the centered image onto the transparent background (don't center in the absolute rect!)
                                Rectangle centeredBounds = new Rectangle(relativeRect.Left, relativeRect.Top, imageSize.Width, imageSize.Height);
                                AdjustHAlign(HAlign.Center, ref centeredBounds, absRect);
                                AdjustVAlign(VAlign.Middle, ref centeredBounds, absRect);
                                DrawImage(tempBitmapGraphics, image,
                                    centeredBounds, sourceRect, alphaLevel, imgAttributes, zoneImage,
                                    colorRenderMode, appearanceData.ImageBackgroundStretchMargins);

                                // Draw the bitmap as a texture, wrapping it
                                Rectangle rect = new Rectangle(Point.Empty, relativeRect.Size);
                                using (TextureBrush brush = new TextureBrush(tempBitmap, rect, imgAttributes))
                                {
                                    // TileFlipXY makes any area the path covers beyond the bitmap
                                    // repeat as mirrored copies.
                                    brush.WrapMode = WrapMode.TileFlipXY;
                                    g.FillPath(brush, path);
                                }
                            }
                        }


                        break;

                    case ImageBackgroundStyle.Stretched:
                        // MRS 12/6/04 - BR01519

                        // create a bitmap background the size of the image
                        using (Bitmap tempBitmap = new Bitmap(image, absRect.Size.Width, absRect.Size.Height))
                        {
                            using (Graphics tempBitmapGraphics = Graphics.FromImage(tempBitmap))
                            {
                                Rectangle destRect = new Rectangle(Point.Empty, absRect.Size);

                                // draw our image to the temp image in sections to take advantage of border sizes
                                DrawImage(tempBitmapGraphics, image, destRect, sourceRect, alphaLevel, imgAttributes, zoneImage,
                                    colorRenderMode, appearanceData.ImageBackgroundStretchMargins);

                                // draw the temp image as the background.
                                using (TextureBrush brush = new TextureBrush(tempBitmap, destRect, imgAttributes))
                                {
                                    brush.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipXY;
                                    g.FillPath(brush, path);
                                }
                            }
                        }

                        break;
                }
            }
            finally
            {
                // MRS 1/24/2006 - BR09919
                if (antiAlias)
                    g.SmoothingMode = oldSmoothingMode;
            }


            if (origClippingRegion != null)
            {
                // restore the clipping region
                g.Clip = origClippingRegion;

                origClippingRegion.Dispose();
            }
        }
        #endregion // DrawImageBackground

        #region DrawBorders

        internal static void DrawBorders(Graphics gr, UIElementBorderStyle style, Color borderColor, GraphicsPath path, IDrawCache drawCache, bool antiAlias)
        {
            // Default and None paint no border. All other styles need a non-null drawCache,
            // because the pens come from it.
            if (style == UIElementBorderStyle.None || 
                style == UIElementBorderStyle.Default)
            {
                return;
            }

            style = AdjustBorderStyle(style, true);

            Pen pen = null;

            UIElementBorderStyle borderStyleToUse = style;

            // Raised, inset, etched, two-colour and rounded styles need more than one stroke,
            // which a single path cannot give. They are drawn as a solid line. Only the thick,
            // dashed and dotted styles keep their own pen.
            switch (style)
            {
                // If our border style is a fancy one, we cannot do it
                // with our drawing sheme, so we fall back to a solid border
                case UIElementBorderStyle.TwoColor:
                case UIElementBorderStyle.Raised:
                case UIElementBorderStyle.Inset:
                case UIElementBorderStyle.Etched:
                case UIElementBorderStyle.Solid:

                // SSP 6/11/03 - New Border Styles
                case UIElementBorderStyle.RaisedSoft:
                case UIElementBorderStyle.InsetSoft:

                // JAS 5/16/2005 BR04066
                case UIElementBorderStyle.Rounded1:
                case UIElementBorderStyle.Rounded1Etched:
                case UIElementBorderStyle.Rounded3:
                case UIElementBorderStyle.Rounded4:
                case UIElementBorderStyle.WindowsVista:
                    borderStyleToUse = UIElementBorderStyle.Solid;
                    break;

                case UIElementBorderStyle.Rounded4Thick:
                case UIElementBorderStyle.Dashed:
                case UIElementBorderStyle.Dotted:
                    borderStyleToUse = style;
                    break;

                default:
                    borderStyleToUse = UIElementBorderStyle.Solid;
                    break;
            }

            // JJD 03/25/03 - Cache pens that may be used multiple times
            switch (borderStyleToUse)
            {
                case UIElementBorderStyle.Rounded4Thick:
                    pen = drawCache.GetPen(DrawCache.PenType.Thick, borderColor);
                    break;

                // SSP 2/6/03 - AsExtent Optimizations - Cached the pen
                case UIElementBorderStyle.Dashed:
                    pen = drawCache.GetPen(DrawCache.PenType.Dashed, borderColor);
                    break;

                case UIElementBorderStyle.Dotted:
                    pen = drawCache.GetPen(DrawCache.PenType.Dotted, borderColor);
                    break;

                default:
                    pen = drawCache.GetPen(DrawCache.PenType.Solid, borderColor);
                    break;
            }

            // MRS 1/24/2006 - BR09919
            SmoothingMode oldSmoothingMode = gr.SmoothingMode;

            if (antiAlias)
                gr.SmoothingMode = SmoothingMode.HighQuality;

            try
            {
                gr.DrawPath(pen, path);
            }
            finally
            {
                if (antiAlias)
                    gr.SmoothingMode = oldSmoothingMode;
            }
        }

        #endregion // DrawBorders
        #region ReplaceColor
        /// <summary>
        /// This function changes an old color (oldColor) to a new color (newColor) in the Bitmap (image).
        /// </summary>
        /// <param name="image"></param>
        /// <param name="oldColor"></param>
        /// <param name="newColor"></param>
        public static void ReplaceColor(ref Bitmap image, Color oldColor, Color newColor)
        {
            // Obtain the basic colors in numeral format. Those will be used for color comparison and color replacement
            int iColorIn = oldColor.ToArgb();
            int iColorOut = newColor.ToArgb();

            // Copy the Bitmap to an array. This will make the work much faster than via GetPixels and SetPixels
            // because it will be done via pointers.
            int[,] intImageArray = UltraImageEditor.UltraImageEditor.ConvertBitmapToIntMatrix(image);

            int height = image.Height; // Bitmap image that we are dealing with
            int width = image.Width; // Bitmap image that we are dealing with

            // Go through the all the array.
            for (int iX = 0; iX < width; iX++)
            {
                for (int iY = 0; iY < height; iY++)
                {
                    // If the pixel color is the color that needs to be replaced, we replace it with the new color.
                    if (iColorIn == intImageArray[iX, iY])
                    {
                        intImageArray[iX, iY] = iColorOut;
                    }
                }
            }

            // Convert the array back to a bitmap object.
            image = UltraImageEditor.UltraImageEditor.ConvertIntMatrixToBitmap(intImageArray);
        }
        #endregion //ReplaceColor
    }
}
