/*
 * Paints element backgrounds and borders with GDI+. Every DrawBackColor overload ends in the one
 * that takes an IDrawCache. That one resolves the appearance colors, then fills a solid color, a
 * hatch or a gradient, and each fill is cut down to the invalid rectangle. For gradients,
 * GetImageBackgroundRect first moves the rectangle onto the form, container or client area, and
 * GetGradientBrushes builds the brushes. DrawBorders turns a border style into pens taken from the
 * draw cache, or passes special styles to their own painters, and DrawBordersHelper draws an
 * optional inner ring before the outer one.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Utility class containing helper methods used by controls to generate appearance
	/// </summary>
	public partial class DrawUtility
	{
		#region Member Variables

		/// <summary>
		/// Scale factor for the Elliptical gradient: an ellipse whose axes are the rectangle's
		/// sides times this value passes through the rectangle's corners.
		/// </summary>
		const float squareRootOfTwoF = 1.4142137F;
		
		/// <summary>
		/// The maximum number of characters to draw at a time using GDI+.
		/// </summary>
		internal const int MAX_GDIPLUS_TEXT_LENGTH = 32000;

		/// <summary>
		/// ThreadStatic, so each thread sees its own copy starting at null; no locking is needed to
		/// read or write it.
		/// </summary>
		[ThreadStatic]
		private static Form s_referenceForm;

		/// <summary>
		/// ThreadStatic counter paired with the per-thread reference form; each thread starts it at
		/// zero.
		/// </summary>
		[ThreadStatic]
		private static int referenceFormCounter;

		/// <summary>
		/// A Graphics kept per thread; being ThreadStatic, it is never shared between threads,
		/// which matters because a Graphics must not be used from several threads at once.
		/// </summary>
		[ThreadStatic]
		private static Graphics ts_cachedGraphics;

		/// <summary>
		/// Per-thread reference count for the cached Graphics above, starting at zero on each
		/// thread.
		/// </summary>
		[ThreadStatic]
		private static int ts_cachedGraphicsRefCount;

		/// <summary>
		/// Shared lock object. It is static but not ThreadStatic, so all threads contend on this
		/// single instance.
		/// </summary>
		private static object ImageDisabledMonitorLock = new object();		

		private static bool useGDIPlusTextRendering;

		private static System.Drawing.SizeF screenDpi;

		/// <summary>
		/// Process-wide color blends shared by all threads, one each for the normal, highlighted
		/// and pressed button states.
		/// </summary>
		static ColorBlend windowsVistaButtonBlendNormal;
		static ColorBlend windowsVistaButtonBlendHighlight;
		static ColorBlend windowsVistaButtonBlendPressed;

		/// <summary>
		/// Process-wide switch, not per thread, so changing it affects drawing on every thread.
		/// </summary>
		private static bool disableInvalidRectRenderingOptimizations;

		private static Image imageForGraphicsFallback;

		/// <summary>
		/// Process-wide scaling factors. A float field starts at zero until something assigns it,
		/// so code dividing by these must not run before they are set.
		/// </summary>
		private static float scalingFactor;

		private static float dpiAwareScalingFactor;

		/// <summary>
		/// Per-thread weak reference, so holding it does not by itself keep the referenced object
		/// alive.
		/// </summary>
		[ThreadStatic]
		private static WeakReference s_referenceFormWeakRef;

		private const double squareRootOfTwo = 1.4142136;

		/// <summary>
		/// Upper bound for layout width or height, in the same units as the rectangles it limits.
		/// </summary>
		private const float MaxLayoutDimension = 100000f;

		#endregion //Member Variables
  
		#region Statics

        #region DrawBackColor

		#region DrawBackColor(control, graphics, ref AppearanceData, rect, invalidRect, enabled)

		/// <summary>
		/// Simplest overload. It passes a null draw cache, so the solid or hatch brush is created
		/// and then disposed within this single call. It also passes AlphaBlendMode.Disabled and no
		/// custom blend.
		/// </summary>
		internal static void DrawBackColor( System.Windows.Forms.Control control, Graphics graphics, 
			ref AppearanceData appearanceData, RectangleF rect,
			RectangleF invalidRect, bool enabled )
		{
			DrawBackColor(control, graphics, ref appearanceData, rect, invalidRect, enabled, null, AlphaBlendMode.Disabled, null, false);
		}

		#endregion // DrawBackColor(control, graphics, ref AppearanceData, rect, invalidRect, enabled)

		#region DrawBackColor(control, graphics, ref AppearanceData, rect, invalidRect, enabled, alphaBlendMode)

		/// <summary>
		/// Same as the simplest overload but with the caller's alpha mode and an optional mirrored
		/// gradient. The null cache still means every brush is owned and disposed here.
		/// </summary>
		internal static void DrawBackColor(System.Windows.Forms.Control control, Graphics graphics,
		   ref AppearanceData appearanceData, RectangleF rect, 
		   RectangleF invalidRect, bool enabled, AlphaBlendMode alphaBlendMode,
			bool mirrorBackground = false)
		{
			DrawBackColor(control, graphics, ref appearanceData, rect, invalidRect, enabled, null, alphaBlendMode, null, mirrorBackground);
		}

		#endregion // DrawBackColor(control, graphics, ref AppearanceData, rect, invalidRect, enabled, alphaBlendMode)

		#region DrawBackColor(control, graphics, ref AppearanceData, rect, invalidRect, enabled, alphaBlendMode, colorRenderMode)

		/// <summary>
		/// This overload has no mirrorBackground parameter, so the inner call runs with the default
		/// of false.
		/// </summary>
		internal static void DrawBackColor(System.Windows.Forms.Control control, Graphics graphics, 
			ref AppearanceData appearanceData, RectangleF rect, 
			RectangleF invalidRect, bool enabled, AlphaBlendMode alphaBlendMode,
			ColorRenderMode colorRenderMode )
		{
			// The temporary cache lives only for this call. The using block disposes it, and the
			// brushes it handed out with it, after the background has been drawn.
			using (TempDrawCache drawCache = new TempDrawCache(graphics, colorRenderMode))
            {
                DrawBackColor( control, graphics, ref appearanceData, rect, 
                    invalidRect, enabled, drawCache, alphaBlendMode, null );
            }
		}

		#endregion // DrawBackColor(control, graphics, ref AppearanceData, rect, invalidRect, enabled, alphaBlendMode, colorRenderMode)

		#region DrawBackColor(control, graphics, ref AppearanceData, rect, invalidRect, enabled, alphaBlendMode, colorRenderMode, blend)

		/// <summary>
		/// Like the colorRenderMode overload, but the blend is applied to the first brush of linear
		/// gradient styles. Path gradients and glass bands ignore it.
		/// </summary>
		internal static void DrawBackColor(System.Windows.Forms.Control control, Graphics graphics, 
			ref AppearanceData appearanceData, RectangleF rect, 
			RectangleF invalidRect, bool enabled, AlphaBlendMode alphaBlendMode,
			ColorRenderMode colorRenderMode, Blend blend )
		{
			using (TempDrawCache drawCache = new TempDrawCache(graphics, colorRenderMode))
				DrawBackColor( control, graphics, ref appearanceData, rect, 
					invalidRect, enabled, drawCache, alphaBlendMode, blend );
		}

		#endregion // DrawBackColor(control, graphics, ref AppearanceData, rect, invalidRect, enabled, alphaBlendMode, colorRenderMode, blend)

		#region DrawBackColor(control, graphics, ref AppearanceData, rect, invalidRect, enabled, alphaBlendMode, blend)

		/// <summary>
		/// Core background painter. The choice of fill follows a set order: a gradient when the
		/// style and colors allow one, otherwise a hatch, otherwise a solid fill. A null drawCache
		/// is allowed, and then this method disposes the solid and hatch brushes itself.
		/// </summary>
		internal static void DrawBackColor(System.Windows.Forms.Control control, Graphics graphics, 
			ref AppearanceData appearanceData, RectangleF rect,
			RectangleF invalidRect, bool enabled,
			IDrawCache drawCache, AlphaBlendMode alphaBlendMode,
			Blend blend,
			bool mirrorBackground = false)
		{
			// Graphics is the only argument checked. Control may be null, in which case the
			// rendering origin and gradient rectangle are left unchanged by the helpers below.
			if (graphics == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_9"));

            Color color1, color2;
			GradientStyle gradientStyle;
			bool hasImageBackground;
			// Picks both colors, the gradient style and the image flag from the appearance, the
			// enabled state and the alpha mode. Every branch below works only from these results.
			DrawUtility.GetColorsForDrawBackColor(appearanceData, enabled, alphaBlendMode, out color1, out color2, out gradientStyle, out hasImageBackground);

			bool gradientDrawing = DrawUtility.IsGradientDrawing(gradientStyle, color1, color2, hasImageBackground);
			if (!gradientDrawing)
			{
				// The hatch test is reached only when no gradient applies, so a gradient style
				// always wins over a hatch style.
				BackHatchStyle hatchStyle = appearanceData.BackHatchStyle;
				bool hatchDrawing = DrawUtility.IsHatchDrawing(hatchStyle, color1, color2, hasImageBackground);
				if (!hatchDrawing)
				{
					// Solid backColor
					Brush brush = DrawUtility.GetSolidBrush( graphics, drawCache, color1);
					// A null brush simply skips the fill. The method still returns, so a
					// transparent solid background draws nothing.
					if (brush != null)
					{
						// need to optimize the invalid rect so we only draw what we need to
						RectangleF r = RectangleF.Intersect(rect, invalidRect);
						// FilledRectangles don't draw all the pixels - Only draw to the pixel boundaries for Printing
						DrawCache cache = drawCache as DrawCache;
						if (cache != null && cache.IsPrint)
						{
							// When printing, the fill is moved up and left by half a pixel so it
							// covers whole device pixels. For example, r=(10,10,50,20) is filled
							// at (9.5,9.5,50,20).
							RectangleF adjustedRect = new RectangleF(r.X - .5f, r.Y - .5f, r.Width, r.Height);
							graphics.FillRectangle(brush, adjustedRect);
						}
						else
							graphics.FillRectangle( brush, r );

						// A brush from a cache belongs to that cache; only a brush created for
						// this call, which is the case when there is no cache, is disposed here.
						if (drawCache == null)
						{
							// always dispose non-cached resource
							brush.Dispose();
							brush = null;
						}
					}
					return;
				}

				// Dithered backcolors
				HatchBrush hatchBrush = DrawUtility.GetHatchBrush(graphics, ref appearanceData, drawCache, color1, color2);
				if (hatchBrush != null)
				{
					// Hatch patterns are tiled from the rendering origin. Moving the origin
					// according to the control and the gradient alignment keeps the pattern lined
					// up with the element instead of the device origin.
					Point origin = graphics.RenderingOrigin;
					Point newRenderingOrigin = DrawUtility.GetRenderingOrigin(control, appearanceData.BackGradientAlignment, Rectangle.Round(rect), origin);
					graphics.RenderingOrigin = newRenderingOrigin;

					try
					{
						// The hatch fills only the intersection of the invalid rect with the
						// element rect.
						graphics.FillRectangle(hatchBrush, RectangleF.Intersect(rect, invalidRect));
					}
					finally
					{

						// The original origin is restored even if the fill throws, so later
						// drawing on this Graphics is not shifted.
						graphics.RenderingOrigin = origin;
					}

					// Same rule as the solid fill: only a hatch brush created for this call is
					// disposed.
					if (drawCache == null)
						hatchBrush.Dispose();
				}
				return;
			}
			
			// Mirroring changes the gradient style and swaps the colors in place before the
			// rectangle and brushes are computed.
			if (mirrorBackground)
				DrawUtility.MirrorGradient(ref gradientStyle, ref color1, ref color2);

			// If an image background is mapped to the client rect, the background will scroll with the client area. To avoid
			// this, remap the rect taking that option into consideration.
			DrawUtility.GetImageBackgroundRect(control, appearanceData.BackGradientAlignment, ref rect);
			// Done once before the loop. An overlay pass works on the colors already resolved, as
			// changed by PrepareForVistaGlassOverlay.
			DrawUtility.ResolveGradientColors(graphics, drawCache, ref color1, ref color2);

			Brush brush1 = null, brush2 = null;
			RectangleF rect1 = rect;
			RectangleF rect2 = RectangleF.Empty;
			GraphicsPath graphicsPath = null;
			bool drawVistaGlassOverlay = false;
			bool mustRepeat;

			// The first pass paints the base gradient. Only the *WithGlass* styles set
			// drawVistaGlassOverlay. For them, PrepareForVistaGlassOverlay rewrites the colors and
			// style and returns whether another pass is needed.
			do
			{
				try
				{
					// A style that GetGradientBrushes does not handle returns false, and the
					// method returns without painting anything.
					if (DrawUtility.GetGradientBrushes(ref rect, ref color1, ref color2, gradientStyle,
						ref brush1, ref brush2, ref rect1, ref rect2, ref graphicsPath, ref drawVistaGlassOverlay) == false)
					{
						return;
					}
					
					// Set blend only if this is a LinearGradientBrush, and we have 
					// a valid Blend object.
					LinearGradientBrush linearGradientBrush = brush1 as LinearGradientBrush;
					// Blend is set only on a LinearGradientBrush. A PathGradientBrush from the
					// Circular, Rectangular or Elliptical styles does not get the caller's blend.
					if (linearGradientBrush != null && blend != null)
						linearGradientBrush.Blend = blend;

					// rect1 is the base area. Cutting it to the invalid rect keeps the fill small,
					// while the brush keeps the geometry of the full rect so the gradient looks
					// the same however the repaint is split.
					rect1.Intersect(invalidRect);

					if (! rect1.IsEmpty)
						graphics.FillRectangle(brush1, rect1);

					// brush2 is the translucent gloss band, and only the glass styles create it.
					if (brush2 != null)
					{
						rect2.Intersect(invalidRect);
						if (! rect2.IsEmpty)
							graphics.FillRectangle(brush2, rect2);
					}
				}
				finally
				{
					// Gradient brushes and paths are always created fresh by GetGradientBrushes
					// and never come from the cache. They are disposed in finally so an exception
					// while filling does not leak them.
					if (brush1 != null)
						brush1.Dispose();

					if (brush2 != null)
						brush2.Dispose();

					if (graphicsPath != null)
						graphicsPath.Dispose();
				}

				// Every style except the *WithGlass* ones finishes after a single pass here.
				if (!drawVistaGlassOverlay)
					return;

				mustRepeat = DrawUtility.PrepareForVistaGlassOverlay(ref color1, ref color2, ref gradientStyle, ref drawVistaGlassOverlay);
			}
			while (mustRepeat);
			return;
		}

		#endregion // DrawBackColor(control, graphics, ref AppearanceData, rect, invalidRect, enabled, alphaBlendMode, blend)

		#region GetImageBackgroundRect

		/// <summary>
		/// A null control leaves rect untouched. Otherwise the gradient alignment is mapped to an
		/// origin, with Relative as the fallback, and rect is replaced by the area for that origin.
		/// </summary>
		private static void GetImageBackgroundRect(System.Windows.Forms.Control control, GradientAlignment gradientAlignment, ref RectangleF rect)
		{
			if (control != null)
			{
				ImageBackgroundOrigin origin = GetOrigin(gradientAlignment, ImageBackgroundOrigin.Relative);
				rect = DrawUtility.GetImageBackgroundRect(control, rect, origin);
			}
		}

		/// <summary>
		/// Returns the gradient area in the control's client coordinates, so a background mapped to
		/// a larger area stays fixed while the control's contents scroll.
		/// </summary>
		private static RectangleF GetImageBackgroundRect(System.Windows.Forms.Control control, RectangleF relativeRect, ImageBackgroundOrigin origin)
		{
			if (control == null)
				return relativeRect;

			try
			{
				switch (origin)
				{
					// Form origin: the form's client area is taken to screen coordinates and back
					// into this control's coordinates. For example, a control at (10,20) in the
					// form gets a rect starting at (-10,-20) with the form's client size.
					case ImageBackgroundOrigin.Form:
						{
							// Assert the UI permission so that the form can be found when running
							// with restricted permissions.
							CodeAccessPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
							// The UI permission is asserted only where assertion is possible, and
							// it is reverted right after FindForm so the elevated rights cover
							// just that one call.
							if ( Utilities.CanAssert )
								uiPermission.Assert();

							Form form = control.FindForm();

							CodeAccessPermission.RevertAssert();

                            // The rect must always be in the control's coordinates to prevent scrolling, so use
                            // RectangleToScreen and RectangleToClient to ensure each control is scaled
                            // properly in case they are not the same resolution.
							if (form == null)
							{
								// With no form to anchor to, the control's parent is used instead.
								relativeRect = DrawUtility.GetImageBackgroundRect(control, relativeRect, ImageBackgroundOrigin.Container);
								break;
							}

							Rectangle screenFormRect = form.RectangleToScreen(form.ClientRectangle);
							relativeRect = control.RectangleToClient(screenFormRect);
							break;
						}

					case ImageBackgroundOrigin.Container:
						{
							// Same as with the form, use RectangleToScreen and RectangleToClient to ensure the control rects
							// are always scaled properly.
							Control parent;

							// Container origin works the same way as Form, but uses the parent's
							// client rect. Going through screen coordinates keeps the result
							// correct even if the two controls scale differently.
							parent = Utilities.GetParent(control);

							Rectangle screenParentRect = parent.RectangleToScreen(parent.ClientRectangle);
							relativeRect = control.RectangleToClient(screenParentRect);
							break;
						}

					// Relative keeps the element rect, so the gradient follows each element.
					case ImageBackgroundOrigin.Relative:
						return relativeRect;

					// Client and any unknown origin return the control's whole client rectangle.
					case ImageBackgroundOrigin.Client:
					default:
						return control.ClientRectangle;
				}
			}
			catch
			{
				// Any failure while finding or converting rectangles falls back to the client
				// rectangle, so painting goes on instead of throwing.
				relativeRect = DrawUtility.GetImageBackgroundRect(control, relativeRect, ImageBackgroundOrigin.Client);
			}
			return relativeRect;
		}

		#endregion GetImageBackgroundRect

		#region GetGradientBrushes

		/// <summary>
		/// Builds the brushes and fill areas for a gradient style. br1 fills rect1, and for glass
		/// styles br2 fills rect2. Returns false for styles it does not draw, and may set
		/// drawVistaGlassOverlay. rect is changed only for a moment and comes back to the value it
		/// had on entry.
		/// </summary>
		private static bool GetGradientBrushes(ref RectangleF rect, ref Color color1, ref Color color2,
			GradientStyle gradientStyle, ref Brush br1, ref Brush br2, ref RectangleF rect1, ref RectangleF rect2,
			ref GraphicsPath gp, ref bool drawVistaGlassOverlay)
		{
			switch (gradientStyle)
			{
				case GradientStyle.BackwardDiagonal:
					// GDI+ linear brushes tile past their bounds. Building the brush one pixel
					// larger on every side keeps the wrapped color off the edge pixels, and the
					// deflate then restores rect for the caller.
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
					// The bump brush is built on rect1, which is a copy of the rect made before
					// the inflate. SetBlendTriangularShape(0.5, 1) puts color2 at full strength in
					// the middle and color1 at both ends.
					br1 = new LinearGradientBrush(rect1, color1, color2, 90.0F, true);
					((LinearGradientBrush)br1).SetBlendTriangularShape(0.5F, 1.0F);
					rect.Inflate(-1, -1);
					break;
				case GradientStyle.HorizontalBump:
					rect.Inflate(1, 1);
					// Same triangular blend as VerticalBump, at angle 0, so the peak runs across
					// the width instead of the height.
					br1 = new LinearGradientBrush(rect1, color1, color2, 0F, true);
					((LinearGradientBrush)br1).SetBlendTriangularShape(0.5F, 1.0F);
					rect.Inflate(-1, -1);
					break;
				case GradientStyle.Circular:
				case GradientStyle.Rectangular:
				case GradientStyle.Elliptical:
					{
						// The path is stored in the ref parameter so DrawBackColor can dispose it
						// after filling.
						gp = new GraphicsPath();

						switch ( gradientStyle )
						{
							case GradientStyle.Circular:
							{
								// A circle whose diameter is the diagonal plus 2 covers every
								// corner of the rect. For example, 30x40 gives a diagonal of 50
								// and a diameter of 52, so the rect is inflated by 11 horizontally
								// and 6 vertically into a 52x52 square with the same center.
								float outerEllipseDiameter = (float)Math.Sqrt(rect.Width * rect.Width +
									rect.Height * rect.Height);

								float expansionOfOuterEllipseDiameter = outerEllipseDiameter + 2;
								RectangleF outerEllipseRect = rect;
								outerEllipseRect.Inflate((expansionOfOuterEllipseDiameter - rect.Width) / 2, 
									(expansionOfOuterEllipseDiameter - rect.Height) / 2);

								gp.AddEllipse(outerEllipseRect);
								
								break;
							}
							case GradientStyle.Rectangular:
							{
								gp.AddRectangle(rect);
								break;
							}
							case GradientStyle.Elliptical:
							{
								RectangleF elipticalRect = rect;
								
								// Scaling both axes by the square root of two makes the ellipse
								// pass through the corners, and the +2 adds a margin. A 100x40
								// rect becomes about 143.4x58.6, inflated by about 21.7 and 9.3.
								float heightOfElipticalRect = rect.Height * DrawUtility.squareRootOfTwoF + 2;
								float widthOfElipticalRect = rect.Width * DrawUtility.squareRootOfTwoF + 2;

								elipticalRect.Inflate(    (widthOfElipticalRect - rect.Width) / 2,
																					(heightOfElipticalRect - rect.Height) / 2);

								gp.AddEllipse(elipticalRect);
								break;
							}
						}

						// Color1 sits at the rect's center and fades out to color2 at the path's
						// edge, so the corners of Circular and Elliptical fills come close to
						// color2.
						PathGradientBrush bg = new PathGradientBrush(gp);
						br1 = bg;
						bg.CenterColor = color1;
						bg.SurroundColors = new Color[] { color2 };
						bg.CenterPoint = new PointF(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);

						break;
					}

				// GlassXX and GlassXXBright are very similar except the bright versions are much cooler.
				// We kept the GlassXX ones around for backward compatibility.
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
					// rect2 keeps the rect from before the inflate, because it will become the
					// gloss band. Only the base brush uses the rect widened by one pixel.
					rect2 = rect;

					rect.Inflate(1, 1);
					LinearGradientMode transitionMode;
					float percentage;

					bool startColorInFront = true;
					// The number in the style name sets the gloss band's share of the rect: 20 is
					// 0.2, 37 is 0.375 and 50 is 0.5. Top and Bottom bands run vertically; Left
					// and Right run horizontally.
					switch ( gradientStyle )
					{
						case GradientStyle.GlassTop20:
						case GradientStyle.GlassBottom20:
						case GradientStyle.GlassTop20Bright:
						case GradientStyle.GlassBottom20Bright:
							transitionMode = LinearGradientMode.Vertical;
							percentage = 0.2F;
							break;
		
						case GradientStyle.GlassTop37:
						case GradientStyle.GlassBottom37:
						case GradientStyle.GlassTop37Bright:
						case GradientStyle.GlassBottom37Bright:
							transitionMode = LinearGradientMode.Vertical;
							percentage = 0.375F;
							break;

						case GradientStyle.GlassTop50:
						case GradientStyle.GlassBottom50:
						case GradientStyle.GlassTop50Bright:
						case GradientStyle.GlassBottom50Bright:
							transitionMode = LinearGradientMode.Vertical;
							percentage = 0.5F;
							break;

						case GradientStyle.GlassLeft20:
						case GradientStyle.GlassRight20:
						case GradientStyle.GlassLeft20Bright:
						case GradientStyle.GlassRight20Bright:
							transitionMode = LinearGradientMode.Horizontal;
							percentage = 0.2F;
							break;

						case GradientStyle.GlassLeft37:
						case GradientStyle.GlassRight37:
						case GradientStyle.GlassLeft37Bright:
						case GradientStyle.GlassRight37Bright:
							transitionMode = LinearGradientMode.Horizontal;
							percentage = 0.375F;
							break;

						// Only GlassLeft50, GlassRight50 and their Bright forms reach default,
						// which gives a horizontal band at half size.
						default:
							transitionMode = LinearGradientMode.Horizontal;
							percentage = 0.5F;
							break;
					} // switch ( gradientStyle )

					// Bottom and Right styles put the band at the far end, so their brush is built
					// with the colors swapped.
					switch (gradientStyle)
					{
						// Original behavior (of GlassXXX style) is to put color1 at the right or the bottom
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
							startColorInFront = false;
							break;
						default:
							break;
					}

					// With the colors swapped for far-end bands, the same blend positions mirrored
					// around the rect give a band at the opposite edge.
					LinearGradientBrush lgb = startColorInFront ?
						new LinearGradientBrush(rect, color1, color2, transitionMode) :
						new LinearGradientBrush(rect, color2, color1, transitionMode);

					// Start-side styles: the first 'percentage' of the run stays pure color1 and
					// then blends to color2. Far-side styles with swapped colors: it blends from
					// color2 and reaches color1 at 1 - percentage, holding color1 to the end.
					Blend blend = new Blend(3);

					if (startColorInFront)
					{
						blend.Positions = new float[] { 0.0F, percentage, 1.0F };
						blend.Factors = new float[] { 0.0F, 0.0F, 1.0F };
					}
					else
					{
						blend.Positions = new float[] { 0.0F, 1.0F - percentage, 1.0F };
						blend.Factors = new float[] { 0.0F, 1.0F, 1.0F };
					}
					lgb.Blend = blend;

					br1 = lgb;

					if (transitionMode == LinearGradientMode.Vertical)
					{
						// Worked example for GlassBottom37 on a rect of height 80: the band height
						// is 30, and Y is moved to Bottom - 30 + 1. Top styles keep the band at
						// the rect's top edge.
						float height = rect2.Height * percentage;
						if (startColorInFront == false)
							rect2.Y = rect2.Bottom - height + 1;
						rect2.Height = height;
					}
					else
					{
						float width = rect2.Width * percentage;
						if (startColorInFront == false)
							rect2.X = rect2.Right - width + 1;
						rect2.Width = width;
					}

					// These values are alpha levels for white, 0 to 255, and the Bright styles use
					// stronger ones.
					int glossBrightness = 140;
					int matteBrightness = 20;
					switch (gradientStyle)
					{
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
							glossBrightness = 240;
							matteBrightness = 50;
							break;
					}

					// The alphas are swapped for far-end bands so the strongest white always sits
					// at the rect's outer edge where the band starts.
					Color glossWhite = Color.FromArgb(startColorInFront ? glossBrightness : matteBrightness, Color.White);
					Color matteWhite = Color.FromArgb(startColorInFront ? matteBrightness : glossBrightness, Color.White);

                    // The band brush is skipped for a zero-sized band, because a
                    // LinearGradientBrush cannot be built on an empty rectangle; br2 stays null
                    // and DrawBackColor skips it.
                    if (rect2.Width > 0 && rect2.Height > 0)
					{
						// Only far-end bands get the brush widened by one pixel; rect2 is shrunk
						// back afterwards so the fill area is unchanged.
						if (false == startColorInFront)
							rect2.Inflate(1, 1);
						br2 = new LinearGradientBrush(rect2, glossWhite, matteWhite, transitionMode);
						if (false == startColorInFront)
							rect2.Inflate(-1, -1);
					}

					rect.Inflate(-1, -1);
					break;
				}

				case GradientStyle.HorizontalWithGlassTop50:
				case GradientStyle.HorizontalWithGlassBottom50:
					// These styles paint a plain horizontal or vertical gradient first and raise
					// the flag that makes DrawBackColor loop again for the glass overlay.
					drawVistaGlassOverlay = true;
					goto case GradientStyle.Horizontal;

				case GradientStyle.VerticalWithGlassRight50:
				case GradientStyle.VerticalWithGlassLeft50:
					drawVistaGlassOverlay = true;
					goto case GradientStyle.Vertical;

				default:
					// Returning false makes DrawBackColor return without painting.
					return false;
			}

			return true;
        }

		#endregion GetGradientBrushes

		#endregion DrawBackColor

		#region DrawBorders

		/// <summary>
		/// Convenience overload that rounds all four corners.
		/// </summary>
		internal static void DrawBorders(Graphics gr, 
			UIElementBorderStyle style, Border3DSide sides, Color borderColor, Color borderColor2,
			Color borderColor3DBase, RectangleF rect, RectangleF invalidRect, bool flatMode,
			IDrawCache drawCache, bool isPrint)
		{
			DrawUtility.DrawBorders( gr, style, sides, Corners.All, borderColor, borderColor2,
				borderColor3DBase, rect, invalidRect, flatMode,	drawCache, isPrint);
		}
		
		/// <summary>
		/// Chooses pens for the border style and draws it. The drawCache owns the pens, so they are
		/// not disposed here, and it must not be null for the styles that fetch pens.
		/// </summary>
		internal static void DrawBorders(Graphics gr, 
			UIElementBorderStyle style, Border3DSide sides, Corners roundedCorners, Color borderColor, Color borderColor2,
			Color borderColor3DBase, RectangleF rect, RectangleF invalidRect, bool flatMode,
			IDrawCache drawCache, bool isPrint)
		{
			// If no sides are drawn or the border style is 'none', then this method serves no
			// purpose so exit out and save some cycles
			//
			if ( sides == 0 )
				return;

			// Both Default and None mean no border at all.
			if ( style == UIElementBorderStyle.None || style == UIElementBorderStyle.Default )
				return;

			// remap some unsupported styles to newer ones that can handle the same functionality
			style = DrawUtility.AdjustBorderStyle( style, flatMode || isPrint );

			// Use the draw cache pens so we don't unnecessarily create them.
			Pen outerLeftTopPen = null,
				outerRightBottomPen = null,
				innerLeftTopPen = null,
				innerRightBottomPen = null;

			// Each 3D style takes system Control pen types when the base color is exactly
			// SystemColors.Control, and otherwise pen types derived from the base color.
			switch( style )
			{
				case UIElementBorderStyle.Solid:
				case UIElementBorderStyle.Rounded1:
				case UIElementBorderStyle.Rounded4:
				case UIElementBorderStyle.Rounded3:
					// The single-line styles use the same pen for all four sides and set no inner
					// pens, so only one ring is drawn.
					outerLeftTopPen = outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.Solid, borderColor );
					break;
				case UIElementBorderStyle.Rounded4Thick:
					outerLeftTopPen = outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.Thick, borderColor );
					break;
				case UIElementBorderStyle.TwoColor:
					outerLeftTopPen = outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.Solid, borderColor );
					// TwoColor is the only flat style with an inner ring, drawn one pixel inside
					// in the second border color.
					innerLeftTopPen = innerRightBottomPen = drawCache.GetPen( DrawCache.PenType.Solid2, borderColor2 );
					break;
				case UIElementBorderStyle.Dashed:
					outerLeftTopPen = outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.Dashed, borderColor );
					break;
				case UIElementBorderStyle.Dotted:
					outerLeftTopPen = outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.Dotted, borderColor );
					break;
				// The soft styles draw only the outer ring: dark on the left and top for an inset
				// look, light there for a raised look.
				case UIElementBorderStyle.InsetSoft:
					if (borderColor3DBase == System.Drawing.SystemColors.Control) 
					{
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.ControlDark, borderColor3DBase );
						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.ControlLightLight, borderColor3DBase );
					}
					else
					{
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.Dark, borderColor3DBase );
						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.LightLight, borderColor3DBase );
					}					
					break;
				case UIElementBorderStyle.RaisedSoft:
					if (borderColor3DBase == System.Drawing.SystemColors.Control) 
					{
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.ControlLightLight, borderColor3DBase );
						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.ControlDark, borderColor3DBase );
					}
					else
					{
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.LightLight, borderColor3DBase );
						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.Dark, borderColor3DBase );
					}
					break;			
				// Inset uses a dark outer and a darker inner edge on the left and top, so the area
				// looks sunken by two pixels. Raised turns this around.
				case UIElementBorderStyle.Inset:
					if (borderColor3DBase == System.Drawing.SystemColors.Control) 
					{
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.ControlDark, borderColor3DBase );
						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.ControlLightLight, borderColor3DBase );
                        
						innerLeftTopPen = drawCache.GetPen( DrawCache.PenType.ControlDarkDark, borderColor3DBase );
						innerRightBottomPen = drawCache.GetPen( DrawCache.PenType.ControlLight, borderColor3DBase );
					}
					else
					{
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.Dark, borderColor3DBase );
						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.LightLight, borderColor3DBase );

						innerLeftTopPen = drawCache.GetPen( DrawCache.PenType.DarkDark, borderColor3DBase );
						innerRightBottomPen = drawCache.GetPen( DrawCache.PenType.Light, borderColor3DBase );
					}
					break;
				case UIElementBorderStyle.Raised:
					if (borderColor3DBase == System.Drawing.SystemColors.Control) 
					{
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.ControlLight, borderColor3DBase );
						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.ControlDarkDark, borderColor3DBase );

						innerLeftTopPen = drawCache.GetPen( DrawCache.PenType.ControlLightLight, borderColor3DBase );
						innerRightBottomPen = drawCache.GetPen( DrawCache.PenType.ControlDark, borderColor3DBase );
					}
					else
					{
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.Light, borderColor3DBase );
						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.DarkDark, borderColor3DBase );

						innerLeftTopPen = drawCache.GetPen( DrawCache.PenType.LightLight, borderColor3DBase );
						innerRightBottomPen = drawCache.GetPen( DrawCache.PenType.Dark, borderColor3DBase );
					}
					break;
				// Etched swaps the outer pair for the inner ring, which gives a groove one pixel
				// deep.
				case UIElementBorderStyle.Etched:
					if (borderColor3DBase == System.Drawing.SystemColors.Control) 
					{
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.ControlDark, borderColor3DBase );
						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.ControlLightLight, borderColor3DBase );

						innerLeftTopPen = drawCache.GetPen( DrawCache.PenType.ControlLightLight, borderColor3DBase );
						innerRightBottomPen = drawCache.GetPen( DrawCache.PenType.ControlDark, borderColor3DBase );
					}
					else
					{
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.Dark, borderColor3DBase );
						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.LightLight, borderColor3DBase );

						innerLeftTopPen = drawCache.GetPen( DrawCache.PenType.LightLight, borderColor3DBase );
						innerRightBottomPen = drawCache.GetPen( DrawCache.PenType.Dark, borderColor3DBase );
					}
					break;
				case UIElementBorderStyle.WindowsVista:
				{
					Color color = borderColor;

					Color sideLeft = Color.Empty, sideRight = Color.Empty, sideBottom = Color.Empty;

					// Derive the accent colors of the sides from the hue, saturation and brightness of the border color.
					color = borderColor;
					// Each requested side gets a lighter, more saturated shade of the border
					// color's hue, through fixed brightness and saturation offsets.
					float hue = color.GetHue();
					float brightness = color.GetBrightness();
					float saturation = color.GetSaturation();

					float changedBrightness, changedSaturation;

					// Sides not requested keep Color.Empty for their shade.
					if ((sides & Border3DSide.Right) == Border3DSide.Right)
					{
						changedBrightness = brightness + 0.30980393F;
						changedSaturation = saturation + 0.050980393F;
						sideRight = Infragistics.Shared.XPItemColor.ColorFromHLS(hue, changedBrightness, changedSaturation);
					}

					if ((sides & Border3DSide.Left) == Border3DSide.Left)
					{
						changedBrightness = brightness + 0.34901962F;
						changedSaturation = saturation + 0.03137255F;
						sideLeft = Infragistics.Shared.XPItemColor.ColorFromHLS(hue, changedBrightness, changedSaturation);
					}

					if ((sides & Border3DSide.Bottom) == Border3DSide.Bottom)
					{
						changedBrightness = brightness + 0.3647059F;
						changedSaturation = saturation + 0.12156863F;
						sideBottom = Infragistics.Shared.XPItemColor.ColorFromHLS(hue, changedBrightness, changedSaturation);
					}

					// This style is drawn entirely by DrawMultiColorBorder and returns before any
					// pens or the helper are used.
					DrawUtility.DrawMultiColorBorder(gr, color, sideLeft, sideRight, sideBottom, rect, invalidRect);
					return;
				}
				
				case UIElementBorderStyle.Rounded1Etched:
					// Rounded1Etched is also handed off whole. It uses both border colors and
					// returns without DrawBordersHelper.
					DrawUtility.DrawRoundedSmallEtchedBorder(gr, sides, borderColor, borderColor2, rect, invalidRect);
					return;
			}

			// Styles missing from the switch reach here with all pens null and are passed to the
			// helper as they are.
			DrawUtility.DrawBordersHelper( gr, style, sides, roundedCorners, outerLeftTopPen, outerRightBottomPen,
				innerLeftTopPen, innerRightBottomPen, rect, invalidRect, drawCache );
			
		}

		// Overload that takes in pens. This overload is used when drawing a rounded element
		// border. Since rounded borders are styled using the draw cache pens, to avoid recreating
		// the pens RoundedBordersBorderPainter computes the pens it will use itself and passes
		// them to this method.
		internal static void DrawBorders(Graphics gr, UIElementBorderStyle style, Border3DSide sides, Corners roundedCorners,
			Pen outerLeftTopPen, Pen outerRightBottomPen, Pen innerLeftTopPen, Pen innerRightBottomPen,
			RectangleF rect, RectangleF invalidRect, bool flatMode, IDrawCache drawCache, bool isPrint)
		{
			// If no sides are drawn or the border style is 'none', then this method serves no
			// purpose so exit out and save some cycles
			//
			if ( sides == 0 )
				return;

			// Same early exits and style remapping as the color-based overload, but the pens come
			// from the caller, so nothing is fetched from the cache here.
			if ( style == UIElementBorderStyle.None || style == UIElementBorderStyle.Default )
				return;

			// remap some unsupported styles to newer ones that can handle the same functionality
			style = DrawUtility.AdjustBorderStyle( style, flatMode || isPrint );

			// Any style, including WindowsVista and Rounded1Etched, goes straight to the helper
			// with the caller's pens.
			DrawBordersHelper( gr, style, sides, roundedCorners, outerLeftTopPen, outerRightBottomPen,
				innerLeftTopPen, innerRightBottomPen, rect, invalidRect, drawCache );
			
		}

		// Overload that takes in pens. This overload is used by the above two methods.
		private static void DrawBordersHelper( Graphics gr, 
			UIElementBorderStyle style, Border3DSide sides, Corners roundedCorners, 
			Pen outerLeftTopPen, Pen outerRightBottomPen, Pen innerLeftTopPen, Pen innerRightBottomPen,
			RectangleF rect, RectangleF invalidRect,
			IDrawCache drawCache )
		{
			// If the styles are dotted or dashed, we need to shrink the injected rect before drawing on it.
			bool rectNeedsAdjustment = style == UIElementBorderStyle.Dotted || style == UIElementBorderStyle.Dashed;
			
			// The inner ring is drawn first, one pixel inside each drawn side. For example, rect
			// (0,0,100,20) with Left|Top becomes (1,1,99,19), and with all sides it becomes
			// (1,1,98,18).
			if ( innerLeftTopPen != null && style != UIElementBorderStyle.Rounded1Etched )
			{
				RectangleF innerRect = rect;
				if ( Border3DSide.All == sides )
				{
					innerRect.Inflate( -1, -1 );
				}
				else
				{
					if ( ( sides & Border3DSide.Left ) != 0 )
					{
						innerRect.X += 1;
						innerRect.Width -= 1;
					}
		
					if ( ( sides & Border3DSide.Top ) != 0 )
					{
						innerRect.Y += 1;
						innerRect.Height -= 1;
					}
		
					if ( ( sides & Border3DSide.Right ) != 0 )
						innerRect.Width -= 1;

					if ( ( sides & Border3DSide.Bottom ) != 0 )
						innerRect.Height -= 1;
				}
                
				// Only the inner pens are passed. The rect adjustment flag lets dotted and dashed
				// lines be drawn on a smaller rect.
				DrawUtility.DrawBordersHelper( gr, sides, innerLeftTopPen, innerRightBottomPen, innerRect, invalidRect, rectNeedsAdjustment );
			}

			switch ( style )
			{
				case UIElementBorderStyle.Rounded1:
				{
					// Rounded1 draws every side with the single left/top pen.
					DrawRounded1Border( gr, sides, outerLeftTopPen, rect, invalidRect, roundedCorners, true );
					break;
				}

				case UIElementBorderStyle.Rounded4:
				{
					// The rounded styles take the pen and a pen type so the rounded border helper
					// can work with the cache. The last argument, 4 or 3, is the one value that
					// sets Rounded4 and Rounded4Thick apart from Rounded3.
					DrawRoundedBorderHelper( drawCache, gr, sides, roundedCorners, outerLeftTopPen, Infragistics.Win.DrawCache.PenType.Solid, rect, invalidRect, 4 );
					break;
				}

				case UIElementBorderStyle.Rounded4Thick :
				{
					DrawRoundedBorderHelper(drawCache, gr, sides, roundedCorners, outerLeftTopPen, Infragistics.Win.DrawCache.PenType.Thick, rect, invalidRect, 4);
					break;
				}

				case UIElementBorderStyle.Rounded3:
				{
					DrawRoundedBorderHelper(drawCache, gr, sides, roundedCorners, outerLeftTopPen, Infragistics.Win.DrawCache.PenType.Solid, rect, invalidRect, 3 );
					break;
				}
				// Nothing is drawn for Rounded1Etched here; in the color-based overload that style
				// is drawn earlier and never reaches this helper.
				case UIElementBorderStyle.Rounded1Etched :
				{
					break;
				}

				default :
				{
					// Square styles draw left and top with one pen and right and bottom with the
					// other.
					DrawBordersHelper( gr, sides, outerLeftTopPen, outerRightBottomPen, rect, invalidRect, rectNeedsAdjustment );
					break;
				}
			}
		}

		#endregion // DrawBorders

		#endregion // Statics
	}
}
