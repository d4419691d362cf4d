namespace Infragistics.Win
{
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	/// <summary>
	/// The key and window-position calls the toolbars manager makes: a key translated to the
	/// characters it types, and the message time, answered through WinForms (user32 is not
	/// there on Mono).
	/// </summary>
	internal partial class NativeWindowMethods
	{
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

		[StructLayout( LayoutKind.Sequential )]
		internal struct NCCALCSIZE_PARAMS
		{
			public RECT rectProposed;
			public RECT rectBeforeMove;
			public RECT rectClientBeforeMove;
			public IntPtr ptrWindowPos;
		}

		internal static readonly IntPtr HWND_NOTOPMOST = new IntPtr( -2 );

		/// <summary>Places the window (through WinForms off Windows).</summary>
		internal static bool SetWindowPosApi( IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags )
		{
			return SetWindowPos( hWnd, hWndInsertAfter, x, y, cx, cy, flags );
		}

		/// <summary>Shows the window (through WinForms off Windows).</summary>
		internal static bool ShowWindowApi( IntPtr hWnd, int nCmdShow )
		{
			return ShowWindow( hWnd, nCmdShow );
		}

		/// <summary>Asks the form to close, as its system menu's Close does.</summary>
		internal static void CloseForm( Form form )
		{
			form.Close();
		}

		/// <summary>The time of the message being processed (ms since the system started).</summary>
		internal static long GetMessageTimeApi()
		{
			return Environment.TickCount;
		}

		/// <summary>The characters the virtual key types with the current Shift state (none for a key that types none).</summary>
		internal static char[] VKeyToAscii( IntPtr wParam, out DeadKeyInfo deadKeyInfo )
		{
			return VKeyToAscii( wParam, false, out deadKeyInfo );
		}

		/// <summary>
		/// The characters the virtual key types with the current Shift state; there is no dead-key
		/// buffer to clear here, so <paramref name="clearDeadKeys"/> changes nothing.
		/// </summary>
		internal static char[] VKeyToAscii( IntPtr wParam, bool clearDeadKeys, out DeadKeyInfo deadKeyInfo )
		{
			deadKeyInfo = new DeadKeyInfo();
			Keys key = (Keys)( wParam.ToInt64() & 0xFFFF );
			bool shift = 0 != ( Control.ModifierKeys & Keys.Shift );

			if ( key >= Keys.A && key <= Keys.Z )
			{
				char c = (char)( 'a' + ( key - Keys.A ) );
				return new char[] { shift ? char.ToUpperInvariant( c ) : c };
			}

			if ( key >= Keys.D0 && key <= Keys.D9 && !shift )
				return new char[] { (char)( '0' + ( key - Keys.D0 ) ) };

			if ( key >= Keys.NumPad0 && key <= Keys.NumPad9 )
				return new char[] { (char)( '0' + ( key - Keys.NumPad0 ) ) };

			if ( key == Keys.Space )
				return new char[] { ' ' };

			return new char[ 0 ];
		}
	}
}
