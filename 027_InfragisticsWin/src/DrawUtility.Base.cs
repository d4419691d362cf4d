using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Infragistics.Win
{
	/// <summary>
	/// The members of DrawUtility its partial files call and none of them holds: screen DPI, the
	/// reference form's use count, alpha levels, mirrored gradients, vertical alignment and
	/// drawing an image in stretch-margin sections.
	/// </summary>
	public partial class DrawUtility
	{
		#region ScreenDpi

		/// <summary>
		/// The horizontal and vertical DPI of the screen (read once, and again after the user's
		/// display settings change).
		/// </summary>
		public static SizeF ScreenDpi
		{
			get
			{
				if ( screenDpi.IsEmpty )
				{
					SizeF dpi = new SizeF( 96f, 96f );
					try
					{
						using ( Graphics g = Graphics.FromHwnd( IntPtr.Zero ) )
							dpi = new SizeF( g.DpiX, g.DpiY );
					}
					catch ( Exception )
					{
					}

					screenDpi = dpi;
				}

				return screenDpi;
			}
		}

		#endregion // ScreenDpi

		#region InitUserPreferenceChanged

		private static void InitUserPreferenceChanged()
		{
			SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler( OnUserPreferenceChanged );
		}

		private static void OnUserPreferenceChanged( object sender, UserPreferenceChangedEventArgs e )
		{
			// The screen DPI and scaling are read again on next use.
			screenDpi = SizeF.Empty;
			scalingFactor = 0f;
			dpiAwareScalingFactor = 0f;
		}

		#endregion // InitUserPreferenceChanged

		#region UseGDIPlusTextRendering

		/// <summary>Whether text is drawn with GDI+ when a drawing call leaves it to the default.</summary>
		public static bool UseGDIPlusTextRendering
		{
			get { return useGDIPlusTextRendering; }
			set { useGDIPlusTextRendering = value; }
		}

		#endregion // UseGDIPlusTextRendering

		#region Increment/DecrementReferenceFormCounter

		// Counts the users of the reference form (and the cached graphics made from it) on this
		// thread; while there are none, the form is held only weakly so it can be collected.
		internal static void IncrementReferenceFormCounter()
		{
			referenceFormCounter++;
		}

		internal static void DecrementReferenceFormCounter()
		{
			if ( referenceFormCounter > 0 )
				referenceFormCounter--;

			if ( referenceFormCounter == 0 )
				s_referenceForm = null;
		}

		#endregion // Increment/DecrementReferenceFormCounter

		#region GetAlphaLevel

		/// <summary>
		/// The alpha level (0 to 255) to draw with: opaque when alpha blending is disabled or the
		/// alpha is Default/Opaque, 0 for Transparent, and <paramref name="alphaLevel"/> for
		/// UseAlphaLevel.
		/// </summary>
		internal static short GetAlphaLevel( AlphaBlendMode alphaBlendMode, Alpha alpha, short alphaLevel )
		{
			if ( alphaBlendMode == AlphaBlendMode.Disabled )
				return 255;

			switch ( alpha )
			{
				case Alpha.Transparent:
					return 0;
				case Alpha.UseAlphaLevel:
					return Math.Max( (short)0, Math.Min( (short)255, alphaLevel ) );
				default:
					return 255;
			}
		}

		#endregion // GetAlphaLevel

		#region GetAlphaBlendColor

		/// <summary>
		/// <paramref name="color"/> with its own alpha scaled by <paramref name="alphaLevel"/>
		/// (255 leaves it as it is; an empty color stays empty).
		/// </summary>
		internal static Color GetAlphaBlendColor( Color color, byte alphaLevel )
		{
			if ( alphaLevel == 255 || color.IsEmpty )
				return color;

			return Color.FromArgb( color.A * alphaLevel / 255, color );
		}

		#endregion // GetAlphaBlendColor

		#region MirrorGradient

		/// <summary>
		/// Flips a gradient left to right (for right-to-left layout): left-right gradients swap
		/// their colors, diagonal and left/right glass styles swap to their mirror style.
		/// </summary>
		internal static void MirrorGradient( ref GradientStyle gradientStyle, ref Color color1, ref Color color2 )
		{
			switch ( gradientStyle )
			{
				case GradientStyle.Horizontal:
					Color temp = color1;
					color1 = color2;
					color2 = temp;
					break;
				case GradientStyle.ForwardDiagonal:
					gradientStyle = GradientStyle.BackwardDiagonal;
					break;
				case GradientStyle.BackwardDiagonal:
					gradientStyle = GradientStyle.ForwardDiagonal;
					break;
				case GradientStyle.VerticalWithGlassLeft50:
					gradientStyle = GradientStyle.VerticalWithGlassRight50;
					break;
				case GradientStyle.VerticalWithGlassRight50:
					gradientStyle = GradientStyle.VerticalWithGlassLeft50;
					break;
				default:
					if ( gradientStyle >= GradientStyle.GlassLeft20 && gradientStyle <= GradientStyle.GlassLeft50Bright )
						gradientStyle += GradientStyle.GlassRight20 - GradientStyle.GlassLeft20;
					else if ( gradientStyle >= GradientStyle.GlassRight20 && gradientStyle <= GradientStyle.GlassRight50Bright )
						gradientStyle -= GradientStyle.GlassRight20 - GradientStyle.GlassLeft20;
					break;
			}
		}

		#endregion // MirrorGradient

		#region AdjustVAlign

		/// <summary>
		/// Adjusts the vertical location of the given inner rectangle based on the given vertical
		/// alignment within the outer rectangle.
		/// </summary>
		public static void AdjustVAlign( VAlign vAlign, ref Rectangle innerRect, Rectangle outerRect )
		{
			switch ( vAlign )
			{
				case VAlign.Middle:
					innerRect.Y = outerRect.Top + ( outerRect.Height - innerRect.Height ) / 2;
					break;
				case VAlign.Bottom:
					innerRect.Y = outerRect.Bottom - innerRect.Height;
					break;
				case VAlign.Top:
				default:
					innerRect.Y = outerRect.Y;
					break;
			}
		}

		/// <summary>
		/// Adjusts the vertical location of the given inner rectangle based on the given vertical
		/// alignment within the outer rectangle.
		/// </summary>
		public static void AdjustVAlign( VAlign vAlign, ref RectangleF innerRect, RectangleF outerRect )
		{
			switch ( vAlign )
			{
				case VAlign.Middle:
					innerRect.Y = outerRect.Top + ( outerRect.Height - innerRect.Height ) / 2;
					break;
				case VAlign.Bottom:
					innerRect.Y = outerRect.Bottom - innerRect.Height;
					break;
				case VAlign.Top:
				default:
					innerRect.Y = outerRect.Y;
					break;
			}
		}

		#endregion // AdjustVAlign

		#region GetImageBackgroundRect (Rectangle)

		private static Rectangle GetImageBackgroundRect( Control control, Rectangle relativeRect, ImageBackgroundOrigin origin )
		{
			return Rectangle.Round( DrawUtility.GetImageBackgroundRect( control, (RectangleF)relativeRect, origin ) );
		}

		#endregion // GetImageBackgroundRect (Rectangle)

		#region ScalingFactor

		[System.Runtime.InteropServices.DllImport( "gdi32" )]
		private static extern int GetDeviceCaps( IntPtr hdc, int index );

		/// <summary>
		/// How much larger the screen's real pixels are than the coordinates the program sees
		/// (Windows' DPI virtualization of a DPI-unaware program); 1 where there is none.
		/// </summary>
		public static float ScalingFactor
		{
			get
			{
				if ( scalingFactor == 0f )
				{
					float factor = 1f;
					if ( Environment.OSVersion.Platform == PlatformID.Win32NT )
					{
						try
						{
							using ( Graphics g = Graphics.FromHwnd( IntPtr.Zero ) )
							{
								IntPtr hdc = g.GetHdc();
								try
								{
									const int HORZRES = 8;
									const int DESKTOPHORZRES = 118;
									int logical = GetDeviceCaps( hdc, HORZRES );
									if ( logical > 0 )
										factor = (float)GetDeviceCaps( hdc, DESKTOPHORZRES ) / logical;
								}
								finally
								{
									g.ReleaseHdc( hdc );
								}
							}
						}
						catch ( Exception )
						{
						}
					}

					scalingFactor = factor;
				}

				return scalingFactor;
			}
		}

		#endregion // ScalingFactor

		#region MeasureString

		/// <summary>The size of <paramref name="text"/> drawn in <paramref name="font"/>.</summary>
		public static SizeF MeasureString( Graphics graphics, string text, Font font )
		{
			return DrawUtility.MeasureString( graphics, text, font, GdiDrawStringFlags.None );
		}

		/// <summary>
		/// The size of <paramref name="text"/> drawn in <paramref name="font"/>: measured as GDI
		/// (TextRenderer) draws it when the flags ask for GDI or GDI+ text rendering is off, else
		/// as GDI+ draws it (NoPadding: without the GDI+ padding).
		/// </summary>
		public static SizeF MeasureString( Graphics graphics, string text, Font font, GdiDrawStringFlags flags )
		{
			return DrawUtility.MeasureString( graphics, text, font, int.MaxValue, flags );
		}

		/// <summary>
		/// The size of <paramref name="text"/> as above, wrapped to <paramref name="width"/>
		/// (int.MaxValue: not wrapped).
		/// </summary>
		public static SizeF MeasureString( Graphics graphics, string text, Font font, int width, GdiDrawStringFlags flags )
		{
			if ( string.IsNullOrEmpty( text ) || null == font )
				return SizeF.Empty;

			bool useGdiPlus = useGDIPlusTextRendering;
			if ( ( flags & GdiDrawStringFlags.UseGdiPlusTextRenderingOn ) != 0 )
				useGdiPlus = true;
			else if ( ( flags & GdiDrawStringFlags.UseGdiPlusTextRenderingOff ) != 0 )
				useGdiPlus = false;

			if ( ( flags & GdiDrawStringFlags.GDI ) != 0 )
				useGdiPlus = false;
			else if ( ( flags & GdiDrawStringFlags.GDIPlus ) != 0 )
				useGdiPlus = true;

			if ( text.Length > MAX_GDIPLUS_TEXT_LENGTH )
				text = text.Substring( 0, MAX_GDIPLUS_TEXT_LENGTH );

			bool wrap = width != int.MaxValue;
			if ( !useGdiPlus )
			{
				TextFormatFlags textFlags = TextFormatFlags.Default;
				if ( ( flags & GdiDrawStringFlags.NoPadding ) != 0 )
					textFlags |= TextFormatFlags.NoPadding;
				if ( wrap )
					textFlags |= TextFormatFlags.WordBreak;

				return TextRenderer.MeasureText( graphics, text, font, new Size( width, int.MaxValue ), textFlags );
			}

			StringFormat format = ( flags & GdiDrawStringFlags.NoPadding ) != 0 ? StringFormat.GenericTypographic : StringFormat.GenericDefault;
			return wrap ? graphics.MeasureString( text, font, width, format ) : graphics.MeasureString( text, font, new PointF( 0, 0 ), format );
		}

		#endregion // MeasureString

		#region DrawImage

		/// <summary>
		/// Draws <paramref name="sourceRect"/> of the image into <paramref name="destRect"/> at the
		/// alpha level (monochrome when asked). With stretch margins the image is drawn in nine
		/// sections: the corners at their size, the edges stretched one way, the middle both ways.
		/// <paramref name="zoneImage"/> tiles the stretched sections instead of scaling them.
		/// </summary>
		internal static void DrawImage( Graphics g, Image image, Rectangle destRect, Rectangle sourceRect,
			short alphaLevel, ImageAttributes imageAttributes, bool zoneImage,
			ColorRenderMode colorRenderMode, ImageBackgroundStretchMargins stretchMargins )
		{
			if ( null == g || null == image || destRect.Width <= 0 || destRect.Height <= 0 )
				return;

			ImageAttributes attributes = imageAttributes;
			bool ownAttributes = false;

			if ( alphaLevel < 255 || colorRenderMode == ColorRenderMode.Monochrome )
			{
				ColorMatrix matrix = new ColorMatrix();
				if ( colorRenderMode == ColorRenderMode.Monochrome )
				{
					// Luminance in all three channels.
					matrix = new ColorMatrix( new float[][] {
						new float[] { .3f, .3f, .3f, 0, 0 },
						new float[] { .59f, .59f, .59f, 0, 0 },
						new float[] { .11f, .11f, .11f, 0, 0 },
						new float[] { 0, 0, 0, 1, 0 },
						new float[] { 0, 0, 0, 0, 1 } } );
				}

				matrix.Matrix33 = Math.Max( 0, (int)alphaLevel ) / 255f;
				attributes = new ImageAttributes();
				attributes.SetColorMatrix( matrix );
				ownAttributes = true;
			}

			if ( zoneImage )
			{
				if ( null == attributes )
				{
					attributes = new ImageAttributes();
					ownAttributes = true;
				}

				attributes.SetWrapMode( WrapMode.Tile );
			}

			try
			{
				if ( stretchMargins.IsEmpty )
				{
					DrawImageSection( g, image, destRect, sourceRect, attributes );
					return;
				}

				int l = Math.Min( stretchMargins.Left, sourceRect.Width );
				int t = Math.Min( stretchMargins.Top, sourceRect.Height );
				int r = Math.Min( stretchMargins.Right, sourceRect.Width - l );
				int b = Math.Min( stretchMargins.Bottom, sourceRect.Height - t );

				int[] srcX = { sourceRect.Left, sourceRect.Left + l, sourceRect.Right - r, sourceRect.Right };
				int[] srcY = { sourceRect.Top, sourceRect.Top + t, sourceRect.Bottom - b, sourceRect.Bottom };
				int[] dstX = { destRect.Left, destRect.Left + l, Math.Max( destRect.Left + l, destRect.Right - r ), destRect.Right };
				int[] dstY = { destRect.Top, destRect.Top + t, Math.Max( destRect.Top + t, destRect.Bottom - b ), destRect.Bottom };

				for ( int row = 0; row < 3; row++ )
				{
					for ( int col = 0; col < 3; col++ )
					{
						Rectangle src = Rectangle.FromLTRB( srcX[ col ], srcY[ row ], srcX[ col + 1 ], srcY[ row + 1 ] );
						Rectangle dst = Rectangle.FromLTRB( dstX[ col ], dstY[ row ], dstX[ col + 1 ], dstY[ row + 1 ] );
						if ( src.Width > 0 && src.Height > 0 && dst.Width > 0 && dst.Height > 0 )
							DrawImageSection( g, image, dst, src, attributes );
					}
				}
			}
			finally
			{
				if ( ownAttributes )
					attributes.Dispose();
			}
		}

		/// <summary>
		/// Draws <paramref name="sourceRect"/> of the image into <paramref name="destRect"/> at the
		/// alpha level, when the destination meets <paramref name="invalidRect"/> (an empty one
		/// draws always).
		/// </summary>
		internal static void DrawImage( Graphics g, Image image, short alphaLevel, Rectangle destRect, Rectangle sourceRect,
			Rectangle invalidRect, ImageAttributes imageAttributes, bool zoneImage, ColorRenderMode colorRenderMode )
		{
			if ( !invalidRect.IsEmpty && !invalidRect.IntersectsWith( destRect ) )
				return;

			DrawUtility.DrawImage( g, image, destRect, sourceRect, alphaLevel, imageAttributes, zoneImage,
				colorRenderMode, ImageBackgroundStretchMargins.Empty );
		}

		private static void DrawImageSection( Graphics g, Image image, Rectangle dest, Rectangle src, ImageAttributes attributes )
		{
			if ( null == attributes )
				g.DrawImage( image, dest, src, GraphicsUnit.Pixel );
			else
				g.DrawImage( image, dest, src.X, src.Y, src.Width, src.Height, GraphicsUnit.Pixel, attributes );
		}

		#endregion // DrawImage
	}
}
