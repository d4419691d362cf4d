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
