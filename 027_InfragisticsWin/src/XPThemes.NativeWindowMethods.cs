using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.Win
{
	public partial class XPThemes
	{
		/// <summary>
		/// The uxtheme and GDI calls the themed drawing makes, with the values they take. Only
		/// OpenThemeData is called before a theme handle exists: off Windows it answers "no theme"
		/// (a zero handle), as XPThemes reports themes not supported, so the others are never reached here.
		/// </summary>
		internal class NativeWindowMethods
		{
			/// <summary>A Win32 RECT: the left, top, right and bottom edges.</summary>
			[StructLayout( LayoutKind.Sequential )]
			internal struct RECT
			{
				public int left;
				public int top;
				public int right;
				public int bottom;

				public RECT( int left, int top, int right, int bottom )
				{
					this.left = left;
					this.top = top;
					this.right = right;
					this.bottom = bottom;
				}

				public RECT( Rectangle rect ) : this( rect.Left, rect.Top, rect.Right, rect.Bottom )
				{
				}
			}

			/// <summary>A Win32 SIZE.</summary>
			[StructLayout( LayoutKind.Sequential )]
			internal struct SIZE
			{
				public int cx;
				public int cy;

				public int Width { get { return this.cx; } }
				public int Height { get { return this.cy; } }
			}

			/// <summary>The edges DrawThemeEdge draws (BF_).</summary>
			[Flags]
			internal enum BorderFlags : uint
			{
				BF_LEFT = 0x0001,
				BF_TOP = 0x0002,
				BF_RIGHT = 0x0004,
				BF_BOTTOM = 0x0008,
				BF_RECT = BF_LEFT | BF_TOP | BF_RIGHT | BF_BOTTOM,
				BF_DIAGONAL = 0x0010,
				BF_MIDDLE = 0x0800,
				BF_SOFT = 0x1000,
				BF_ADJUST = 0x2000,
				BF_FLAT = 0x4000,
				BF_MONO = 0x8000,
			}

			/// <summary>The look of the edges DrawThemeEdge draws (BDR_ and EDGE_).</summary>
			[Flags]
			internal enum BorderEdge : uint
			{
				BDR_RAISEDOUTER = 0x0001,
				BDR_SUNKENOUTER = 0x0002,
				BDR_RAISEDINNER = 0x0004,
				BDR_SUNKENINNER = 0x0008,
				BDR_RAISED = BDR_RAISEDOUTER | BDR_RAISEDINNER,
				BDR_SUNKEN = BDR_SUNKENOUTER | BDR_SUNKENINNER,
				EDGE_RAISED = BDR_RAISEDOUTER | BDR_RAISEDINNER,
				EDGE_SUNKEN = BDR_SUNKENOUTER | BDR_SUNKENINNER,
				EDGE_ETCHED = BDR_SUNKENOUTER | BDR_RAISEDINNER,
				EDGE_BUMP = BDR_RAISEDOUTER | BDR_SUNKENINNER,
			}

			/// <summary>Which size of a part GetThemePartSize gives.</summary>
			internal enum ThemeSize
			{
				TS_MIN = 0,
				TS_TRUE = 1,
				TS_DRAW = 2,
			}

			/// <summary>The layout of a device context (SetLayout).</summary>
			[Flags]
			internal enum GDILayoutFlags : uint
			{
				LayoutRTL = 0x00000001,
			}

			private static bool IsWindows
			{
				get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
			}

			[DllImport( "uxtheme", EntryPoint = "OpenThemeData", CharSet = CharSet.Unicode )]
			private static extern IntPtr OpenThemeDataNative( IntPtr hwnd, string classList );

			/// <summary>The theme handle of the class list for the window; zero (no theme) off Windows.</summary>
			internal static IntPtr OpenThemeData( IntPtr hwnd, string classList )
			{
				return IsWindows ? OpenThemeDataNative( hwnd, classList ) : IntPtr.Zero;
			}

			[DllImport( "uxtheme" )]
			internal static extern int CloseThemeData( IntPtr hTheme );

			[DllImport( "uxtheme" )]
			internal static extern int DrawThemeBackground( IntPtr hTheme, IntPtr hdc, int partId, int stateId, ref RECT rect, ref RECT clipRect );

			[DllImport( "uxtheme" )]
			internal static extern int DrawThemeEdge( IntPtr hTheme, IntPtr hdc, int partId, int stateId, ref RECT destRect, uint edge, uint flags, ref RECT contentRect );

			[DllImport( "uxtheme" )]
			internal static extern int GetThemeBackgroundContentRect( IntPtr hTheme, IntPtr hdc, int partId, int stateId, ref RECT boundingRect, ref RECT contentRect );

			[DllImport( "uxtheme" )]
			internal static extern int GetThemeBackgroundExtent( IntPtr hTheme, IntPtr hdc, int partId, int stateId, ref RECT contentRect, ref RECT extentRect );

			[DllImport( "uxtheme" )]
			internal static extern int GetThemePartSize( IntPtr hTheme, IntPtr hdc, int partId, int stateId, IntPtr rect, ThemeSize size, ref SIZE psz );

			[DllImport( "uxtheme" )]
			internal static extern int GetThemeColor( IntPtr hTheme, int partId, int stateId, int propId, ref int color );

			[DllImport( "uxtheme" )]
			internal static extern int GetThemeSysColor( IntPtr hTheme, int colorId );

			[DllImport( "gdi32" )]
			internal static extern int SaveDC( IntPtr hdc );

			[DllImport( "gdi32" )]
			internal static extern bool RestoreDC( IntPtr hdc, int savedDC );

			[DllImport( "gdi32" )]
			internal static extern int ExcludeClipRect( IntPtr hdc, int left, int top, int right, int bottom );

			[DllImport( "gdi32" )]
			internal static extern uint GetLayout( IntPtr hdc );

			[DllImport( "gdi32" )]
			internal static extern uint SetLayout( IntPtr hdc, uint layout );

			/// <summary>DrawText format flags.</summary>
			[Flags]
			internal enum TextFlags : uint
			{
				DT_LEFT = 0x00000000,
				DT_WORDBREAK = 0x00000010,
				DT_NOCLIP = 0x00000100,
				DT_CALCRECT = 0x00000400,
				DT_NOPREFIX = 0x00000800,
				DT_EDITCONTROL = 0x00002000,
				DT_PATH_ELLIPSIS = 0x00004000,
				DT_END_ELLIPSIS = 0x00008000,
				DT_WORD_ELLIPSIS = 0x00040000,
			}
		}
	}
}
