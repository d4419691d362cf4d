using System;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// Whether the machine has a touch digitizer, as GetSystemMetrics(SM_DIGITIZER) tells.
	/// Where that call is not available (no user32) there is no touch input.
	/// </summary>
	internal static class TouchSupport
	{
		private const int SM_DIGITIZER = 94;
		private const int NID_INTEGRATED_TOUCH = 0x01;
		private const int NID_EXTERNAL_TOUCH = 0x02;
		private const int NID_MULTI_INPUT = 0x40;
		private const int NID_READY = 0x80;

		[DllImport( "user32" )]
		private static extern int GetSystemMetrics( int index );

		/// <summary>A gesture location in screen coordinates (the Win32 POINTS).</summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct POINTS
		{
			public short x;
			public short y;
		}

		/// <summary>The info of a WM_GESTURE message (the Win32 GESTUREINFO).</summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct GESTUREINFO
		{
			public int cbSize;
			public int dwFlags;
			public int dwID;
			public IntPtr hwndTarget;
			public POINTS ptsLocation;
			public int dwInstanceID;
			public int dwSequenceID;
			public long ullArguments;
			public int cbExtraArgs;
		}

		internal static bool IsTouchSupported( out bool multiInput, out bool deviceReady )
		{
			int digitizer = 0;
			if ( Environment.OSVersion.Platform == PlatformID.Win32NT )
			{
				try
				{
					digitizer = GetSystemMetrics( SM_DIGITIZER );
				}
				catch ( DllNotFoundException )
				{
				}
				catch ( EntryPointNotFoundException )
				{
				}
			}

			multiInput = ( digitizer & NID_MULTI_INPUT ) != 0;
			deviceReady = ( digitizer & NID_READY ) != 0;
			return ( digitizer & ( NID_INTEGRATED_TOUCH | NID_EXTERNAL_TOUCH ) ) != 0;
		}

		internal const int WM_KILLFOCUS = 0x0008;
		internal const int WM_GESTURE = 0x0119;
		internal const int WM_GESTURENOTIFY = 0x011A;
		internal const int WM_MOUSEMOVE = 0x0200;
		internal const int WM_LBUTTONDOWN = 0x0201;
		internal const int WM_LBUTTONUP = 0x0202;
		internal const int WM_RBUTTONDOWN = 0x0204;
		internal const int WM_RBUTTONUP = 0x0205;
		internal const int WM_TOUCH = 0x0240;

		private const int GC_ALLGESTURES = 0x00000001;

		/// <summary>What a flick asks for (the flick's command code).</summary>
		internal enum FlickAction
		{
			/// <summary>Nothing the control acts on (no command, or an application command or key).</summary>
			Other,
			/// <summary>Scroll in the flick's direction.</summary>
			Scroll,
		}

		/// <summary>A flick: what it asks for, its direction (0 right, counting anticlockwise in eighths) and where it started.</summary>
		internal struct FlickData
		{
			public FlickAction Action;
			public int Direction;
			public System.Drawing.Point Location;
		}

		[StructLayout( LayoutKind.Sequential )]
		private struct GESTURECONFIG
		{
			public int dwID;
			public int dwWant;
			public int dwBlock;
		}

		[DllImport( "user32", EntryPoint = "GetGestureInfo" )]
		private static extern bool GetGestureInfoNative( IntPtr hGestureInfo, ref GESTUREINFO info );

		[DllImport( "user32" )]
		private static extern bool SetGestureConfig( IntPtr hwnd, int reserved, int cIDs, GESTURECONFIG[] config, int cbSize );

		[DllImport( "user32", EntryPoint = "GetMessageExtraInfo" )]
		private static extern IntPtr GetMessageExtraInfoNative();

		[DllImport( "user32" )]
		private static extern bool PhysicalToLogicalPoint( IntPtr hwnd, ref System.Drawing.Point point );

		private static bool IsWindows
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		/// <summary>The info of a WM_GESTURE message (an empty info, gesture id 0, where it can't be read).</summary>
		internal static GESTUREINFO GetGestureInfo( IntPtr lParam )
		{
			GESTUREINFO info = new GESTUREINFO();
			info.cbSize = Marshal.SizeOf( typeof( GESTUREINFO ) );
			if ( IsWindows )
			{
				try
				{
					if ( !GetGestureInfoNative( lParam, ref info ) )
						info.dwID = 0;
				}
				catch ( DllNotFoundException )
				{
				}
				catch ( EntryPointNotFoundException )
				{
				}
			}
			return info;
		}

		/// <summary>Asks the system for the gestures of the modes on the window (nothing where there are none).</summary>
		internal static void RegisterGestures( GestureModes modes, IntPtr hwnd )
		{
			if ( !IsWindows )
				return;

			GESTURECONFIG config = new GESTURECONFIG();
			config.dwWant = GestureModes.None == modes ? 0 : GC_ALLGESTURES;
			config.dwBlock = GestureModes.None == modes ? GC_ALLGESTURES : 0;
			try
			{
				SetGestureConfig( hwnd, 0, 1, new GESTURECONFIG[] { config }, Marshal.SizeOf( typeof( GESTURECONFIG ) ) );
			}
			catch ( DllNotFoundException )
			{
			}
			catch ( EntryPointNotFoundException )
			{
			}
		}

		/// <summary>The flick of a WM_TABLET_FLICK message: command code in bits 0-4, direction in bits 5-7 of wParam, location in lParam.</summary>
		internal static FlickData ProcessFlickMessage( IntPtr wParam, IntPtr lParam, System.Windows.Forms.Control control )
		{
			int data = wParam.ToInt32();
			FlickData flick = new FlickData();
			flick.Action = 1 == ( data & 0x1F ) ? FlickAction.Scroll : FlickAction.Other;
			flick.Direction = ( data >> 5 ) & 0x7;
			short high, low;
			SplitInt32( lParam.ToInt32(), out high, out low );
			flick.Location = new System.Drawing.Point( low, high );
			return flick;
		}

		/// <summary>The high and the low word of a message parameter.</summary>
		internal static void SplitInt32( int value, out short high, out short low )
		{
			high = (short)( value >> 16 );
			low = (short)( value & 0xFFFF );
		}

		/// <summary>A physical screen point in the window's logical (DPI-scaled) coordinates; unchanged where there is no scaling.</summary>
		internal static void TranslatePhysicalToLogicalPoint( IntPtr hwnd, ref System.Drawing.Point point )
		{
			if ( !IsWindows )
				return;

			try
			{
				PhysicalToLogicalPoint( hwnd, ref point );
			}
			catch ( DllNotFoundException )
			{
			}
			catch ( EntryPointNotFoundException )
			{
			}
		}

		/// <summary>The extra info of the message being processed (it tells mouse messages made from touch); zero where it can't be had.</summary>
		internal static IntPtr GetMessageExtraInfo()
		{
			if ( !IsWindows )
				return IntPtr.Zero;

			try
			{
				return GetMessageExtraInfoNative();
			}
			catch ( DllNotFoundException )
			{
				return IntPtr.Zero;
			}
			catch ( EntryPointNotFoundException )
			{
				return IntPtr.Zero;
			}
		}
	}
}
