using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// The Win32 calls, messages and structures the form manager uses to draw and size a form's
	/// frame, on top of the core ones in Infragistics.Win.NativeWindowMethods. On Windows each
	/// ...Api method calls the system; elsewhere (no user32/dwmapi) it does the same through
	/// WinForms where a managed way exists, and otherwise answers "not available" (zero, false)
	/// as the core class does; the frame is then the window manager's own.
	/// </summary>
	[SuppressUnmanagedCodeSecurity()]
	internal class NativeWindowMethods : Infragistics.Win.NativeWindowMethods
	{
		/// <summary>
		/// Read once when the type loads. Every ...Api method branches on it, so the platform never
		/// changes for the life of the process.
		/// </summary>
		private static readonly bool IsWin32 = Environment.OSVersion.Platform == PlatformID.Win32NT;

		#region Messages and constants

		internal const int WM_CREATE = 0x0001;
		internal const int WM_DESTROY = 0x0002;
		internal const int WM_SIZE = 0x0005;
		internal const int WM_SETREDRAW = 0x000B;
		internal const int WM_SETTEXT = 0x000C;
		internal const int WM_PAINT = 0x000F;
		internal const int WM_ERASEBKGND = 0x0014;
		internal const int WM_SHOWWINDOW = 0x0018;
		internal const int WM_SETCURSOR = 0x0020;
		internal const int WM_MOUSEACTIVATE = 0x0021;
		internal const int WM_WINDOWPOSCHANGING = 0x0046;
		internal const int WM_WINDOWPOSCHANGED = 0x0047;
		internal const int WM_STYLECHANGED = 0x007D;
		internal const int WM_SETICON = 0x0080;
		internal const int WM_NCCALCSIZE = 0x0083;
		internal const int WM_NCPAINT = 0x0085;
		internal const int WM_NCACTIVATE = 0x0086;
		internal const int WM_NCLBUTTONDOWN = 0x00A1;
		internal const int WM_NCRBUTTONUP = 0x00A5;
		internal const int WM_SYSCOMMAND = 0x0112;
		internal const int WM_MDIACTIVATE = 0x0222;
		internal const int WM_ENTERSIZEMOVE = 0x0231;
		internal const int WM_EXITSIZEMOVE = 0x0232;
		internal const int WM_PRINT = 0x0317;
		internal const int WM_DWMCOMPOSITIONCHANGED = 0x031E;

		internal const int HTTRANSPARENT = -1;
		internal const int HTCLIENT = 1;
		internal const int HTCAPTION = 2;
		internal const int HTSYSMENU = 3;

		internal const int HITTEST_NOWHERE = 0;
		internal const int HITTEST_CLIENT = 1;
		internal const int HITTEST_CAPTION = 2;
		internal const int HITTEST_MINBUTTON = 8;
		internal const int HITTEST_MAXBUTTON = 9;
		internal const int HITTEST_LEFT = 10;
		internal const int HITTEST_RIGHT = 11;
		internal const int HITTEST_TOP = 12;
		internal const int HITTEST_TOPLEFT = 13;
		internal const int HITTEST_TOPRIGHT = 14;
		internal const int HITTEST_BOTTOM = 15;
		internal const int HITTEST_BOTTOMLEFT = 16;
		internal const int HITTEST_BOTTOMRIGHT = 17;
		internal const int HITTEST_BORDER = 18;

		internal const uint RDW_INVALIDATE = 0x0001;
		internal const uint RDW_INTERNALPAINT = 0x0002;
		internal const uint RDW_ERASE = 0x0004;
		internal const uint RDW_ALLCHILDREN = 0x0080;
		internal const uint RDW_UPDATENOW = 0x0100;
		internal const uint RDW_ERASENOW = 0x0200;
		internal const uint RDW_FRAME = 0x0400;

		internal const uint TPM_LEFTALIGN = 0x0000;
		internal const uint TPM_BOTTOMALIGN = 0x0020;
		internal const uint TPM_RETURNCMD = 0x0100;

		internal const int GWL_EXSTYLE = -20;

		/// <summary>
		/// Message results and wParam values are IntPtr, so true and false are kept as one and
		/// zero.
		/// </summary>
		internal static readonly IntPtr TRUE = new IntPtr( 1 );
		internal static readonly IntPtr FALSE = IntPtr.Zero;

		internal enum GWL
		{
			EXSTYLE = -20,
			STYLE = -16,
		}

		[Flags]
		internal enum WindowStyles
		{
			WS_MAXIMIZEBOX = 0x00010000,
			WS_MINIMIZEBOX = 0x00020000,
			WS_THICKFRAME = 0x00040000,
			WS_SYSMENU = 0x00080000,
			/// <summary>
			/// WS_CAPTION is two bits. Test it with AreBitsPresent, which wants both, rather than
			/// with a plain non-zero check.
			/// </summary>
			WS_CAPTION = 0x00C00000,
		}

		internal enum HRESULT
		{
			S_OK = 0,
			/// <summary>
			/// 0x80004001 is larger than int.MaxValue, so it needs unchecked; as an int it is
			/// negative.
			/// </summary>
			E_NOTIMPL = unchecked( (int)0x80004001 ),
		}

		#endregion // Messages and constants

		#region Structures

		/// <summary>
		/// Hides the base class's RECT. The fields must stay in the Win32 order left, top, right,
		/// bottom for marshalling.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal new struct RECT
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

			/// <summary>
			/// Right and Bottom are the exclusive edges, so Rect gives back the same rectangle.
			/// Example: Rectangle(10, 20, 30, 40) becomes RECT(10, 20, 40, 60).
			/// </summary>
			public RECT( Rectangle rect ) : this( rect.Left, rect.Top, rect.Right, rect.Bottom )
			{
			}

			public Rectangle Rect
			{
				get { return Rectangle.FromLTRB( this.left, this.top, this.right, this.bottom ); }
			}
		}

		[StructLayout( LayoutKind.Sequential )]
		internal struct WINDOWPOS
		{
			public IntPtr hwnd;
			public IntPtr hwndInsertAfter;
			public int x;
			public int y;
			public int cx;
			public int cy;
			public int flags;
		}

		/// <summary>
		/// The layout must match the system's: three rectangles, then a pointer to a WINDOWPOS.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct NCCALCSIZE_PARAMS
		{
			public RECT rectProposed;
			public RECT rectBeforeMove;
			public RECT rectClientBeforeMove;
			public IntPtr ptrWindowPos;
		}

		/// <summary>
		/// System.Drawing.Point is two ints, the same layout as a Win32 POINT.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct MINMAXINFO
		{
			public Point ptReserved;
			public Point ptMaxSize;
			public Point ptMaxPosition;
			public Point ptMinTrackSize;
			public Point ptMaxTrackSize;
		}

		[StructLayout( LayoutKind.Sequential )]
		internal struct STYLESTRUCT
		{
			public int styleOld;
			public int styleNew;
		}

		[StructLayout( LayoutKind.Sequential )]
		internal struct TPMPARAMS
		{
			public int cbSize;
			public RECT rcExclude;
		}

		[StructLayout( LayoutKind.Sequential )]
		internal struct CWPSTRUCT
		{
			public IntPtr lParam;
			public IntPtr wParam;
			public int message;
			public IntPtr hwnd;
		}

		/// <summary>
		/// Each bool marshals as a 4-byte BOOL, and the 32 reserved bytes keep the struct at the
		/// size BeginPaint fills.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct PAINTSTRUCT
		{
			public IntPtr hdc;
			public bool fErase;
			public RECT rcPaint;
			public bool fRestore;
			public bool fIncUpdate;
			[MarshalAs( UnmanagedType.ByValArray, SizeConst = 32 )]
			public byte[] rgbReserved;
		}

		/// <summary>
		/// The order is Left, Right, Top, Bottom, unlike RECT. The constructor takes its arguments
		/// in that same order.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct MARGINS
		{
			public int Left;
			public int Right;
			public int Top;
			public int Bottom;

			public MARGINS( int left, int right, int top, int bottom )
			{
				this.Left = left;
				this.Right = right;
				this.Top = top;
				this.Bottom = bottom;
			}
		}

		#endregion // Structures

		#region Externs

		[DllImport( "user32", EntryPoint = "SetWindowLong" )]
		private static extern IntPtr SetWindowLongNative( IntPtr hWnd, int nIndex, IntPtr dwNewLong );

		[DllImport( "user32" )]
		private static extern bool RedrawWindow( IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, uint flags );

		[DllImport( "user32" )]
		private static extern uint TrackPopupMenuEx( IntPtr hmenu, uint fuFlags, int x, int y, IntPtr hwnd, IntPtr lptpm );

		[DllImport( "user32" )]
		private static extern bool SetMenu( IntPtr hWnd, IntPtr hMenu );

		[DllImport( "user32" )]
		private static extern IntPtr GetMenu( IntPtr hWnd );

		[DllImport( "user32" )]
		private static extern bool IsWindowVisible( IntPtr hWnd );

		[DllImport( "user32" )]
		private static extern bool SetWindowPos( IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags );

		[DllImport( "user32", EntryPoint = "BeginPaint" )]
		private static extern IntPtr BeginPaintNative( IntPtr hWnd, out PAINTSTRUCT ps );

		[DllImport( "user32", EntryPoint = "EndPaint" )]
		private static extern bool EndPaintNative( IntPtr hWnd, ref PAINTSTRUCT ps );

		[DllImport( "user32" )]
		private static extern bool AdjustWindowRectEx( ref RECT lpRect, int dwStyle, bool bMenu, int dwExStyle );

		[DllImport( "dwmapi", EntryPoint = "DwmExtendFrameIntoClientArea" )]
		private static extern int DwmExtendFrameIntoClientArea( IntPtr hWnd, ref MARGINS margins );

		[DllImport( "dwmapi", EntryPoint = "DwmDefWindowProc" )]
		private static extern bool DwmDefWindowProcNative( IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam, out IntPtr result );

		[DllImport( "dwmapi" )]
		private static extern int DwmIsCompositionEnabled( out bool enabled );

		#endregion // Externs

		#region Window state and styles

		internal static FormWindowState GetWindowState( Form form )
		{
			return form.WindowState;
		}

		internal static IntPtr GetWindowLong( IntPtr hWnd, GWL index )
		{
			return GetWindowLong( hWnd, (int)index );
		}

		internal static IntPtr SetWindowLong( IntPtr hWnd, GWL index, IntPtr value )
		{
			// Off Windows the window manager owns the frame: there is no style to change.
			if ( !IsWin32 )
				return IntPtr.Zero;

			return SetWindowLongNative( hWnd, (int)index, value );
		}

		/// <summary>
		/// True only when every bit in bits is set. Example: 0x00800000 tested against WS_CAPTION
		/// (0x00C00000) is false. FindBitsInType returns the bits that are set instead.
		/// </summary>
		internal static bool AreBitsPresent( IntPtr value, int bits )
		{
			return ( value.ToInt64() & bits ) == bits;
		}

		internal static bool AreBitsPresent( IntPtr value, GWL bits )
		{
			return AreBitsPresent( value, (int)bits );
		}

		internal static int FindBitsInType( IntPtr value, int bits )
		{
			return (int)( value.ToInt64() & bits );
		}

		/// <summary>
		/// bits is widened to long before the complement, so the upper 32 bits of a 64-bit value
		/// are kept.
		/// </summary>
		internal static IntPtr RemoveBits( IntPtr value, int bits )
		{
			return new IntPtr( value.ToInt64() & ~(long)bits );
		}

		internal static IntPtr AddBits( IntPtr value, int bits )
		{
			return new IntPtr( value.ToInt64() | (long)bits );
		}

		/// <summary>
		/// Width goes in the low word and height in the high word. Example: 800 x 600 gives
		/// 0x02580320. Width is masked so that a negative width cannot spill into the height.
		/// </summary>
		internal static IntPtr EncodeSize( Size size )
		{
			return new IntPtr( ( size.Height << 16 ) | ( size.Width & 0xffff ) );
		}

		#endregion // Window state and styles

		#region Windows

		internal static bool RedrawWindowApi( IntPtr hWnd, IntPtr rect, IntPtr region, uint flags )
		{
			if ( IsWin32 )
				return RedrawWindow( hWnd, rect, region, flags );

			// The same through WinForms: invalidate the window (and its children), and paint now
			// if asked.
			Control control = Control.FromHandle( hWnd );
			if ( null == control )
				return false;

			if ( 0 != ( flags & RDW_INVALIDATE ) || 0 != ( flags & RDW_FRAME ) )
				control.Invalidate( 0 != ( flags & RDW_ALLCHILDREN ) );

			if ( 0 != ( flags & ( RDW_UPDATENOW | RDW_ERASENOW ) ) )
				control.Update();

			return true;
		}

		internal static bool IsWindowVisibleApi( IntPtr hWnd )
		{
			if ( IsWin32 )
				return IsWindowVisible( hWnd );

			Control control = Control.FromHandle( hWnd );
			return null != control && control.Visible;
		}

		internal static bool SetWindowPosApi( IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, SWP flags )
		{
			// Off Windows the only use, SWP_FRAMECHANGED, has no frame of ours to recalculate.
			if ( !IsWin32 )
				return false;

			return SetWindowPos( hWnd, hWndInsertAfter, x, y, cx, cy, (uint)flags );
		}

		internal static bool AdjustWindowRectExApi( ref RECT rect, int style, bool menu, int exStyle )
		{
			// Not available: the rectangle stays the client rectangle (no frame of ours).
			if ( !IsWin32 )
				return false;

			return AdjustWindowRectEx( ref rect, style, menu, exStyle );
		}

		/// <summary>
		/// The struct is zeroed first so that it is assigned on every path. Off Windows there is no
		/// DC (zero), and no painting should follow.
		/// </summary>
		internal static IntPtr BeginPaint( IntPtr hWnd, out PAINTSTRUCT paintStruct )
		{
			paintStruct = new PAINTSTRUCT();
			if ( !IsWin32 )
				return IntPtr.Zero;

			return BeginPaintNative( hWnd, out paintStruct );
		}

		internal static bool EndPaint( IntPtr hWnd, ref PAINTSTRUCT paintStruct )
		{
			if ( !IsWin32 )
				return false;

			return EndPaintNative( hWnd, ref paintStruct );
		}

		/// <summary>
		/// Calls the base class directly, with no platform check.
		/// </summary>
		internal static IntPtr CallNextHookExApi( IntPtr hook, int code, IntPtr wParam, IntPtr lParam )
		{
			return CallNextHookEx( hook, code, wParam, lParam );
		}

		#endregion // Windows

		#region Menus

		/// <summary>
		/// With TPM_RETURNCMD the result is the chosen command id, and 0 means none. A zero menu
		/// gives 0 without calling the system.
		/// </summary>
		internal static uint TrackPopupMenuExApi( IntPtr menu, uint flags, int x, int y, IntPtr hWnd, IntPtr tpmParams )
		{
			// Not available: no system menu to show, so no command is chosen.
			if ( !IsWin32 || menu == IntPtr.Zero )
				return 0;

			return TrackPopupMenuEx( menu, flags, x, y, hWnd, tpmParams );
		}

		internal static bool SetMenuApi( IntPtr hWnd, IntPtr menu )
		{
			if ( !IsWin32 )
				return false;

			return SetMenu( hWnd, menu );
		}

		internal static IntPtr GetMenuApi( IntPtr hWnd )
		{
			if ( !IsWin32 )
				return IntPtr.Zero;

			return GetMenu( hWnd );
		}

		#endregion // Menus

		#region Desktop composition (glass)

		/// <summary>True when the desktop composes windows on glass (Windows Vista and later with DWM on).</summary>
		internal static bool IsDWMCompositionEnabled
		{
			get
			{
				// dwmapi does not exist before major version 6. The catches cover a missing DLL or
				// entry point. Nothing is cached, so a change in composition is seen on the next
				// call.
				if ( !IsWin32 || Environment.OSVersion.Version.Major < 6 )
					return false;

				try
				{
					bool enabled;
					return DwmIsCompositionEnabled( out enabled ) == 0 && enabled;
				}
				catch ( DllNotFoundException )
				{
					return false;
				}
				catch ( EntryPointNotFoundException )
				{
					return false;
				}
			}
		}

		internal static int DwmExtendFrameIntoClientAreaApi( IntPtr hWnd, ref MARGINS margins )
		{
			// Callers that get anything other than S_OK leave the frame unextended.
			if ( !IsDWMCompositionEnabled )
				return (int)HRESULT.E_NOTIMPL;

			return DwmExtendFrameIntoClientArea( hWnd, ref margins );
		}

		internal static bool DwmDefWindowProc( IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam, out int result )
		{
			// result stays zero whenever false is returned without calling DWM.
			result = 0;
			if ( !IsDWMCompositionEnabled )
				return false;

			IntPtr lResult;
			bool handled = DwmDefWindowProcNative( hWnd, msg, wParam, lParam, out lResult );
			result = lResult.ToInt32();
			return handled;
		}

		#endregion // Desktop composition (glass)
	}

	/// <summary>The SetWindowPos flags.</summary>
	[Flags]
	internal enum SWP : uint
	{
		NOSIZE = 0x0001,
		NOMOVE = 0x0002,
		NOZORDER = 0x0004,
		NOACTIVATE = 0x0010,
		FRAMECHANGED = 0x0020,
		NOREPOSITION = 0x0200,
	}

	/// <summary>The hook types of SetWindowsHookEx the form manager installs.</summary>
	internal static class WM
	{
		internal const int WH_CALLWNDPROC = 4;
	}
}
