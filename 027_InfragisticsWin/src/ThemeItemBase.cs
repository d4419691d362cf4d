using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Infragistics.Shared;
using System.Security.Permissions;
using System.ComponentModel;
using Imaging = System.Drawing.Imaging;

namespace Infragistics.Win
{
    /// <summary>
    /// Base class for items that are drawn using the visual styles of the current theme.
    /// </summary>
    public class ThemeItemBase
    {
        #region Member Variables

        private readonly string className;
        private IntPtr hTheme = IntPtr.Zero;

        #endregion // Member Variables

        #region Constructor

        internal ThemeItemBase( string classList )
        {
            this.className = classList;
        }

        #endregion // Constructor

        #region Private Methods

		/// <summary>
		/// Closes the cached class theme handle and clears it, then lets derived classes drop
		/// values cached from that handle; a zero handle means there is nothing to reset.
		/// </summary>
		internal void ResetThemeHandle()
		{
			if ( this.hTheme == IntPtr.Zero )
				return;

			try
			{
				SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				perm.Assert( );
				// Failures while closing are ignored so the handle field is always cleared and
				// ThemeHandleReset always runs.
				XPThemes.NativeWindowMethods.CloseThemeData( this.hTheme );
			}
			catch
			{
			}

			this.hTheme = IntPtr.Zero;
			this.ThemeHandleReset( );
			return;
		}

        /// <summary>
        /// Lazily opens and caches a theme handle for the class list; returns zero when themes are
        /// unsupported or the managed renderer is in use, and stays zero if opening fails, so it is
        /// retried on the next access.
        /// </summary>
        private IntPtr ThemeHandle
		{
			get
			{
                if (!XPThemes.ThemesSupported)
                    return IntPtr.Zero;

                if (XPThemes.UseVisualStyleRenderer)
                    return IntPtr.Zero;

				if( this.hTheme == IntPtr.Zero )
				{
					try
					{
						// Always use a null handle to get the correct theme data for the current visual elements.
						this.hTheme = XPThemes.NativeWindowMethods.OpenThemeData( IntPtr.Zero, this.className );
					}
					catch
					{
					}
				}

				return this.hTheme;
			}
		}

		/// <summary>
		/// Returns true only when a new handle was opened for the control's window; the caller then
		/// owns it and must close it. On false the shared cached handle, possibly zero, is returned
		/// and must not be closed.
		/// </summary>
		private bool GetThemeHandle( ref UIElementDrawParams drawParams, out IntPtr hTheme )
		{
            if ( XPThemes.ThemesSupported && ! XPThemes.UseVisualStyleRenderer )
            {
                Control control = drawParams.ControlElement != null ? drawParams.ControlElement.Control : null;
                return this.GetThemeHandle( control, out hTheme );
			}

			hTheme = this.ThemeHandle;
			return false;
		}

		/// <summary>
		/// A window-specific handle needs a created control handle; reading Control.Handle on a
		/// control without one would create the window, so that case falls back to the cached class
		/// handle.
		/// </summary>
		private bool GetThemeHandle( Control control, out IntPtr hTheme )
		{
            if ( XPThemes.ThemesSupported && ! XPThemes.UseVisualStyleRenderer && null != control && control.IsHandleCreated )
            {
                try
				{
					hTheme = XPThemes.NativeWindowMethods.OpenThemeData( control.Handle, this.className );
				    return true;
                }
                catch { }
			}

			hTheme = this.ThemeHandle;
			return false;
		}

		#endregion // Private Methods

		#region Public Methods

        #region GetThemeBackgroundExtent

        /// <summary>
		/// Called to retrieve the bounding box for drawing a theme background.
		/// </summary>
        /// <param name="drawParams">UIElementDrawParams for element being drawn.</param>
        /// <param name="part">Part ID (<see cref="XPThemes.NativeWindowMethods.CP" />).</param>
        /// <param name="state">State ID.</param>
        /// <param name="rect">Rectangle specifying the content area rectangle in which the control part is to be drawn.</param>
        /// <param name="transformRect">If true the rect is transformed from world to device coordinates. If false no transformation is performed on the rectangle.</param>
        /// <returns>The bounding box of the background, or an empty rectangle if it could not be determined.</returns>
        /// <remarks>
        /// <para>if hTheme is NULL, an empty rectangle will be returned.</para>
        /// </remarks>
        internal Rectangle GetThemeBackgroundExtent(ref UIElementDrawParams drawParams, int part, int state, Rectangle rect, bool transformRect)
        {
            if ( XPThemes.UseVisualStyleRenderer )
				return ThemeItemBaseManagedFallback.GetThemeBackgroundExtent( this.className, drawParams.Graphics, part, state, rect, transformRect );

			return this.GetThemeBackgroundExtentUnsafe( ref drawParams, part, state, rect, transformRect );
		}

		/// <summary>
		/// Returns Rectangle.Empty when themes are unsupported, no handle or DC is available, or
		/// the native call throws.
		/// </summary>
		private Rectangle GetThemeBackgroundExtentUnsafe( ref UIElementDrawParams drawParams, int part, int state, Rectangle rect, bool transformRect )
		{
			Graphics graphics = drawParams.Graphics;

			if ( ! XPThemes.ThemesSupported )
				return Rectangle.Empty;

			IntPtr hTheme;
			IntPtr htmpTheme = IntPtr.Zero;

            if ( this.GetThemeHandle( ref drawParams, out hTheme ) )
				htmpTheme = hTheme;

			if ( hTheme == IntPtr.Zero )
				return Rectangle.Empty;

			IntPtr hdc = IntPtr.Zero;
			IntPtr hdcWindowsFormsSetsOnGraphics = IntPtr.Zero;

			try
			{
                // Security change in the SDK means that elevation of privilege from
                // 'FullTrust' to 'UnmngedCode' need to be performed by the calling assembly.
                //
                SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

                perm.Assert();

                // A DC already set on the Graphics by Windows Forms is used as is; otherwise one
                // is taken from the Graphics and released in the finally block.
                hdcWindowsFormsSetsOnGraphics = drawParams.NativeDC;

                if (hdcWindowsFormsSetsOnGraphics == IntPtr.Zero)
                    hdc = graphics.GetHdc();
                else
                    hdc = hdcWindowsFormsSetsOnGraphics;
                
                if ( hdc == IntPtr.Zero )
					return Rectangle.Empty;

                if ( transformRect )
				{
					Point[] ptArray = new Point[ 2 ];
					ptArray[ 0 ] = rect.Location;
					ptArray[ 1 ] = new Point( rect.Right, rect.Bottom );

					// The native call works in device units, so the rectangle is transformed only
					// when the caller asks for it.
					graphics.TransformPoints( System.Drawing.Drawing2D.CoordinateSpace.Device, System.Drawing.Drawing2D.CoordinateSpace.World, ptArray );
					rect.Location = ptArray[ 0 ];
					rect.Size = new Size( ptArray[ 1 ].X - ptArray[ 0 ].X, ptArray[ 1 ].Y - ptArray[ 0 ].Y );
				}

                XPThemes.NativeWindowMethods.RECT pRect =  new XPThemes.NativeWindowMethods.RECT(rect);
				// The content rectangle starts as a copy of the input so it holds a defined value
				// if the native call leaves it unchanged.
				XPThemes.NativeWindowMethods.RECT pContentRect = pRect;

				// We don't need the clip rect for this operation
                XPThemes.NativeWindowMethods.GetThemeBackgroundExtent(hTheme, hdc, part, state, ref pRect, ref pContentRect);

                // The native RECT holds edges, so width and height are right minus left and bottom
                // minus top; for left 2, right 12 the width is 10.
                Rectangle extent = new Rectangle( pContentRect.left, pContentRect.top, pContentRect.right - pContentRect.left, pContentRect.bottom - pContentRect.top );

				return extent;
			}
			catch ( Exception )
			{
				return Rectangle.Empty;
			}
			finally
			{
                if (hdc != IntPtr.Zero && hdcWindowsFormsSetsOnGraphics == IntPtr.Zero)
					Utilities.ReleaseGraphicsHdc( graphics, hdc );

                if ( IntPtr.Zero != htmpTheme )
					XPThemes.NativeWindowMethods.CloseThemeData( htmpTheme );
			}
		}


		#endregion //GetThemeBackgroundExtent

        #region GetThemeBackgroundContentRect

        internal Rectangle GetThemeBackgroundContentRect(ref UIElementDrawParams drawParams, int partId, int stateId, Rectangle rect, bool transformRect)
        {
            if ( XPThemes.UseVisualStyleRenderer )
				return ThemeItemBaseManagedFallback.GetThemeBackgroundContentRect( this.className, drawParams.Graphics, partId, stateId, rect, transformRect );

			return this.GetThemeBackgroundContentRectUnsafe( ref drawParams, partId, stateId, rect, transformRect );
		}

		/// <summary>
		/// Same handle, DC and transform handling as the extent query, but the Assert is skipped
		/// when Utilities.CanAssert is false.
		/// </summary>
		private Rectangle GetThemeBackgroundContentRectUnsafe( ref UIElementDrawParams drawParams, int partId, int stateId, Rectangle rect, bool transformRect )
		{
			Graphics graphics = drawParams.Graphics;

			if ( ! XPThemes.ThemesSupported )
				return Rectangle.Empty;

			IntPtr hTheme;
			IntPtr htmpTheme = IntPtr.Zero;

            if ( this.GetThemeHandle( ref drawParams, out hTheme ) )
				htmpTheme = hTheme;

			if ( hTheme == IntPtr.Zero )
				return Rectangle.Empty;

			IntPtr hdc = IntPtr.Zero;
			IntPtr hdcWindowsFormsSetsOnGraphics = IntPtr.Zero;

			try
			{
                // Security change in the SDK means that elevation of privilege from
                // 'FullTrust' to 'UnmngedCode' need to be performed by the calling assembly.
                //
                // We may not be within an Assert frame, which will cause an exception if we try and
                // Assert again. See Utilities.CanAssert.
                //
                SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

                if (Utilities.CanAssert)
                    perm.Assert();

                hdcWindowsFormsSetsOnGraphics = drawParams.NativeDC;

                if (hdcWindowsFormsSetsOnGraphics == IntPtr.Zero)
                    hdc = graphics.GetHdc();
                else
                    hdc = hdcWindowsFormsSetsOnGraphics;
                
                if ( hdc == IntPtr.Zero )
					return Rectangle.Empty;

                if ( transformRect )
				{
					Point[] ptArray = new Point[ 2 ];
					ptArray[ 0 ] = rect.Location;
					ptArray[ 1 ] = new Point( rect.Right, rect.Bottom );

					graphics.TransformPoints( System.Drawing.Drawing2D.CoordinateSpace.Device, System.Drawing.Drawing2D.CoordinateSpace.World, ptArray );
					rect.Location = ptArray[ 0 ];
					rect.Size = new Size( ptArray[ 1 ].X - ptArray[ 0 ].X, ptArray[ 1 ].Y - ptArray[ 0 ].Y );
				}

                XPThemes.NativeWindowMethods.RECT pRect =  new XPThemes.NativeWindowMethods.RECT(rect);
				XPThemes.NativeWindowMethods.RECT pContentRect = pRect;

				// We don't need the clip rect for this operation
                XPThemes.NativeWindowMethods.GetThemeBackgroundContentRect(hTheme, hdc, partId, stateId, ref pRect, ref pContentRect);

                // Converts the edge-based RECT back to a location and size.
                Rectangle contentRect = new Rectangle( pContentRect.left, pContentRect.top, pContentRect.right - pContentRect.left, pContentRect.bottom - pContentRect.top );

				return contentRect;
			}
			catch ( Exception )
			{
				return Rectangle.Empty;
			}
			finally
			{
                if (hdc != IntPtr.Zero && hdcWindowsFormsSetsOnGraphics == IntPtr.Zero)
					Utilities.ReleaseGraphicsHdc( graphics, hdc );


				if ( IntPtr.Zero != htmpTheme )
					XPThemes.NativeWindowMethods.CloseThemeData( htmpTheme );
			}
		}

		#endregion // GetThemeBackgroundContentRect

		#region DrawThemeBackground

        /// <summary>
		/// Called to draw a theme background.
		/// </summary>
        /// <param name="drawParams">UIElementDrawParams for element being drawn.</param>
        /// <param name="part">Part ID (<see cref="XPThemes.NativeWindowMethods.CP" />).</param>
        /// <param name="state">State ID.</param>
        /// <param name="rect">Rectangle specifying the rectangle in which the control part is to be drawn.</param>
        /// <param name="clipRect">For a partially transparent background, specifies the region of the part that draws the background.</param>
        ///                     
        /// <returns>If the method succeeds true is returned otherwise false.</returns>
        /// <remarks>
        /// <para>if hTheme is NULL, false will be returned.</para>
        /// <para>
        /// Microsoft Windows offers visual styles for applications. These permit an application to use a customized appearance with which to represent itself.
        /// </para>
        /// </remarks>
        internal bool DrawThemeBackground( ref UIElementDrawParams drawParams, int part, int state, Rectangle rect, Rectangle clipRect )
		{
			// Delegates without excluding the content area.
			if ( ! XPThemes.ThemesSupported )
				return false;

            return this.DrawThemeBackground ( ref drawParams, part, state, rect, clipRect, false );
        }

        /// <summary>
		/// Called to draw a theme background.
		/// </summary>
        /// <param name="drawParams">UIElementDrawParams for element being drawn.</param>
        /// <param name="part">Part ID (<see cref="XPThemes.NativeWindowMethods.CP" />).</param>
        /// <param name="state">State ID.</param>
        /// <param name="rect">Rectangle specifying the rectangle in which the control part is to be drawn.</param>
        /// <param name="clipRect">For a partially transparent background, specifies the region of the part that draws the background.</param>
        /// <param name="excludeContentArea">If true then contents content area will be excluded from drawing.</param>
        ///                     
        /// <returns>If the method succeeds true is returned otherwise false.</returns>
        /// <remarks>
        /// <para>if hTheme is NULL, false will be returned.</para>
        /// <para>
        /// Microsoft Windows offers visual styles for applications. These permit an application to use a customized appearance with which to represent itself.
        /// </para>
        /// </remarks>
        internal bool DrawThemeBackground( ref UIElementDrawParams drawParams, int part, int state, Rectangle rect, Rectangle clipRect, bool excludeContentArea )
		{
			// Mirroring and drawing adjustment run before either rendering path, so the managed
			// and native paths receive the same rectangle.
			drawParams.MirrorRectIfNeeded( ref rect, false );
			drawParams.AdjustForDrawing( ref rect );

			// The managed path is called with alpha blending enabled, passing the draw-phase alpha
			// settings through.
			if ( XPThemes.UseVisualStyleRenderer )
				return ThemeItemBaseManagedFallback.DrawThemeBackground( this.className, drawParams.Graphics, part, state, rect, clipRect, excludeContentArea, true, drawParams.AlphaBlendMode, drawParams.DrawPhaseAlphaLevel );

			try
			{
                // Security change in the SDK means that elevation of privilege from
                // 'FullTrust' to 'UnmngedCode' need to be performed by the calling assembly.
                //
                // We may not be within an Assert frame, which will cause an exception if we try and
                // Assert again. See Utilities.CanAssert.
                //
                SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

                if (Utilities.CanAssert)
                    perm.Assert();

				return this.DrawThemeBackgroundUnsafe( ref drawParams, part, state, rect, clipRect, excludeContentArea );
			}
			catch
			{
				return false;
			}
		}

        /// <summary>
        /// Returns false when themes are unsupported, no handle or DC is available, or any step
        /// throws; every native object created here is freed in the finally block.
        /// </summary>
        private bool DrawThemeBackgroundUnsafe( ref UIElementDrawParams drawParams, int part, int state, Rectangle rect, Rectangle clipRect, bool excludeContentArea )
		{
			Graphics graphics = drawParams.Graphics;

			if ( ! XPThemes.ThemesSupported ) 
				return false; 

			// A zero width or height has nothing to draw and counts as success, so callers do not
			// treat an empty rectangle as a failure.
			if ( rect.Width == 0 || rect.Height == 0 )
				return true;

			IntPtr hTheme;
			IntPtr htmpTheme = IntPtr.Zero;

            if ( this.GetThemeHandle( ref drawParams, out hTheme ) )
				htmpTheme = hTheme;

			if ( hTheme == IntPtr.Zero )
				return false;

			IntPtr hdc = IntPtr.Zero;
			IntPtr hdcWindowsFormsSetsOnGraphics = IntPtr.Zero;
            IntPtr hOffscreenDC = IntPtr.Zero;
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr hOriginalBitmap = IntPtr.Zero;
            int savedDC = 0;
            IntPtr hRegion = IntPtr.Zero;

			try
			{
				// Both rectangles are converted from world to device coordinates because the
				// native theme API draws on the raw DC and ignores the Graphics transform; the
				// corners are transformed so size is recomputed from the transformed points.
				Point[] ptArray = new Point[ 4 ];
				ptArray[ 0 ] = rect.Location;
				ptArray[ 1 ] = clipRect.Location;
				ptArray[ 2 ] = new Point( rect.Right, rect.Bottom );
				ptArray[ 3 ] = new Point( clipRect.Right, clipRect.Bottom );

				graphics.TransformPoints( System.Drawing.Drawing2D.CoordinateSpace.Device, System.Drawing.Drawing2D.CoordinateSpace.World, ptArray );
				rect.Location = ptArray[ 0 ];
				clipRect.Location = ptArray[ 1 ];
				rect.Size = new Size( ptArray[ 2 ].X - ptArray[ 0 ].X, ptArray[ 2 ].Y - ptArray[ 0 ].Y );
				clipRect.Size = new Size( ptArray[ 3 ].X - ptArray[ 1 ].X, ptArray[ 3 ].Y - ptArray[ 1 ].Y );

                hdcWindowsFormsSetsOnGraphics = drawParams.NativeDC;

				if ( hdcWindowsFormsSetsOnGraphics == IntPtr.Zero )
                    hdc = graphics.GetHdc();
                else
                    hdc = hdcWindowsFormsSetsOnGraphics;
                
                if ( hdc == IntPtr.Zero )
					return false;

                // SaveDC is taken before clipping changes so the finally block can undo the
                // excluded content area and any selected region with one RestoreDC.
                if ( excludeContentArea )
                {
                    // Save the DC for the 'RestoreDC' as we must do at the end of the method 
                    savedDC = XPThemes.NativeWindowMethods.SaveDC(hdc);

                    XPThemes.NativeWindowMethods.RECT pRect = new XPThemes.NativeWindowMethods.RECT(rect);
                    XPThemes.NativeWindowMethods.RECT pContentRect = pRect;
                    XPThemes.NativeWindowMethods.GetThemeBackgroundContentRect(hTheme, hdc, part, state, ref pRect, ref pContentRect);
                    // ExcludeClipRect takes the right and bottom edges, not width and height,
                    // which is why the RECT fields are passed as they are.
                    XPThemes.NativeWindowMethods.ExcludeClipRect( hdc, pContentRect.left, pContentRect.top, pContentRect.right, pContentRect.bottom );
                }

                Region themedElementRegion = drawParams.themedElementRegion;

                if (themedElementRegion != null)
                {
                    // The 'RestoreDC' is done in the finally block so the resources are all cleaned up properly
                    if (savedDC == 0)
                        savedDC = XPThemes.NativeWindowMethods.SaveDC(hdc);

                    // GetHrgn creates a native region owned by this method, which is deleted in
                    // the finally block after the DC has been restored.
                    hRegion = themedElementRegion.GetHrgn(graphics);
                    NativeWindowMethods.SelectClipRgnApi(hdc, hRegion);
                }

				int alphaLevel = drawParams.DrawPhaseAlphaLevel;

				// The offscreen path is taken when themed drawing must be mirrored, or when
				// optimized alpha blending applies with a partial level between 1 and 254;
				// otherwise the part is drawn straight onto the target DC.
				if ( drawParams.ShouldMirrorThemedDrawing == false && ( drawParams.AlphaBlendMode != AlphaBlendMode.Optimized || alphaLevel <= 0 || alphaLevel >= 255 ) )
				{
                    XPThemes.NativeWindowMethods.RECT pRect = new XPThemes.NativeWindowMethods.RECT(rect);
                    XPThemes.NativeWindowMethods.RECT pClipRect = new XPThemes.NativeWindowMethods.RECT(clipRect);

					XPThemes.NativeWindowMethods.DrawThemeBackground( hTheme, hdc, part, state, ref pRect, ref pClipRect );
				}
				else
				{
					hOffscreenDC = NativeWindowMethods.CreateCompatibleDC( hdc );
					// This path reads drawParams.ControlElement without a null check, so the
					// offscreen branch expects a control element to be present.
					Graphics cachedGraphics = DrawUtility.GetCachedGraphics( drawParams.ControlElement.Control );
					// The bitmap has the size of the part rectangle, so the part is drawn at the
					// origin of the offscreen DC rather than at its device position.
					hBitmap = NativeWindowMethods.CreateDibSection( hOffscreenDC, rect.Width, rect.Height, cachedGraphics );
					DrawUtility.ReleaseCachedGraphics( cachedGraphics );
					hOriginalBitmap = NativeWindowMethods.SelectObject( hOffscreenDC, hBitmap );

					// 0x00CC0020 is SRCCOPY
					NativeWindowMethods.BitBlt( hOffscreenDC, 0, 0, rect.Width, rect.Height, hdc, rect.X, rect.Y, 0x00CC0020 );

					XPThemes.NativeWindowMethods.RECT pRect = new XPThemes.NativeWindowMethods.RECT( 0, 0, rect.Width, rect.Height );
					XPThemes.NativeWindowMethods.RECT pClipRect = pRect;
					uint prevLayout = 0;

					// The layout is switched to right-to-left only around the draw call and
					// restored right after, so the offscreen DC keeps its original layout for the
					// blit that follows.
					if ( drawParams.ShouldMirrorThemedDrawing )
					{
						prevLayout = XPThemes.NativeWindowMethods.GetLayout( hOffscreenDC );
						XPThemes.NativeWindowMethods.SetLayout( hOffscreenDC, (uint)XPThemes.NativeWindowMethods.GDILayoutFlags.LayoutRTL );
					}

					XPThemes.NativeWindowMethods.DrawThemeBackground( hTheme, hOffscreenDC, part, state, ref pRect, ref pClipRect );

					if ( drawParams.ShouldMirrorThemedDrawing )
						XPThemes.NativeWindowMethods.SetLayout( hOffscreenDC, prevLayout );

					// AlphaBlend receives the opacity shifted into the source-constant-alpha byte;
					// for example a level of 128 becomes 128 * 65536 = 8388608.
					int alphaOpacity = alphaLevel * 65536;
					// set the area that we'll restrict drawing to to the intersection of the original
					// rectangle that we had to draw as well as the clipping region.
					//
					Rectangle drawRectangle = rect;
					// The blend covers only the overlap of the part rectangle and the clip
					// rectangle, and the source offset is measured from the part's origin; for
					// rect at (10,10) and clip at (15,10), the source starts at (5,0) in the
					// bitmap.
					drawRectangle.Intersect(clipRect); 

					NativeWindowMethods.AlphaBlend(hdc, drawRectangle.X, drawRectangle.Y, drawRectangle.Width, drawRectangle.Height, hOffscreenDC, drawRectangle.X - rect.X, drawRectangle.Y - rect.Y, drawRectangle.Width, drawRectangle.Height, alphaOpacity);
				}

				return true;
			}
			catch ( Exception )
			{
				return false;
			}
			finally
			{
				// Restore the DC if it was saved
                if ( hdc != IntPtr.Zero && savedDC != 0 )
                    XPThemes.NativeWindowMethods.RestoreDC( hdc, savedDC ); 

                // A DC supplied through NativeDC belongs to the caller and is never released here;
                // only a DC obtained from GetHdc is returned.
                if (hdc != IntPtr.Zero && hdcWindowsFormsSetsOnGraphics == IntPtr.Zero)
					Utilities.ReleaseGraphicsHdc( graphics, hdc );

				// The original bitmap is selected back into the offscreen DC before the DIB
				// section is deleted, because a bitmap still selected into a DC cannot be deleted.
				if ( hBitmap != IntPtr.Zero )
				{
					NativeWindowMethods.SelectObject( hOffscreenDC, hOriginalBitmap );
					NativeWindowMethods.DeleteObject( hBitmap );
				}

                if ( hOffscreenDC != IntPtr.Zero )
                    NativeWindowMethods.DeleteDC( hOffscreenDC );

				// Cleanup the temp region, if it was created
                if ( IntPtr.Zero != hRegion )
                    NativeWindowMethods.DeleteObject(hRegion);

				// Only a handle opened for a specific control window is closed here; the cached
				// class handle from ThemeHandle is kept for reuse.
				if ( IntPtr.Zero != htmpTheme )
					XPThemes.NativeWindowMethods.CloseThemeData( htmpTheme );
			}
		}

		/// <summary>
		/// Called to draw a theme background.
		/// </summary>
		/// <param name="part">Part ID (<see cref="XPThemes.NativeWindowMethods.CP" />).</param>
		/// <param name="state">State ID.</param>
		/// <param name="rect">Rectangle specifying the rectangle in which the control part is to be drawn.</param>
		/// <param name="clipRect">For a partially transparent background, specifies the region of the part that draws the background.</param>
		///                     
		/// <returns>If the method succeeds true is returned otherwise false.</returns>
		///                     
		/// <remarks>
		/// <para>if hTheme is NULL, false will be returned.</para>
		/// <para>
		/// Microsoft Windows offers visual styles for applications. These permit an application to use a customized appearance with which to represent itself.
		/// </para>
		/// </remarks>
		internal bool DrawThemeBackground( Graphics g, int part, int state, Rectangle rect, Rectangle clipRect )
		{
			if ( XPThemes.UseVisualStyleRenderer )
				return ThemeItemBaseManagedFallback.DrawThemeBackground( this.className, g, part, state, rect, clipRect, false, false, AlphaBlendMode.Disabled, 255 );

			return this.DrawThemeBackgroundUnsafe( g, part, state, rect, clipRect );
		}

		/// <summary>
		/// Draws with the cached class handle only, so no per-window handle is opened or closed
		/// here; a null Graphics throws rather than returning false.
		/// </summary>
		private bool DrawThemeBackgroundUnsafe( Graphics g, int part, int state, Rectangle rect, Rectangle clipRect )
		{
			if ( null == g )
				throw new ArgumentNullException( );

			if ( ! XPThemes.ThemesSupported ) 
				return false; 

			IntPtr hTheme = this.ThemeHandle;

			if ( hTheme == IntPtr.Zero )
				return false;

			IntPtr hdc = IntPtr.Zero;

			try
			{
                // Security change in the SDK means that elevation of privilege from
                // 'FullTrust' to 'UnmngedCode' need to be performed by the calling assembly.
                //
                // We may not be within an Assert frame, which will cause an exception if we try and
                // Assert again. See Utilities.CanAssert.
                //
                SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ); 

                if (Utilities.CanAssert)
                    perm.Assert(); 

				Point[] ptArray = new Point[ 4 ];
				ptArray[ 0 ] = rect.Location;
				ptArray[ 1 ] = clipRect.Location;
				ptArray[ 2 ] = new Point( rect.Right, rect.Bottom );
				ptArray[ 3 ] = new Point( clipRect.Right, clipRect.Bottom );

                g.TransformPoints( System.Drawing.Drawing2D.CoordinateSpace.Device, System.Drawing.Drawing2D.CoordinateSpace.World, ptArray );
				rect.Location = ptArray[ 0 ];
				clipRect.Location = ptArray[ 1 ];
				rect.Size = new Size( ptArray[ 2 ].X - ptArray[ 0 ].X, ptArray[ 2 ].Y - ptArray[ 0 ].Y );
				clipRect.Size = new Size( ptArray[ 3 ].X - ptArray[ 1 ].X, ptArray[ 3 ].Y - ptArray[ 1 ].Y );

				// The DC is always taken from the Graphics here and always released afterwards,
				// unlike the draw-params overloads that may reuse NativeDC.
				hdc = g.GetHdc();

				if ( hdc == IntPtr.Zero )
					return false;

                XPThemes.NativeWindowMethods.RECT pRect = new XPThemes.NativeWindowMethods.RECT(rect);
                XPThemes.NativeWindowMethods.RECT pClipRect = new XPThemes.NativeWindowMethods.RECT(clipRect);

				XPThemes.NativeWindowMethods.DrawThemeBackground( hTheme, hdc, part, state, ref pRect, ref pClipRect );

				return true;
			}
			catch ( Exception )
			{
				return false;
			}
			finally
			{
				if ( hdc != IntPtr.Zero )
					Utilities.ReleaseGraphicsHdc( g, hdc );
			}
		}
		#endregion // DrawThemeBackground

		#region DrawThemeEdge

        /// <summary>
		/// Called to draw a theme border.
		/// </summary>
		/// <param name="part">Part ID (<see cref="XPThemes.NativeWindowMethods.CP" />).</param>
		/// <param name="state">State ID.</param>
		/// <param name="rect">Rectangle specifying the rectangle in which the control part is to be drawn.</param>
        /// <param name="edgeFlags">Flags specifying Edge style and type.<para>See<see cref="XPThemes.NativeWindowMethods.BorderEdge"/></para></param>
        /// <param name="borderFlags">Flags controlling the appearance of the border.<para>See<see cref="XPThemes.NativeWindowMethods.BorderFlags"/></para></param>
        ///         <remarks>
        /// <para>
        /// Microsoft Windows offers visual styles for applications. 
        /// When visual styles are disabled or not available (such as when running on a previous version of Windows),
        /// the DrawThemeBorder() function performs no operation. 
        /// </para>
        /// </remarks>
		internal bool DrawThemeEdge(ref UIElementDrawParams drawParams, int part, int state, Rectangle rect, XPThemes.NativeWindowMethods.BorderEdge edgeFlags, XPThemes.NativeWindowMethods.BorderFlags borderFlags)
		{
			if ( XPThemes.UseVisualStyleRenderer )
				return ThemeItemBaseManagedFallback.DrawThemeEdge( this.className, drawParams.Graphics, part, state, rect, edgeFlags, borderFlags );

			return this.DrawThemeEdgeUnsafe( ref drawParams, part, state, rect, edgeFlags, borderFlags );
		}

		/// <summary>
		/// Returns false when themes are unsupported, no handle or DC is available, or the native
		/// call throws.
		/// </summary>
		private bool DrawThemeEdgeUnsafe(ref UIElementDrawParams drawParams, int part, int state, Rectangle rect, XPThemes.NativeWindowMethods.BorderEdge edgeFlags, XPThemes.NativeWindowMethods.BorderFlags borderFlags)
		{
			Graphics graphics = drawParams.Graphics;

			if ( ! XPThemes.ThemesSupported ) 
				return false; 

			IntPtr hTheme;
			IntPtr htmpTheme = IntPtr.Zero;

            if ( this.GetThemeHandle( ref drawParams, out hTheme ) )
				htmpTheme = hTheme;

			if ( hTheme == IntPtr.Zero )
				return false;

			IntPtr hdc = IntPtr.Zero;
            IntPtr hdcWindowsFormsSetsOnGraphics = IntPtr.Zero;
			try
			{
                // Security change in the SDK means that elevation of privilege from
                // 'FullTrust' to 'UnmngedCode' need to be performed by the calling assembly.
                //
                SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ); 

                perm.Assert();

				Point[] ptArray = new Point[ 2 ];
				ptArray[ 0 ] = rect.Location;
				ptArray[ 1 ] = new Point( rect.Right, rect.Bottom );

				graphics.TransformPoints( System.Drawing.Drawing2D.CoordinateSpace.Device, System.Drawing.Drawing2D.CoordinateSpace.World, ptArray );
				rect.Location = ptArray[ 0 ];
				rect.Size = new Size( ptArray[ 1 ].X - ptArray[ 0 ].X, ptArray[ 1 ].Y - ptArray[ 0 ].Y );

                hdcWindowsFormsSetsOnGraphics = drawParams.NativeDC;

				if ( hdcWindowsFormsSetsOnGraphics == IntPtr.Zero )
                    hdc = graphics.GetHdc();
                else
                    hdc = hdcWindowsFormsSetsOnGraphics;
                
                if ( hdc == IntPtr.Zero )
					return false;

				XPThemes.NativeWindowMethods.RECT pRect = new XPThemes.NativeWindowMethods.RECT( rect );
                XPThemes.NativeWindowMethods.RECT pContentRect;
				// The content rectangle is an output of DrawThemeEdge and is not used afterwards.
				pContentRect = new XPThemes.NativeWindowMethods.RECT( );

				XPThemes.NativeWindowMethods.DrawThemeEdge( hTheme, hdc, part, state, ref pRect
					, (uint)edgeFlags, (uint)borderFlags, ref pContentRect );

				return true;
			}
			catch ( Exception )
			{
				return false;
			}
			finally
			{
                if (hdc != IntPtr.Zero && hdcWindowsFormsSetsOnGraphics == IntPtr.Zero)
					Utilities.ReleaseGraphicsHdc( graphics, hdc );

				if ( IntPtr.Zero != htmpTheme )
					XPThemes.NativeWindowMethods.CloseThemeData( htmpTheme );
			}
		}

		#endregion // DrawThemeEdge

		#region GetThemeItemSize

		internal Size GetThemeItemSize( ref UIElementDrawParams drawParams, int part, int state )
		{
			if ( XPThemes.UseVisualStyleRenderer )
				return ThemeItemBaseManagedFallback.GetThemeItemSize( this.className, drawParams.Graphics, part, state );
			
				return this.GetThemeItemSizeUnsafe( ref drawParams, part, state );
		}

		/// <summary>
		/// Reads drawParams.ControlElement.Control without a null check, so a control element is
		/// expected; the part size is asked for with TS_DRAW.
		/// </summary>
		private Size GetThemeItemSizeUnsafe( ref UIElementDrawParams drawParams, int part, int state )
		{
			Graphics graphics = drawParams.Graphics;

			if ( ! XPThemes.ThemesSupported ) 
				return Size.Empty; 

			IntPtr hTheme;
			IntPtr htmpTheme = IntPtr.Zero;
            Control control = drawParams.ControlElement.Control;

            if ( this.GetThemeHandle( control, out hTheme ) )
                htmpTheme = hTheme;

			if ( hTheme == IntPtr.Zero )
				return Size.Empty;

            IntPtr hdc = IntPtr.Zero;
            IntPtr hdcWindowsFormsSetsOnGraphics = IntPtr.Zero;
			try
			{
				// Security change in the SDK means that elevation of privilege from
				// 'FullTrust' to 'UnmngedCode' need to be performed by the calling assembly.
				//
				// We may not be within an Assert frame, which will cause an exception if we try and
				// Assert again. See Utilities.CanAssert.
				//
				SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

                if (Utilities.CanAssert)
                    perm.Assert();

                hdcWindowsFormsSetsOnGraphics = drawParams.NativeDC;

				if ( hdcWindowsFormsSetsOnGraphics == IntPtr.Zero )
                    hdc = graphics.GetHdc();
                else
                    hdc = hdcWindowsFormsSetsOnGraphics;
                
                if ( hdc == IntPtr.Zero )
					return Size.Empty;

                XPThemes.NativeWindowMethods.SIZE pSize;
				pSize = new XPThemes.NativeWindowMethods.SIZE();

				XPThemes.NativeWindowMethods.GetThemePartSize( hTheme, hdc, part, state, IntPtr.Zero, XPThemes.NativeWindowMethods.ThemeSize.TS_DRAW, ref pSize );

                Size size = new Size( pSize.Width, pSize.Height );

                // Sizes of all parts other than radio buttons (2) and check boxes (3)
                // are converted to the scaled DPI.
                if (part != 2 && part != 3)
                {
                    size = DpiUtilities.ConvertToScaledDpi(control, size);
                }

				return size;
			}
			catch ( Exception )
			{
				return Size.Empty;
			}
			finally
			{
                if (hdc != IntPtr.Zero && hdcWindowsFormsSetsOnGraphics == IntPtr.Zero)
					Utilities.ReleaseGraphicsHdc( graphics, hdc );

				if( IntPtr.Zero != htmpTheme )
					XPThemes.NativeWindowMethods.CloseThemeData( htmpTheme );
			}
		}

        /// <summary>
		/// Called to retrieve the size of the theme part.
		/// </summary>
		/// <param name="part">Part ID (<see cref="XPThemes.NativeWindowMethods.Part" />).</param>
		/// <param name="state">State ID.</param>
        /// <returns></returns>
		///
		/// <remarks>
		/// <para>
        /// Called to retrieve the size of the theme part.
        /// The system offers a system drawn box size scheme based on the users class font size
        /// and two theme drawn box size schemes: minimum box size and standard box size.
        /// If Part is a radio button or a check box, hdc is specified, and eSize is
        /// TS_DRAW, then the size returned from GetThemePartSize is based on the class font
        /// size. The user may then adjust their font size (120 dpi vs 96 dpi) and call
        /// GetThemePartSize again with the same variables except the hdc is
        /// different. When this occurs, the size returned will be different.
        /// </para>
		/// </remarks>
        internal Size GetThemeItemSize(Graphics g, int part, int state)
		{
            return this.GetThemeItemSize(null, g, part, state, XPThemes.NativeWindowMethods.ThemeSize.TS_DRAW);
		}

		internal Size GetThemeItemSize(Control control, Graphics g, int part, int state)
		{
            return this.GetThemeItemSize(control, g, part, state, XPThemes.NativeWindowMethods.ThemeSize.TS_DRAW);
		}

		/// <summary>
		/// Called to retrieve the size of the theme part.
		/// </summary>
		/// <param name="part">Part ID (<see cref="XPThemes.NativeWindowMethods.Part" />).</param>
		/// <param name="state">State ID.</param>
        /// <param name="themeSize">Specifies the basis for size determination. See <see cref="XPThemes.NativeWindowMethods.ThemeSize"/></param>
        /// <returns></returns>
		///
		/// <remarks>
		/// <para>
        /// Called to retrieve the size of the theme part.
        /// The system offers a system drawn box size scheme based on the users class font size
        /// and two theme drawn box size schemes: minimum box size and standard box size.
        /// Part type is <see cref="XPThemes.NativeWindowMethods.CP" /> for check boxes.
        /// Part type is <see cref="XPThemes.NativeWindowMethods.CP" /> for radio buttons.
        /// </para>
		/// </remarks>
		internal Size GetThemeItemSize(Graphics g, int part, int state, XPThemes.NativeWindowMethods.ThemeSize themeSize)
		{
            return this.GetThemeItemSize(null, g, part, state, themeSize);
		}

		/// <summary>
		/// The managed path ignores both the control and themeSize and always asks for the draw
		/// size.
		/// </summary>
		internal Size GetThemeItemSize(Control control, Graphics g, int part, int state, XPThemes.NativeWindowMethods.ThemeSize themeSize)
		{
			if ( XPThemes.UseVisualStyleRenderer )
				return ThemeItemBaseManagedFallback.GetThemeItemSize( this.className, g, part, state );

			return this.GetThemeItemSizeUnsafe( control, g, part, state, themeSize );
		}

		private Size GetThemeItemSizeUnsafe(Graphics g, int part, int state, XPThemes.NativeWindowMethods.ThemeSize themeSize)
		{
            return this.GetThemeItemSizeUnsafe(null, g, part, state, themeSize);
        }

		/// <summary>
		/// With a null control, GetThemeHandle falls back to the cached class handle; a null
		/// Graphics throws rather than returning Size.Empty.
		/// </summary>
		private Size GetThemeItemSizeUnsafe(Control control, Graphics g, int part, int state, XPThemes.NativeWindowMethods.ThemeSize themeSize)
		{
			if ( null == g )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_175") );

			if ( ! XPThemes.ThemesSupported ) 
				return Size.Empty; 

			IntPtr hTheme;
			IntPtr htmpTheme = IntPtr.Zero;
			// Only a handle opened for the control is recorded, so the cached class handle is
			// never closed by this method.
			if ( this.GetThemeHandle( control, out hTheme ) )
				htmpTheme = hTheme;

			if ( hTheme == IntPtr.Zero )
				return Size.Empty;

			IntPtr hdc = IntPtr.Zero;
			try
			{
                // Security change in the SDK means that elevation of privilege from
                // 'FullTrust' to 'UnmngedCode' need to be performed by the calling assembly.
                //
                // We may not be within an Assert frame, which will cause an exception if we try and
                // Assert again. See Utilities.CanAssert.
                //
                SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ); 

                if (Utilities.CanAssert)
                    perm.Assert(); 

				hdc = g.GetHdc();

				if ( hdc == IntPtr.Zero )
					return Size.Empty;

				XPThemes.NativeWindowMethods.SIZE pSize;
				pSize = new XPThemes.NativeWindowMethods.SIZE( );

                XPThemes.NativeWindowMethods.GetThemePartSize( hTheme, hdc, part, state, IntPtr.Zero, themeSize, ref pSize );

                Size size = new Size( pSize.Width, pSize.Height );

                // Sizes of all parts other than radio buttons (2) and check boxes (3)
                // are converted to the scaled DPI.
                if (part != 2 && part != 3)
                {
                    size = DpiUtilities.ConvertToScaledDpi(control, size);
                }

                return size;
			}
			catch ( Exception )
			{
				return Size.Empty;
			}
			finally
			{
				if ( hdc != IntPtr.Zero )
					Utilities.ReleaseGraphicsHdc( g, hdc );

				if ( IntPtr.Zero != htmpTheme )
					XPThemes.NativeWindowMethods.CloseThemeData( htmpTheme );
			}
		}

		#endregion // GetThemeItemSize

        /// <summary>
        /// Draws a part that has a fixed system size into a destination of a different size by
        /// rendering it at its own size into a bitmap and stretching that bitmap.
        /// </summary>
        internal bool DrawSystemSizeItemPart(ref UIElementDrawParams drawParams, int part, int state, Rectangle destination)
        {
            Bitmap bitmap = null;
            Graphics bitmapGraphics = null;

            Size sizeOptimal = this.GetThemeItemSize(ref drawParams, part, state);

            // When the part already has the requested size it is drawn directly
            if (sizeOptimal == destination.Size || sizeOptimal.IsEmpty)
                return this.DrawThemeBackground(ref drawParams, part, state, destination, drawParams.InvalidRect);

            try
            {
                // Mirroring and adjustment are applied here because the bitmap path draws with
                // Graphics.DrawImage, which does not go through DrawThemeBackground's own
                // adjustment for the destination.
                drawParams.MirrorRectIfNeeded(ref destination, false);
                drawParams.AdjustForDrawing(ref destination);

                // Draw the part at its optimal size into a bitmap and stretch it into the destination
                Rectangle optimalRect = new Rectangle(0, 0, sizeOptimal.Width, sizeOptimal.Height);

                bitmap = new Bitmap(optimalRect.Width, optimalRect.Height, drawParams.Graphics);
                bitmapGraphics = Graphics.FromImage(bitmap);
                bitmapGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                bitmapGraphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                // The bitmap overload of DrawThemeBackground uses the cached class handle and
                // ignores draw params, so no alpha or mirroring is applied to the bitmap contents.
                bool result = this.DrawThemeBackground(bitmapGraphics, part, state, optimalRect, optimalRect);

                drawParams.Graphics.DrawImage(bitmap, destination.Left, destination.Top, destination.Width, destination.Height);

                return result;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (bitmapGraphics != null)
                    bitmapGraphics.Dispose();

                if (bitmap != null)
                    bitmap.Dispose();
            }
        }

		internal Color GetThemeColor( int part, int state, ThemeColorProperty property )
		{
			if ( XPThemes.UseVisualStyleRenderer )
				return ThemeItemBaseManagedFallback.GetThemeColor( this.className, part, state, property );

			return this.GetThemeColorUnsafe( part, state, property );
		}

		/// <summary>
		/// Returns Color.Empty when no theme is active, no handle is available, or the native call
		/// throws.
		/// </summary>
		private Color GetThemeColorUnsafe( int part, int state, ThemeColorProperty property )
		{
			if ( ! XPThemes.IsThemeActive )
				return Color.Empty; 

			IntPtr hTheme = this.ThemeHandle;
			int color = 0;

			if ( hTheme == IntPtr.Zero )
				return System.Drawing.Color.Empty;

			try
			{
				GetThemeColorApi( hTheme, part, state, (int)property, ref color );

				// The native value is a Win32 COLORREF, so FromWin32 is used to turn it into a
				// Color.
				return System.Drawing.ColorTranslator.FromWin32(color);
			}
			catch
			{
				return Color.Empty;
			}
        }

        private static int GetThemeColorApi( IntPtr hTheme, int part, int state, int property, ref int colorRef )
        {
            return XPThemes.NativeWindowMethods.GetThemeColor( hTheme, part, state, property, ref colorRef );
		}

		/// <summary>
		/// Retrieves color value of the color system property
		/// </summary>
		/// <param name="systemColor">The SystemColor whose value is to be returned.</param>
		/// <returns>A Color structure which is the system color defined by the argument.</returns>
		public Color GetThemeSystemColor( SystemColor systemColor )
		{
			// Values outside the SystemColor enumeration are rejected before any native call.
			if ( !Enum.IsDefined( typeof( SystemColor ), systemColor ) )
			{
                throw new InvalidEnumArgumentException("systemColor", (int)systemColor, typeof(SystemColor));
			}

            // An assert is needed here, since this call wraps calls to p/invokes
            SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            // cas becomes true only if the Assert and Demand both succeed; otherwise the switch
            // below maps to the managed SystemColors values.
            bool cas = false;
            try
            {
                if (Utilities.CanAssert)
                    perm.Assert();
                perm.Demand();
                cas = true;
            }
            catch { }

            if ( cas && XPThemes.IsThemeActive )
                return this.GetThemeSystemColorAPI( systemColor );

			switch (systemColor)
			{
				case SystemColor.ActiveBorder:
					return SystemColors.ActiveBorder;

				case SystemColor.ActiveCaption:
					return SystemColors.ActiveCaption;

				case SystemColor.ActiveCaptionText:
					return SystemColors.ActiveCaptionText;

				case SystemColor.AppWorkspace:
					return SystemColors.AppWorkspace;

				case SystemColor.Control:
					return SystemColors.Control;

				case SystemColor.ControlDark:
					return SystemColors.ControlDark;

				case SystemColor.ControlDarkDark:
					return SystemColors.ControlDarkDark;

				case SystemColor.ControlLight:
					return SystemColors.ControlLight;

				case SystemColor.ControlLightLight:
					return SystemColors.ControlLightLight;

				case SystemColor.ControlText:
					return SystemColors.ControlText;

				case SystemColor.Desktop:
					return SystemColors.Desktop;

				case SystemColor.GrayText:
					return SystemColors.GrayText;

				case SystemColor.Highlight:
					return SystemColors.Highlight;

				case SystemColor.HighlightText:
					return SystemColors.HighlightText;

				case SystemColor.HotTrack:
					return SystemColors.HotTrack;

				case SystemColor.InactiveBorder:
					return SystemColors.InactiveBorder;

				case SystemColor.InactiveCaption:
					return SystemColors.InactiveCaption;

				case SystemColor.InactiveCaptionText:
					return SystemColors.InactiveCaptionText;

				case SystemColor.Info:
					return SystemColors.Info;

				case SystemColor.InfoText:
					return SystemColors.InfoText;

				case SystemColor.Menu:
					return SystemColors.Menu;

				case SystemColor.MenuText:
					return SystemColors.MenuText;

				case SystemColor.ScrollBar:
					return SystemColors.ScrollBar;

				case SystemColor.Window:
					return SystemColors.Window;

				case SystemColor.WindowFrame:
					return SystemColors.WindowFrame;

				case SystemColor.WindowText:
					return SystemColors.WindowText;

				// Unreachable for valid input after the IsDefined check, but keeps the method
				// returning a value for every enumeration member.
				default:
					return System.Drawing.Color.Empty;
			}
		}

        /// <summary>
        /// Uses the cached class handle, which is zero under the managed renderer or when opening
        /// failed.
        /// </summary>
        private Color GetThemeSystemColorAPI( SystemColor systemColor )
        {
            int colorRef = XPThemes.NativeWindowMethods.GetThemeSysColor( this.ThemeHandle, (int)systemColor );
            return System.Drawing.ColorTranslator.FromWin32( colorRef );
        }

		/// <summary>
		/// called to clear out any cached values when the theme data is closed
		/// </summary>
		protected virtual void ThemeHandleReset( )
		{
		}

		#endregion // Public Methods

		#region ThemeItemBaseManagedFallback class

		// Managed code path that renders the theme parts through the VisualStyleRenderer.
		private static class ThemeItemBaseManagedFallback
		{
			public static bool DrawThemeBackground( string className, Graphics grfx, int partId, int stateId, Rectangle rect, Rectangle clipRect, bool excludeContentArea, bool isAlphaBlended, AlphaBlendMode alphaBlendMode, short alphaLevel )
			{
				if ( null == grfx )
					throw new ArgumentNullException( );

				try
				{
					if ( !XPThemes.ThemesSupported )
						return false;

					if ( rect.Width == 0 || rect.Height == 0 )
						return true;

					if ( null == grfx )
						throw new ArgumentNullException( );

					// Elements that the current visual style does not define are reported as
					// failure rather than drawn.
					VisualStyleElement element = VisualStyleElement.CreateElement( className, partId, stateId );

					if ( ! VisualStyleRenderer.IsElementDefined( element ) )
						return false;

					VisualStyleRenderer renderer = new VisualStyleRenderer( element );
					Region region = null;

					if ( excludeContentArea )
					{
						// The current clip is kept so it can be put back after the content area
						// has been excluded.
						region = grfx.Clip;
						ExcludeContentArea( renderer, grfx, rect, clipRect );
					}

					if ( IsAlphaBlended( isAlphaBlended, alphaBlendMode, alphaLevel ) ) 
						RenderAlphaBlendedBackground( renderer, grfx, rect, clipRect, alphaLevel );
					else
						renderer.DrawBackground( grfx, rect, clipRect );

					if ( null != region )
					{
						// Setting Clip copies the region, so the saved region can be disposed
						// right after.
						grfx.Clip = region;
						region.Dispose( );
					}
				}
				catch ( Exception  )
				{
					return false;
				}

				return true;
			}

			public static bool DrawThemeEdge( string className, Graphics grfx, int partId, int stateId, Rectangle bounds, XPThemes.NativeWindowMethods.BorderEdge borderEdge, XPThemes.NativeWindowMethods.BorderFlags borderFlags )
			{
				if ( null == grfx )
					throw new ArgumentNullException( );

				try
				{
					VisualStyleElement element = VisualStyleElement.CreateElement( className, partId, stateId );

					if ( VisualStyleRenderer.IsElementDefined( element ) )
					{
						Edges edges = EdgesFromBorderFlags( borderFlags );
						EdgeStyle edgeStyle = EdgeStyleFromBorderEdge( borderEdge );
						EdgeEffects edgeEffects = EdgeEffectsFromBorderFlags( borderFlags );

						VisualStyleRenderer renderer = new VisualStyleRenderer( element );
						renderer.DrawEdge( grfx, bounds, edges, edgeStyle, edgeEffects );
						return true;
					}
				}
				catch ( Exception  )
				{
				}

				return false;
			}

			public static bool DrawThemeText( string className, Graphics grfx, string text, bool enabled, StringFormat stringFormat, int partId, int stateId, Rectangle bounds )
			{
				if ( null == grfx )
					throw new ArgumentNullException( );

				if ( null == text || 0 == text.Length )
					return true;

				try
				{
					VisualStyleElement element = VisualStyleElement.CreateElement( className, partId, stateId );

					if ( VisualStyleRenderer.IsElementDefined( element ) )
					{
						TextFormatFlags flags = DrawUtility.TextFormatFlagsFromStringFormat( stringFormat );
						bool forceGrayed = ! enabled;

						VisualStyleRenderer renderer = new VisualStyleRenderer( element );
						renderer.DrawText( grfx, bounds, text, forceGrayed, flags );
						return true;
					}
				}
				catch ( Exception  )
				{
				}

				return false;
			}

			public static Rectangle GetThemeBackgroundContentRect( string className, Graphics grfx, int partId, int stateId, Rectangle bounds, bool transformRect )
			{
				if ( null == grfx )
					throw new ArgumentNullException( );

				try
				{
					VisualStyleElement element = VisualStyleElement.CreateElement( className, partId, stateId );

					if ( VisualStyleRenderer.IsElementDefined( element ) )
					{
						if ( transformRect )
							TransformRectangle( ref bounds, grfx );

						VisualStyleRenderer renderer = new VisualStyleRenderer( element );
						return renderer.GetBackgroundContentRectangle( grfx, bounds );
					}
				}
				catch ( Exception  )
				{
				}

				return Rectangle.Empty;
			}

			public static Rectangle GetThemeBackgroundExtent( string className, Graphics grfx, int partId, int stateId, Rectangle contentBounds, bool transformRect )
			{
				try
				{
					VisualStyleElement element = VisualStyleElement.CreateElement( className, partId, stateId );

					if ( VisualStyleRenderer.IsElementDefined( element ) )
					{
						VisualStyleRenderer renderer = new VisualStyleRenderer( element );
						return renderer.GetBackgroundExtent( grfx, contentBounds );
					}
				}
				catch ( Exception  )
				{
				}

				return Rectangle.Empty;
			}

			public static Color GetThemeColor( string className, int partId, int stateId, ThemeColorProperty themeColorProperty )
			{
				VisualStyleElement element = VisualStyleElement.CreateElement( className, partId, stateId );

				try
				{
					if ( VisualStyleRenderer.IsElementDefined( element ) )
					{
						ColorProperty cp = ColorPropertyFromThemeColorProperty( themeColorProperty );
						VisualStyleRenderer renderer = new VisualStyleRenderer( element );
						return renderer.GetColor( cp );
					}
				}
				catch ( Exception  )
				{
				}

				return Color.Empty;
			}

			public static Size GetThemeItemSize( string className, Graphics grfx, int partId, int stateId )
			{
				if ( null == grfx )
					throw new ArgumentNullException( );

				VisualStyleElement element = VisualStyleElement.CreateElement( className, partId, stateId );

				try
				{
					if ( VisualStyleRenderer.IsElementDefined( element ) )
					{
						VisualStyleRenderer renderer = new VisualStyleRenderer( element );
						return renderer.GetPartSize( grfx, ThemeSizeType.Draw );
					}
				}
				catch ( Exception  )
				{
				}

				return Size.Empty;
			}

			[System.Diagnostics.Conditional( "DEBUG" )]
			private static void AssertElementIsDefined( VisualStyleElement element, string callerName )
			{
				VisualStyleRenderer.IsElementDefined( element );
			}

			private static void ExcludeContentArea( VisualStyleRenderer renderer, Graphics grfx, Rectangle rect, Rectangle clipRect )
			{
				Rectangle roundRect = renderer.GetBackgroundContentRectangle( grfx, rect );

				// The current clip is widened by clipRect and then the content rectangle is
				// removed, so only the frame around the content is painted.
				using ( Region region = grfx.Clip )
				{
					region.Union( clipRect );
					region.Exclude( roundRect );
					grfx.Clip = region;
				}
			}

			/// <summary>
			/// Blending is used only for a partial level between 1 and 254; 0 and 255 draw
			/// directly.
			/// </summary>
			private static bool IsAlphaBlended( bool isAlphaBlended, AlphaBlendMode alphaBlendMode, short alphaLevel )
			{
				return isAlphaBlended
					&& alphaBlendMode != AlphaBlendMode.Disabled
					&& alphaLevel > 0 && alphaLevel < 255;
			}

			private static void RenderAlphaBlendedBackground( VisualStyleRenderer renderer, Graphics grfx, Rectangle rect, Rectangle clipRect, short alphaLevel )
			{
				// The part is drawn at the origin of an image of rect's size, then only the
				// overlap with clipRect is copied back with the given alpha; for rect at (10,10)
				// and clip at (15,10), the source starts at (5,0).
				using ( Bitmap offsceenImage = new Bitmap( rect.Width, rect.Height ) )
				{
					using ( Graphics offscreenGraphics = Graphics.FromImage( offsceenImage ) )
					{
						Rectangle offscreenRect = new Rectangle( 0, 0, rect.Width, rect.Height );
						renderer.DrawBackground( offscreenGraphics, offscreenRect, offscreenRect );

						Rectangle intBounds = rect;
						intBounds.Intersect( clipRect );

						offscreenRect.Location = new Point( intBounds.X - rect.X, intBounds.Y - rect.Y );
						offscreenRect.Size = intBounds.Size;

						DrawUtility.DrawImage( grfx, offsceenImage, alphaLevel, intBounds, offscreenRect, clipRect, (Imaging.ImageAttributes)null, false );
					}
				}
			}

			[System.Diagnostics.Conditional( "DEBUG" )]
			private static void ReportError( Exception ex, string methodName )
			{
			}

			private static void TransformRectangle( ref Rectangle rect, Graphics g )
			{
			}

			private static ColorProperty ColorPropertyFromThemeColorProperty( ThemeColorProperty prop )
			{
				// Names are matched case-insensitively; EDGEDKSHADOWCOLOR is renamed first because
				// ColorProperty spells that member differently.
				string name = Enum.GetName( typeof( ThemeColorProperty ), prop );

				if ( prop == ThemeColorProperty.EDGEDKSHADOWCOLOR )
					name = "EDGEDARKSHADOWCOLOR";

				return (ColorProperty)Enum.Parse( typeof( ColorProperty ), name, true );
			}

			private static EdgeEffects EdgeEffectsFromBorderFlags( XPThemes.NativeWindowMethods.BorderFlags borderFlags )
			{
				EdgeEffects effects = 0;

				// Each set BorderFlags bit adds its mapped effect; the mapping is taken as
				// written, including BF_FLAT to Soft and BF_SOFT to Flat.
				if ( 0 != ( (uint)borderFlags & (uint)XPThemes.NativeWindowMethods.BorderFlags.BF_MIDDLE ) ) effects |= EdgeEffects.FillInterior;
				if ( 0 != ( (uint)borderFlags & (uint)XPThemes.NativeWindowMethods.BorderFlags.BF_FLAT ) ) effects |= EdgeEffects.Soft;
				if ( 0 != ( (uint)borderFlags & (uint)XPThemes.NativeWindowMethods.BorderFlags.BF_MONO ) ) effects |= EdgeEffects.Mono;
				if ( 0 != ( (uint)borderFlags & (uint)XPThemes.NativeWindowMethods.BorderFlags.BF_SOFT ) ) effects |= EdgeEffects.Flat;

				return effects;
			}

			private static Edges EdgesFromBorderFlags( XPThemes.NativeWindowMethods.BorderFlags borderFlags )
			{
				// Each side bit set in the flags adds the matching edge; no side bits gives no
				// edges.
				Edges edges = 0;

				if ( 0 != ( (uint)borderFlags & (uint)XPThemes.NativeWindowMethods.BorderFlags.BF_BOTTOM ) ) edges |= Edges.Bottom;
				if ( 0 != ( (uint)borderFlags & (uint)XPThemes.NativeWindowMethods.BorderFlags.BF_DIAGONAL ) ) edges |= Edges.Diagonal;
				if ( 0 != ( (uint)borderFlags & (uint)XPThemes.NativeWindowMethods.BorderFlags.BF_LEFT ) ) edges |= Edges.Left;
				if ( 0 != ( (uint)borderFlags & (uint)XPThemes.NativeWindowMethods.BorderFlags.BF_RIGHT ) ) edges |= Edges.Right;
				if ( 0 != ( (uint)borderFlags & (uint)XPThemes.NativeWindowMethods.BorderFlags.BF_TOP ) ) edges |= Edges.Top;

				return edges;
			}

			private static EdgeStyle EdgeStyleFromBorderEdge( XPThemes.NativeWindowMethods.BorderEdge borderEdge )
			{
				// Edge values not listed fall back to Bump.
				switch ( borderEdge )
				{
					case XPThemes.NativeWindowMethods.BorderEdge.EDGE_BUMP: return EdgeStyle.Bump;
					case XPThemes.NativeWindowMethods.BorderEdge.EDGE_ETCHED: return EdgeStyle.Etched;
					case XPThemes.NativeWindowMethods.BorderEdge.BDR_RAISED: return EdgeStyle.Raised;
					case XPThemes.NativeWindowMethods.BorderEdge.BDR_SUNKEN: return EdgeStyle.Sunken;

					default: return EdgeStyle.Bump;
				}
			}
		}
		#endregion ThemeItemBaseManagedFallback class
    }
}
