using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;
using Infragistics.Shared;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides a set of helper methods for drawing controls and borders.
	/// </summary>
	public partial class DrawUtility
	{
		#region Constructor

		static DrawUtility()
		{
			try
			{
				InitUserPreferenceChanged();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.Assert(false, ex.ToString());
			}
		}

		#endregion Constructor

		#region Methods

		#region Protected

		#region Protected methods moved from UIElement

		#region DrawBordersHelper

		private static void DrawBordersHelper(Graphics gr,
			Border3DSide sides,
			Pen leftTopPen,
			Pen rightBottomPen,
			RectangleF rect,
			RectangleF invalidRect,
			bool isDashedPen)
		{
			// adjust rect
			RectangleF drawRect = rect;
			drawRect.Width--;
			drawRect.Height--;

			RectangleF intersection = RectangleF.Intersect(drawRect, invalidRect);

			// draw vertical left
			if ((sides & Border3DSide.Left) != 0 && invalidRect.Left <= drawRect.Left)
			{
				if (isDashedPen)
				{
					int offset = 0;
					if (((int)intersection.Y & 1) != 0)
						offset++;

					gr.DrawLine(leftTopPen, drawRect.Left, intersection.Top + offset, drawRect.Left, intersection.Bottom);
				}
				else
				{
					gr.DrawLine(leftTopPen, drawRect.Left, drawRect.Bottom, drawRect.Left, drawRect.Top);
				}
			}

			// draw horizontal top
			if ((sides & Border3DSide.Top) != 0 && invalidRect.Top <= drawRect.Top)
			{
				int offset = 0;
				if (isDashedPen && ((int)intersection.Left & 1) != 0)
					offset++;

				gr.DrawLine(leftTopPen, intersection.Left + offset, drawRect.Top, intersection.Right, drawRect.Top);
			}

			// draw vertical right
			if ((sides & Border3DSide.Right) != 0 && invalidRect.Right >= drawRect.Right - 1)
			{
				int offset = 0;
				if (isDashedPen && ((int)intersection.Y & 1) != 0)
					offset++;

				gr.DrawLine(rightBottomPen, drawRect.Right, intersection.Top + offset, drawRect.Right, intersection.Bottom);
			}

			// draw horizontal bottom
			if ((sides & Border3DSide.Bottom) != 0 && invalidRect.Bottom >= drawRect.Bottom - 1)
			{
				int offset = 0;
				if (isDashedPen && ((int)intersection.Left & 1) != 0)
					offset++;

				gr.DrawLine(rightBottomPen, intersection.Left + offset, drawRect.Bottom, intersection.Right, drawRect.Bottom);
			}
		}

		#endregion // DrawBordersHelper

		#region DrawRoundedBorderHelper

		private static void DrawRoundedBorderHelper(IDrawCache drawCache,
			Graphics gr,
			Border3DSide sides,
			Corners roundedCorners,
			Pen pen,
			DrawCache.PenType penType,
			RectangleF rect,
			RectangleF invalidRect,
			int radius)
		{

			if (radius < 0)
				radius = 0;

			float halfWidth = rect.Width / 2;
			float halfHeight = rect.Height / 2;
			float minHalf = Math.Min(halfWidth, halfHeight);
			float r = radius;
			if (radius > minHalf)
				r = minHalf; 
			
			// Since we want to actually draw the border within the rect instead of on the edges,
			// we need to offset the rect by 1 on each side.
			
			RectangleF modifiedRect = rect;
			if (penType == DrawCache.PenType.Thick)
				modifiedRect = RectangleF.FromLTRB(rect.Left + 1, rect.Top + 1, rect.Right, rect.Bottom);
			

			// adjust rect
			modifiedRect.Width--;
			modifiedRect.Height--;

			bool drawVerticalLeft = invalidRect.Left <= modifiedRect.Left && (sides & Border3DSide.Left) != 0;
			bool drawHorizontalTop = invalidRect.Top <= modifiedRect.Top && (sides & Border3DSide.Top) != 0;
			bool drawVerticalRight = invalidRect.Right >= modifiedRect.Right - 1 && (sides & Border3DSide.Right) != 0;
			bool drawHorizontalBottom = invalidRect.Bottom >= modifiedRect.Bottom - 1 && (sides & Border3DSide.Bottom) != 0;

			// vertical left
			if (drawVerticalLeft)
				gr.DrawLine(pen, modifiedRect.Left, modifiedRect.Bottom - r, modifiedRect.Left, modifiedRect.Top + r);

			// horizontal top
			if (drawHorizontalTop)
				gr.DrawLine(pen, modifiedRect.Left + r, modifiedRect.Top, modifiedRect.Right - r, modifiedRect.Top);

			// vertical right
			if (drawVerticalRight)
				gr.DrawLine(pen, modifiedRect.Right, modifiedRect.Top + r, modifiedRect.Right, modifiedRect.Bottom - r);

			// horizontal bottom
			if (drawHorizontalBottom)
				gr.DrawLine(pen, modifiedRect.Left + r, modifiedRect.Bottom, modifiedRect.Right - r, modifiedRect.Bottom);

			// radius
			if (r > 0)
			{
				float arc = 2 * r;

				SmoothingMode saveSmoothingMode = gr.SmoothingMode;
				gr.SmoothingMode = SmoothingMode.AntiAlias;

				int penWidth = penType == DrawCache.PenType.Thick ? 1 : 0;

				// arc drawn clockwise

				// upper left
				if (drawVerticalLeft && drawHorizontalTop && (roundedCorners & Corners.TopLeft) != 0)
				{
					gr.DrawArc(pen, modifiedRect.Left, modifiedRect.Top, arc - penWidth, arc - penWidth, 180, 90);
				}
				else
				{
					if (penWidth > 0)
						gr.SmoothingMode = saveSmoothingMode;

					if (drawVerticalLeft)
						gr.DrawLine(pen, new PointF(modifiedRect.Left, modifiedRect.Top), new PointF(modifiedRect.Left, modifiedRect.Top + r));
					if (drawHorizontalTop)// this line is considered drawn even when penWidth is 0 to preserve BW
						gr.DrawLine(pen, new PointF(modifiedRect.Left - penWidth, modifiedRect.Top), new PointF(modifiedRect.Left + r, modifiedRect.Top));

					if (penWidth > 0)
						gr.SmoothingMode = SmoothingMode.AntiAlias;
				}

				// lower right
				if (drawHorizontalBottom && drawVerticalRight && (roundedCorners & Corners.BottomRight) != 0)
				{
					gr.DrawArc(pen, modifiedRect.Right - arc - penWidth, modifiedRect.Bottom - arc - penWidth, arc, arc, 0, 90);
				}
				else
				{
					if (penWidth > 0)
						gr.SmoothingMode = saveSmoothingMode;

					if (drawVerticalRight)
						gr.DrawLine(pen, new PointF(modifiedRect.Right, modifiedRect.Bottom - r), new PointF(modifiedRect.Right, modifiedRect.Bottom + penWidth));

					if (drawHorizontalBottom)
						gr.DrawLine(pen, new PointF(modifiedRect.Right - r, modifiedRect.Bottom), new PointF(modifiedRect.Right + penWidth, modifiedRect.Bottom));

					if (penWidth > 0)
						gr.SmoothingMode = SmoothingMode.AntiAlias;
				}

				// upper right
				if (drawHorizontalTop && drawVerticalRight && (roundedCorners & Corners.TopRight) != 0)
				{
					gr.DrawArc(pen, modifiedRect.Right - arc - penWidth, modifiedRect.Top, 2 * r, arc, 270, 90);
				}
				else
				{
					if (penWidth > 0)
						gr.SmoothingMode = saveSmoothingMode;

					if (drawVerticalRight)
						gr.DrawLine(pen, new PointF(modifiedRect.Right, modifiedRect.Top), new PointF(modifiedRect.Right, modifiedRect.Top + r));
					if (drawHorizontalTop)
						gr.DrawLine(pen, new PointF(modifiedRect.Right - r, modifiedRect.Top), new PointF(modifiedRect.Right + penWidth, modifiedRect.Top));

					if (penWidth > 0)
						gr.SmoothingMode = SmoothingMode.AntiAlias;
				}

				// lower left
				if (drawHorizontalBottom && drawVerticalLeft && (roundedCorners & Corners.BottomLeft) != 0)
				{
					gr.DrawArc(pen, modifiedRect.Left, modifiedRect.Bottom - arc - penWidth, arc, arc, 90, 90);
				}
				else
				{
					if (penWidth > 0)
						gr.SmoothingMode = saveSmoothingMode;

					if (drawVerticalLeft)
						gr.DrawLine(pen, new PointF(modifiedRect.Left, modifiedRect.Bottom - r), new PointF(modifiedRect.Left, modifiedRect.Bottom + penWidth));
					if (drawHorizontalBottom)
						gr.DrawLine(pen, new PointF(modifiedRect.Left - penWidth, modifiedRect.Bottom), new PointF(modifiedRect.Left + r, modifiedRect.Bottom));
				}

				gr.SmoothingMode = saveSmoothingMode;
			}
		} 

		#endregion // DrawRoundedBorderHelper

		#region DrawRounded1Border

		private static void DrawRounded1Border(Graphics gr,
			Border3DSide sides,
			Pen pen,
			RectangleF rect,
			RectangleF invalidRect,
			Corners roundedCorners,
			bool insetCorners)
		{
			// adjust rect
			RectangleF drawRect = rect;
			drawRect.Width--;
			drawRect.Height--;

			bool drawVerticalLeft = invalidRect.Left <= drawRect.Left && (sides & Border3DSide.Left) != 0;
			bool drawHorizontalTop = invalidRect.Top <= drawRect.Top && (sides & Border3DSide.Top) != 0;
			bool drawVerticalRight = invalidRect.Right >= drawRect.Right - 1 && (sides & Border3DSide.Right) != 0;
			bool drawHorizontalBottom = invalidRect.Bottom >= drawRect.Bottom - 1 && (sides & Border3DSide.Bottom) != 0;

			int upperLeftRadius = (roundedCorners & Corners.TopLeft) != 0 ? 1 : 0;
			int upperRightRadius = (roundedCorners & Corners.TopRight) != 0 ? 1 : 0;
			int lowerLeftRadius = (roundedCorners & Corners.BottomLeft) != 0 ? 1 : 0;
			int lowerRightRadius = (roundedCorners & Corners.BottomRight) != 0 ? 1 : 0;

			int radiusOffset = insetCorners ? 1 : 0;

			// vertical left
			if (drawVerticalLeft)
				gr.DrawLine(pen, drawRect.Left, drawRect.Bottom - lowerLeftRadius - radiusOffset, drawRect.Left, drawRect.Top + upperLeftRadius + radiusOffset);

			// horizontal top
			if (drawHorizontalTop)
				gr.DrawLine(pen, drawRect.Left + upperLeftRadius, drawRect.Top, drawRect.Right - upperRightRadius, drawRect.Top);

			// vertical right
			if (drawVerticalRight)
				gr.DrawLine(pen, drawRect.Right, drawRect.Top + upperRightRadius + radiusOffset, drawRect.Right, drawRect.Bottom - lowerRightRadius - radiusOffset);

			// horizontal bottom
			if (drawHorizontalBottom)
				gr.DrawLine(pen, drawRect.Left + lowerLeftRadius, drawRect.Bottom, drawRect.Right - lowerRightRadius, drawRect.Bottom);

			// insert / round
			if (insetCorners)
			{
				if ((roundedCorners & Corners.TopLeft) != 0 && (drawVerticalLeft || drawHorizontalTop))
					gr.DrawLine(pen, drawRect.Left, drawRect.Top + 1, drawRect.Left + 1, drawRect.Top + 1);

				if ((roundedCorners & Corners.TopRight) != 0 && (drawVerticalRight || drawHorizontalTop))
					gr.DrawLine(pen, drawRect.Right, drawRect.Top + 1, drawRect.Right - 1, drawRect.Top + 1);

				if ((roundedCorners & Corners.BottomRight) != 0 && (drawVerticalRight || drawHorizontalBottom))
					gr.DrawLine(pen, drawRect.Right, drawRect.Bottom - 1, drawRect.Right - 1, drawRect.Bottom - 1);

				if ((roundedCorners & Corners.BottomLeft) != 0 && (drawVerticalLeft || drawHorizontalBottom))
					gr.DrawLine(pen, drawRect.Left, drawRect.Bottom - 1, drawRect.Left + 1, drawRect.Bottom - 1);
			}
		} 

		#endregion // DrawRounded1Border

		#region DrawRoundedSmallEtchedBorder

		private static void DrawRoundedSmallEtchedBorder(Graphics gr,
			Border3DSide sides,
			Color upperColor,
			Color lowerColor,
			RectangleF rect,
			RectangleF invalidRect)
		{
			RectangleF etchedRect = rect;
			etchedRect.Width -= 1;
			etchedRect.Height -= 1;
			etchedRect.Offset(1, 1);

			using (Pen etchedPen = new Pen(Color.FromArgb(121, 255, 255, 255)))
				DrawRounded1Border(gr, sides, etchedPen, etchedRect, invalidRect, Corners.All, true);

			etchedRect.Offset(-1, -1);

			using (LinearGradientBrush etchedBrush = new LinearGradientBrush(RectangleF.Inflate(etchedRect, 1, 1), upperColor, lowerColor, LinearGradientMode.Vertical))
			using (Pen etchedPen = new Pen(etchedBrush))
				DrawRounded1Border(gr, sides, etchedPen, etchedRect, invalidRect, Corners.All, true);
		}

		#endregion

		#region DrawMultiColorBorder

		private static void DrawMultiColorBorder(
			Graphics gr,
			Color topColor,
			Color leftColor,
			Color rightColor,
			Color bottomColor,
			RectangleF rect,
			RectangleF invalidRect)
		{
			Pen topPen = null;
			Pen leftPen = null;
			Pen rightPen = null;
			Pen bottomPen = null;
			try
			{
				if (topColor.IsEmpty == false)
					topPen = new Pen(topColor);

				if (leftColor.IsEmpty == false)
					leftPen = new Pen(leftColor);

				if (rightColor.IsEmpty == false)
					rightPen = new Pen(rightColor);

				if (bottomColor.IsEmpty == false)
					bottomPen = new Pen(bottomColor);

				DrawMultiColorBorder(gr, topPen, leftPen, rightPen, bottomPen, rect, invalidRect);
			}
			finally
			{
				if (topPen != null)
					topPen.Dispose();
				if (leftPen != null)
					leftPen.Dispose();
				if (rightPen != null)
					rightPen.Dispose();
				if (bottomPen != null)
					bottomPen.Dispose();
			}
		}

		private static void DrawMultiColorBorder(
			Graphics gr,
			Pen topPen,
			Pen leftPen,
			Pen rightPen,
			Pen bottomPen,
			RectangleF rect,
			RectangleF invalidRect)
		{
			// adjust rect
			RectangleF drawRect = rect;
			drawRect.Width -= 1;
			drawRect.Height -= 1;

			// vertical left
			if (leftPen != null)
				gr.DrawLine(leftPen, drawRect.Location, new PointF(drawRect.Left, drawRect.Bottom));

			// vertical right
			if (rightPen != null)
				gr.DrawLine(rightPen, new PointF(drawRect.Right, drawRect.Top), new PointF(drawRect.Right, drawRect.Bottom));

			// horizontal bottom
			if (bottomPen != null)
				gr.DrawLine(bottomPen, new PointF(drawRect.Left, drawRect.Bottom), new PointF(drawRect.Right, drawRect.Bottom));

			// horizontal top
			if (topPen != null)
				gr.DrawLine(topPen, drawRect.Location, new PointF(drawRect.Right, drawRect.Top));
		}

		#endregion // DrawMultiColorBorder

		#endregion // Protected methods moved from UIElement

		#endregion // Protected

		#region Major Methods

		#region BeginGraphicsCaching, GetCachedGraphics, EndGraphicsCaching etc.

		/// <summary>
		/// Begins a monitored cache of Graphics objects for repeated reuse by related painting services.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// You should pair each call to this method with a corresponding call to EndGraphicsCaching once painting operations have completed.
		/// </p>
		/// </remarks>
		public static void BeginGraphicsCaching()
		{

			IncrementReferenceFormCounter();

			ts_cachedGraphicsRefCount++;

			return;
		}
		

		/// <summary>
		/// Releases the monitored cache of the Graphics objects previously acquired using calls to GetCachedGraphics.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// You should use this method to match a corresponding call to the BeginGraphicsCaching method once painting operations have completed.
		/// </p>
		/// </remarks>
		public static void EndGraphicsCaching()
		{

			if (ts_cachedGraphicsRefCount > 0)
				ts_cachedGraphicsRefCount--;

			if (ts_cachedGraphicsRefCount < 1 && ts_cachedGraphics != null)
			{
				try
				{
					ts_cachedGraphics.Dispose();
				}
				catch (Exception ex)
				{
					GC.KeepAlive(ex);
				}
				ts_cachedGraphics = null;
			}

			DecrementReferenceFormCounter();
		}

		/// <summary>
		/// Returns a cached graphics object which can be used for the duration of control painting operations.
		/// </summary>
		/// <param name="control">The parent control.</param>
		/// <returns>Returns a provisioned Graphics object for control level use.</returns>
		public static Graphics GetCachedGraphics(Control control)
		{
			IncrementReferenceFormCounter();

			if (ts_cachedGraphics != null)
				return ts_cachedGraphics;

			Graphics gr = CreateReferenceGraphicsNoWarn(control);

			if (ts_cachedGraphicsRefCount > 0)
				ts_cachedGraphics = gr;

			return gr;
		}

		/// <summary>
		/// Releases the supplied graphics object. This may result in disposing of the cached global instance.
		/// </summary>
		/// <param name="g">The Graphics object</param>
		public static void ReleaseCachedGraphics(Graphics g)
		{
			DecrementReferenceFormCounter();

			if (ts_cachedGraphicsRefCount > 0)
			{
				if (ts_cachedGraphics == g) 
					return;
			}

			g.Dispose();
		}

		#endregion // BeginGraphicsCaching, GetCachedGraphics, EndGraphicsCaching etc.

		#region SynchronizingObject
		/// <summary>
		/// Returns the form for synchronization.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This form is used when asynchronous notifications are sent back to the form thread using the InvokeRequired/Invoke
		/// methods
		/// </p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static ISynchronizeInvoke SynchronizingObject
		{
			get
			{
				ISynchronizeInvoke result = s_ReferenceForm;

				if (result != null && result is Control)
				{
					IntPtr ptr = ((Control)result).Handle;
					ptr = IntPtr.Zero;
				}

				return result;
			}
		}

		/// <summary>
		/// Returns/creates the static form used for default creation of graphics etc.
		/// </summary>
		private static Form s_ReferenceForm
		{
			get
			{
				if (s_referenceForm == null)
				{
					s_referenceForm = s_ReferenceFormWeakRefForm;
				}
				return s_referenceForm;
			}
		}

		private static Form s_ReferenceFormWeakRefForm
		{
			get
			{
				if (s_referenceFormWeakRef == null || s_referenceFormWeakRef.IsAlive == false)
				{
					Form reffrm = new Form();
					reffrm.TopLevel = false;

					reffrm.CreateControl();
					if (s_referenceFormWeakRef != null && s_referenceFormWeakRef.IsAlive == true)
					{
						((Component)reffrm).Dispose();
					}
					else
					{
						s_referenceFormWeakRef = new WeakReference(reffrm);
					}
				}

				return (Form)s_referenceFormWeakRef.Target;
			}
		}
		#endregion // SynchronizingObject

		#region ScrollControl

		/// <summary>
		/// Scrolls the client area and returns the updated rectangle and scroll rectangle.
		/// </summary>
		/// <param name="control">A Control used to get the window handle to scroll.</param>
		/// <param name="xAmount">Amount to scroll horizontally.</param>
		/// <param name="yAmount">Amount to scroll vertically.</param>
		/// <param name="scrollRect">Rectangle containing area to scroll. Is relative to client area.</param>
		/// <param name="clipRect">Rectangle within which the scrolling takes place</param>
		/// <param name="updateRect">Receives the area invalidated by the scroll.</param>
		/// <param name="eraseBackground">Erase newly invalidated areas if true.</param>
		/// <param name="invalidate">Invalidate the scrolled region if set to true.</param>
		/// <param name="scrollChildren">Scroll child controls along with the parent if true.</param>
		/// <param name="smoothScrollAmount">Long unit smooth scroll amount.</param>
		/// <returns>A value of SimpleRegion indicating if the updated region is rectangular, complex or null.</returns>
		public static int ScrollControl(Control control, int xAmount, int yAmount, Rectangle scrollRect, Rectangle clipRect, ref Rectangle updateRect, bool eraseBackground, bool invalidate, bool scrollChildren, short smoothScrollAmount)
		{
			if (UltraControlBase.IsUpdatingHelper(control))
				return 0;

			try
			{
				SecurityPermission sp = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				sp.Demand( );
				sp.Assert( );

				NativeWindowMethods.RECT scrollRECT = NativeWindowMethods.RECT.FromRectangle( scrollRect );
				NativeWindowMethods.RECT clipRECT = NativeWindowMethods.RECT.FromRectangle( clipRect );
				NativeWindowMethods.RECT updateRECT = new NativeWindowMethods.RECT( 0, 0, 0, 0 );

				int flags = 0;

				if ( eraseBackground )
					flags |= NativeWindowMethods.SW_ERASE;

				if ( invalidate )
					flags |= NativeWindowMethods.SW_INVALIDATE;

				if ( scrollChildren )
					flags |= NativeWindowMethods.SW_SCROLLCHILDREN;

				int retVal;
				if ( smoothScrollAmount > 0 )
				{
					int params2 = smoothScrollAmount;
					params2 <<= 16;

					// smooth scroll flag with the scroll amount in the high word
					flags |= 0x0010 | params2;
				}

				retVal = NativeWindowMethods.ScrollWindowExApi( control.Handle, xAmount, yAmount, ref scrollRECT, ref clipRECT, IntPtr.Zero, ref updateRECT, flags );

				updateRect = new Rectangle( updateRECT.left, updateRECT.top, updateRECT.right - updateRECT.left, updateRECT.bottom - updateRECT.top );

				return retVal;
			}
			catch
			{
				scrollRect.Inflate( Math.Abs(xAmount), Math.Abs(yAmount) );
				control.Invalidate( scrollRect, eraseBackground );

				return NativeWindowMethods.SIMPLEREGION;
			}
		}
		#endregion // ScrollControl

		#region CreateReferenceGraphics

		[Obsolete("Optimization - use the new GetCachedGraphics and ReleaseCachedGraphics methods instead.", false)]
		public static Graphics CreateReferenceGraphics(Control control)
		{
			return CreateReferenceGraphicsNoWarn(control);
		}

		internal static Graphics CreateReferenceGraphicsNoWarn(Control control)
		{

			try
			{
				new UIPermission( UIPermissionWindow.SafeSubWindows ).Assert( );

				if ( control != null && control.Created == true && control.IsHandleCreated == true )
					return control.CreateGraphics();

				Graphics gr = null;

				try
				{
					Form reffrm = s_ReferenceForm;
					if (reffrm != null)
						gr = reffrm.CreateGraphics();
					else
						// Use the Desktop's Graphics, which will always be there
						gr = Graphics.FromHwnd(IntPtr.Zero);
				}
				catch (Exception ex)
				{
					GC.KeepAlive(ex);
				}

				if (gr == null)
				{
					try
					{
						// Owner might be null in some cases
						gr = control.FindForm().CreateGraphics();
					}
					catch (Exception ex)
					{
						GC.KeepAlive(ex);
					}
				}

				if (gr == null && control != null)
					gr = control.CreateGraphics();

				return gr;
			}
			catch ( SecurityException )
			{
				if ( imageForGraphicsFallback == null )
					imageForGraphicsFallback = new Bitmap( 1, 1 );

				return Graphics.FromImage( imageForGraphicsFallback );
			}
		}

		#endregion // CreateReferenceGraphics

		#region CalculateBorderWidths

		/// <summary>
		/// Calculates the widths of the borders in each direction.
		/// </summary>
		/// <param name="style">The border style.</param>
		/// <returns>The widths of the borders in all directions.</returns>
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style)
		{
			return CalculateBorderWidths(style, Border3DSide.All, (UIElement)null);
		}

		/// <summary>
		/// Calculates the widths of the borders in each direction.
		/// </summary>
		/// <param name="style">The border style.</param>
		/// <param name="isFlatMode">Callers may pass their <see cref="UltraControlBase.IsFlatMode"/>  property value.</param>
		/// <returns>The widths of the borders in all directions.</returns>
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, bool isFlatMode)
		{
			return CalculateBorderWidths(style, Border3DSide.All, isFlatMode);
		}

		/// <summary>
		/// Calculates the widths of the borders in each direction.
		/// </summary>
		/// <param name="style">The border style.</param>
		/// <param name="sides">The sides of the border for which this method will return values.</param>
		/// <returns>The widths of the borders in the specified directions.</returns>
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, Border3DSide sides)
		{
			return CalculateBorderWidths(style, sides, (UIElement)null);
		}

		/// <summary>
		/// Calculates the widths of the borders in each direction.
		/// </summary>
		/// <param name="style">The border style.</param>
		/// <param name="sides">The sides of the border for which this method will return values.</param>
		/// <param name="element">The element whose border width(s) will be calculated.</param>
		/// <returns>The widths of the borders in the sides specified, for the UIElement.</returns>
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, Border3DSide sides, UIElement element)
		{
			style = DrawUtility.AdjustBorderStyle( style, element );

			return CalculateBorderWidthsHelper(style, sides);
		}

        /// <summary>
        /// Calculates the widths of the borders in each direction.
        /// </summary>
        /// <param name="style">The border style.</param>
        /// <param name="sides">The sides of the border for which this method will return values.</param>
        /// <param name="isFlatMode">Callers may pass their <see cref="UltraControlBase.IsFlatMode"/>  property value.</param>
        /// <returns>The widths of the borders in all directions.</returns>
        public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, Border3DSide sides, bool isFlatMode)
        {
            style = DrawUtility.AdjustBorderStyle(style, isFlatMode);

            return CalculateBorderWidthsHelper(style, sides);
        }

        private static UIElementBorderWidths CalculateBorderWidthsHelper(UIElementBorderStyle style, Border3DSide sides)
		{
			UIElementBorderWidths widths;

            widths = new UIElementBorderWidths(); 

			int outermostBorderWidth = 0;
			int innermostBorderWidth = 0;

			switch (style)
			{
				case UIElementBorderStyle.Dotted:
				case UIElementBorderStyle.Dashed:
				case UIElementBorderStyle.Solid:
				case UIElementBorderStyle.WindowsVista:
					outermostBorderWidth = 1;
					innermostBorderWidth = 1;
					break;
				case UIElementBorderStyle.Rounded1:
				case UIElementBorderStyle.Rounded4:
				case UIElementBorderStyle.Rounded3:
					outermostBorderWidth = 2;
					innermostBorderWidth = 2;
					break;
				case UIElementBorderStyle.Inset:
				case UIElementBorderStyle.Raised:
				case UIElementBorderStyle.Etched:
				case UIElementBorderStyle.TwoColor:
					outermostBorderWidth = 2;
					innermostBorderWidth = 2;
					break;
				case UIElementBorderStyle.Rounded1Etched:
				case UIElementBorderStyle.Rounded4Thick:
					outermostBorderWidth = 3;
					innermostBorderWidth = 3;
					break;
				case UIElementBorderStyle.InsetSoft:
					outermostBorderWidth = 1;
					innermostBorderWidth = 1;
					break;
				case UIElementBorderStyle.RaisedSoft:
					outermostBorderWidth = 1;
					innermostBorderWidth = 1;
					break;
			}

			if ((sides & Border3DSide.Left) != 0)
				widths.Left = outermostBorderWidth;
			else
				widths.Left = 0;

			if ((sides & Border3DSide.Top) != 0)
				widths.Top = outermostBorderWidth;
			else
				widths.Top = 0;

			if ((sides & Border3DSide.Right) != 0)
				widths.Right = innermostBorderWidth;
			else
				widths.Right = 0;

			if ((sides & Border3DSide.Bottom) != 0)
				widths.Bottom = innermostBorderWidth;
			else
				widths.Bottom = 0;

			return widths;
		}

		#endregion // CalculateBorderWidths

		#region CalculateButtonBorderWidths

		/// <summary>
		/// Calculates the widths of the button borders in each direction.
		/// </summary>
		/// <param name="buttonStyle">The button style.</param>
		/// <param name="buttonState">The button state.</param>
		/// <returns>The widths of the borders in all directions.</returns>
		public static UIElementBorderWidths CalculateButtonBorderWidths(UIElementButtonStyle buttonStyle, UIElementButtonState buttonState)
		{
			return CalculateButtonBorderWidths(buttonStyle, buttonState, Border3DSide.All, (UIElement)null, false);
		}
		
		/// <summary>
		/// Calculates the widths of the button borders in each direction.
		/// </summary>
		/// <param name="buttonStyle">The button style.</param>
		/// <param name="buttonState">The button state.</param>
		/// <param name="sides">The sides of the border for which this method will return values.</param>
		/// <param name="element">The button element.</param>
		/// <param name="smallestInsideRect">If true the smallest inside rectangle will be calculated.</param>
		/// <returns>The widths of the button borders in the specified directions.</returns>
		public static UIElementBorderWidths CalculateButtonBorderWidths(UIElementButtonStyle buttonStyle, UIElementButtonState buttonState, Border3DSide sides, UIElement element, bool smallestInsideRect)
		{
			buttonStyle = DrawUtility.AdjustedButtonStyle( buttonStyle, element );

			UIElementBorderWidths widths;
			widths = new UIElementBorderWidths(); 

			int outermostBorderWidth = 0;
			int innermostBorderWidth = 0;

			bool inactive = (buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive;
			if (inactive)
				buttonState = (UIElementButtonState)0;

			bool mouseDown = (buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
			bool mouseOver = (buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;

			switch (buttonStyle)
			{
				case UIElementButtonStyle.Button3DOldStyle:
					outermostBorderWidth = innermostBorderWidth = 2;
					break;
				case UIElementButtonStyle.Button:
				case UIElementButtonStyle.Button3D:
					if (smallestInsideRect)
						outermostBorderWidth = innermostBorderWidth = 2;
					else if (mouseDown && mouseOver)
						outermostBorderWidth = innermostBorderWidth = 1;
					else
						outermostBorderWidth = innermostBorderWidth = 2;
					break;
				case UIElementButtonStyle.Popup:
					if (smallestInsideRect)
						outermostBorderWidth = innermostBorderWidth = 2;
					else if (mouseDown && mouseOver)
						outermostBorderWidth = innermostBorderWidth = 1;
					else if (mouseDown || mouseOver)
						outermostBorderWidth = innermostBorderWidth = 2;
					else
						outermostBorderWidth = innermostBorderWidth = 1;
					break;
				case UIElementButtonStyle.PopupBorderless:
					if (smallestInsideRect)
						outermostBorderWidth = innermostBorderWidth = 2;
					else if (mouseDown && mouseOver)
						outermostBorderWidth = innermostBorderWidth = 1;
					else if (mouseDown || mouseOver)
						outermostBorderWidth = innermostBorderWidth = 2;
					break;
				case UIElementButtonStyle.ButtonSoft:
					outermostBorderWidth = innermostBorderWidth = 1;
					break;
				case UIElementButtonStyle.Flat:
					outermostBorderWidth = innermostBorderWidth = 1;
					break;
				case UIElementButtonStyle.FlatBorderless:
					if (smallestInsideRect || mouseDown || mouseOver)
						outermostBorderWidth = innermostBorderWidth = 1;
					break;
				case UIElementButtonStyle.PopupSoft:
					outermostBorderWidth = innermostBorderWidth = 1;
					break;
				case UIElementButtonStyle.PopupSoftBorderless:
					if (smallestInsideRect || mouseDown || mouseOver)
						outermostBorderWidth = innermostBorderWidth = 1;
					break;
				case UIElementButtonStyle.ButtonSoftExtended:
					if (smallestInsideRect || mouseDown || mouseOver)
						outermostBorderWidth = innermostBorderWidth = 2;
					else
						outermostBorderWidth = innermostBorderWidth = 1;
					break;
				case UIElementButtonStyle.OfficeXPToolbarButton:
				case UIElementButtonStyle.Office2003ToolbarButton:
				case UIElementButtonStyle.VisualStudio2005Button:
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.WindowsVistaToolbarButton:
				case UIElementButtonStyle.WindowsVistaButton:
					if (smallestInsideRect || mouseDown || mouseOver)
						outermostBorderWidth = innermostBorderWidth = 2;
					break;
				case UIElementButtonStyle.ScenicRibbonButton:
				case UIElementButtonStyle.Office2010Button:
				case UIElementButtonStyle.Office2013Button:
					if (smallestInsideRect || mouseDown || mouseOver)
						outermostBorderWidth = innermostBorderWidth = 1;
					break;
				case UIElementButtonStyle.WindowsXPCommandButton:
					if (smallestInsideRect || mouseDown || mouseOver)
						outermostBorderWidth = innermostBorderWidth = 3;
					break;
				case UIElementButtonStyle.Office2007ScrollbarButton:
				case UIElementButtonStyle.ScenicRibbonScrollbarButton:
				case UIElementButtonStyle.Office2010ScrollbarButton:
					if ( smallestInsideRect || mouseDown || mouseOver )
						outermostBorderWidth = innermostBorderWidth = 0;
					break;
				case UIElementButtonStyle.Office2013ScrollbarButton:
					if ( smallestInsideRect || mouseDown || mouseOver )
						outermostBorderWidth = innermostBorderWidth = 0;
					break;
				case UIElementButtonStyle.Windows8Button:
					outermostBorderWidth = innermostBorderWidth = 1;
					break;

			}

			if ((sides & Border3DSide.Left) != 0)
				widths.Left = outermostBorderWidth;
			else
				widths.Left = 0;

			if ((sides & Border3DSide.Top) != 0)
				widths.Top = outermostBorderWidth;
			else
				widths.Top = 0;

			if ((sides & Border3DSide.Right) != 0)
				widths.Right = innermostBorderWidth;
			else
				widths.Right = 0;

			if ((sides & Border3DSide.Bottom) != 0)
				widths.Bottom = innermostBorderWidth;
			else
				widths.Bottom = 0;

			return widths;
		}

		#endregion // CalculateButtonBorderWidths

		#region CalculateSmallestButtonClientRect

		/// <summary>
		/// Calculates the smallest client rectangle of a button once inflated.
		/// </summary>
		/// <param name="buttonStyle">The button style for which the widths will be calculated.</param>
		/// <param name="rect">The outermost rectangle for the element.</param>
		/// <param name="element">The element for which this shrunken rectangle is being calculated.</param>
		/// <returns>The deflated rectangle based on the specified button style.</returns>
		public static Rectangle CalculateSmallestButtonClientRect(UIElementButtonStyle buttonStyle, Rectangle rect, UIElement element)
		{
			if (element == null)
				return rect;

			UIElementBorderWidths widths = DrawUtility.CalculateButtonBorderWidths(buttonStyle, UIElementButtonState.Normal, element.BorderSides, element, true);
			
			if (widths.Left == widths.Right && widths.Top == widths.Bottom)
			{
				rect.Inflate(-widths.Left, -widths.Top);
				return rect;
			}

			if (widths.Left > 0) 
			{
				rect.Width -= widths.Left;
				rect.X += widths.Left;
			}
						
			if (widths.Top > 0) 
			{
				rect.Height -= widths.Top;
				rect.Y += widths.Top;
			}
			if (widths.Right > 0) 
			{
				rect.Width -= widths.Right;
			}
			if (widths.Bottom > 0)
			{
				rect.Height -= widths.Bottom;
			}
			return rect;				
		}//end CalculateSmallestButtonClientRect

		#endregion //CalculateSmallestButtonClientRect

		#region AdjustBorderStyle

		/// <summary>
		/// Returns a border style that should be used if we are drawing in a flat
		/// </summary>
		/// <param name="borderStyle">The border style to adjust.</param>
		/// <param name="element">The element for which the border style is being drawn.</param>
		/// <returns>The adjusted border style if the current mode is flat, otherwise the passed in value is returned.</returns>
		public static UIElementBorderStyle AdjustBorderStyle(UIElementBorderStyle borderStyle, UIElement element)
		{
			if ( UIElementBorderStyle.Solid != borderStyle && null != element)
			{
				ControlUIElementBase cc = element.ControlElement;

				if ( null != cc )
					return DrawUtility.AdjustBorderStyle( borderStyle, cc.IsPrint || cc.UltraControl.IsFlatMode );
			}

			return borderStyle;
		}

		#endregion // AdjustBorderStyle

		#region AdjustBorderStyle

		/// <summary>
		/// Returns a border style that should be used based on the flag indicating whether we are in flat or 3d mode.
		/// </summary>
		/// <param name="borderStyle">The border style to adjust.</param>
		/// <param name="flat">When true, the appropriate flat border style is returned.</param>
		/// <returns>The adjusted border style if the current mode is flat, otherwise the passed in value is returned.</returns>
		public static UIElementBorderStyle AdjustBorderStyle(UIElementBorderStyle borderStyle, bool flat)
		{
			if ( flat )
			{
				switch ( borderStyle )
				{
					case UIElementBorderStyle.Inset:
					case UIElementBorderStyle.Raised:
					case UIElementBorderStyle.InsetSoft:
					case UIElementBorderStyle.RaisedSoft:
					case UIElementBorderStyle.Etched:
						borderStyle = UIElementBorderStyle.Solid;
						break;
					case UIElementBorderStyle.Rounded1Etched:
						borderStyle = UIElementBorderStyle.Rounded1;
						break;
				}
			}

			return borderStyle;
		}

		#endregion // AdjustBorderStyle

		#region AdjustedButtonStyle

		/// <summary>
		/// Returns a button style that should be used if we are drawing in a flat (win95) look.
		/// </summary>
		/// <param name="buttonStyle">The button style to adjust.</param>
		/// <param name="element">The element for which the button border style is being drawn.</param>
		/// <returns>Adjusts the button style if in flat mode.</returns>
		public static UIElementButtonStyle AdjustedButtonStyle(UIElementButtonStyle buttonStyle, UIElement element)
		{
			if ( null != element)
			{
				ControlUIElementBase cc = element.ControlElement;

				if ( null != cc )
					return DrawUtility.AdjustedButtonStyle( buttonStyle, cc.IsPrint || cc.UltraControl.IsFlatMode );
			}

			return buttonStyle;
		}

		/// <summary>
		/// Returns a button style that should be used if we are drawing in a flat (win95) look.
		/// </summary>
		/// <param name="buttonStyle">The button style to adjust.</param>
		/// <param name="flat">When true the appropriate flat button style is returned.</param>
		/// <returns>Adjusts the button style if in flat mode.</returns>
		public static UIElementButtonStyle AdjustedButtonStyle(UIElementButtonStyle buttonStyle, bool flat)
		{
			if ( !flat )
				return buttonStyle;

			switch ( buttonStyle )
			{
				case UIElementButtonStyle.Default:
				case UIElementButtonStyle.Button:
				case UIElementButtonStyle.ButtonSoft:
				case UIElementButtonStyle.Popup:
				case UIElementButtonStyle.Button3D:
				case UIElementButtonStyle.Button3DOldStyle:
					return UIElementButtonStyle.Flat;

				case UIElementButtonStyle.PopupSoft:
				case UIElementButtonStyle.PopupBorderless:
					return UIElementButtonStyle.FlatBorderless;

				case UIElementButtonStyle.Flat:
				case UIElementButtonStyle.FlatBorderless:
				case UIElementButtonStyle.PopupSoftBorderless:
				case UIElementButtonStyle.Borderless:
				case UIElementButtonStyle.ButtonSoftExtended:
				case UIElementButtonStyle.OfficeXPToolbarButton:
				case UIElementButtonStyle.WindowsXPCommandButton:
				case UIElementButtonStyle.VisualStudio2005Button:
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.Office2007ScrollbarButton:
				case UIElementButtonStyle.WindowsVistaToolbarButton:
				case UIElementButtonStyle.WindowsVistaButton:
				case UIElementButtonStyle.ScenicRibbonButton:
				case UIElementButtonStyle.ScenicRibbonScrollbarButton:
				case UIElementButtonStyle.Office2010Button:
				case UIElementButtonStyle.Office2010ScrollbarButton:
				case UIElementButtonStyle.Office2013Button:
				case UIElementButtonStyle.Office2013ScrollbarButton:
				case UIElementButtonStyle.Windows8Button:
				default:
					return buttonStyle;
			}
		}

		#endregion // AdjustedButtonStyle

		#region AdjustHAlign

		/// <summary>
		/// Adjusts the horizontal location of the given inner rectangle based on the given horizontal alignment
		/// within the outer rectangle.
		/// </summary>
		/// <param name="hAlign">The horizontal alignment.</param>
		/// <param name="innerRect">The rectangle that will be aligned.</param>
		/// <param name="outerRect">The rectangle in which the innerRect will be aligned.</param>
		public static void AdjustHAlign(HAlign hAlign, ref Rectangle innerRect, Rectangle outerRect)
		{
			switch (hAlign)
			{
				case HAlign.Center:
					innerRect.X = outerRect.Left + (outerRect.Width - innerRect.Width) / 2;
					break;
				case HAlign.Right:
					innerRect.X = outerRect.Right - innerRect.Width;
					break;
				case HAlign.Left:
				default:
					innerRect.X = outerRect.X;
					break;
			}
		}

		/// <summary>
		/// Adjusts the horizontal location of the given inner rectangle based on the given horizontal alignment
		/// within the outer rectangle.
		/// </summary>
		/// <param name="hAlign">The horizontal alignment.</param>
		/// <param name="innerRect">The rectangle that will be aligned.</param>
		/// <param name="outerRect">The rectangle in which the innerRect will be aligned.</param>
		public static void AdjustHAlign(HAlign hAlign, ref RectangleF innerRect, RectangleF outerRect)
		{
			switch (hAlign)
			{
				case HAlign.Center:
					innerRect.X = outerRect.Left + (outerRect.Width - innerRect.Width) / 2;
					break;
				case HAlign.Right:
					innerRect.X = outerRect.Right - innerRect.Width;
					break;
				case HAlign.Left:
				default:
					innerRect.X = outerRect.X;
					break;
			}
		}

		#endregion // AdjustHAlign

		#endregion // Major Methods

		#endregion // Methods
	}
}
