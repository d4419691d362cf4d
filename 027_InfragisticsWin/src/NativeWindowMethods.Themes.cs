using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.Win
{
	/// <summary>
	/// The GDI calls of the themed drawing's off-screen path. ThemeItemBase makes them only with a theme
	/// handle, which off Windows it never has (XPThemes reports themes not supported).
	/// </summary>
	internal partial class NativeWindowMethods
	{
		[DllImport( "gdi32" )]
		internal static extern IntPtr CreateCompatibleDC( IntPtr hdc );

		[DllImport( "gdi32" )]
		internal static extern bool DeleteDC( IntPtr hdc );

		[DllImport( "gdi32", EntryPoint = "SelectClipRgn" )]
		private static extern int SelectClipRgn( IntPtr hdc, IntPtr hRgn );

		[DllImport( "gdi32", EntryPoint = "CreateDIBSection" )]
		private static extern IntPtr CreateDIBSectionNative( IntPtr hdc, ref BITMAPINFOHEADER bmi, uint usage, out IntPtr bits, IntPtr section, uint offset );

		[DllImport( "msimg32", EntryPoint = "AlphaBlend" )]
		private static extern bool AlphaBlendNative( IntPtr hdcDest, int xDest, int yDest, int wDest, int hDest, IntPtr hdcSrc, int xSrc, int ySrc, int wSrc, int hSrc, int blendFunction );

		[StructLayout( LayoutKind.Sequential )]
		private struct BITMAPINFOHEADER
		{
			public int biSize;
			public int biWidth;
			public int biHeight;
			public short biPlanes;
			public short biBitCount;
			public int biCompression;
			public int biSizeImage;
			public int biXPelsPerMeter;
			public int biYPelsPerMeter;
			public int biClrUsed;
			public int biClrImportant;
		}

		/// <summary>Selects the region as the clip region of the device context.</summary>
		internal static int SelectClipRgnApi( IntPtr hdc, IntPtr hRgn )
		{
			return SelectClipRgn( hdc, hRgn );
		}

		/// <summary>A 32 bit top-down DIB section of the size for the device context, at the graphics' resolution.</summary>
		internal static IntPtr CreateDibSection( IntPtr hdc, int width, int height, Graphics graphics )
		{
			BITMAPINFOHEADER bmi = new BITMAPINFOHEADER();
			bmi.biSize = Marshal.SizeOf( typeof( BITMAPINFOHEADER ) );
			bmi.biWidth = width;
			bmi.biHeight = -height;
			bmi.biPlanes = 1;
			bmi.biBitCount = 32;
			if ( null != graphics )
			{
				bmi.biXPelsPerMeter = (int)( graphics.DpiX * 39.37f );
				bmi.biYPelsPerMeter = (int)( graphics.DpiY * 39.37f );
			}
			IntPtr bits;
			return CreateDIBSectionNative( hdc, ref bmi, 0, out bits, IntPtr.Zero, 0 );
		}

		/// <summary>Blends the source onto the destination with the blend function (its source constant alpha in the third byte).</summary>
		internal static bool AlphaBlend( IntPtr hdcDest, int xDest, int yDest, int wDest, int hDest, IntPtr hdcSrc, int xSrc, int ySrc, int wSrc, int hSrc, int blendFunction )
		{
			return AlphaBlendNative( hdcDest, xDest, yDest, wDest, hDest, hdcSrc, xSrc, ySrc, wSrc, hSrc, blendFunction );
		}

		/// <summary>Selects the object into the device context (handles with no managed wrapper).</summary>
		internal static IntPtr SelectObject( IntPtr hdc, IntPtr hObject )
		{
			return SelectObject( new HandleRef( null, hdc ), new HandleRef( null, hObject ) );
		}
	}
}
