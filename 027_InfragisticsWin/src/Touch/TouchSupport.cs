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
	}
}
