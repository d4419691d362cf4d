using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc.CommonControls
{
	/// <summary>
	/// The native calls the Misc utilities fall back on when the managed call is refused for lack
	/// of permission.
	/// </summary>
	internal class NativeWindowMethods
	{
		[DllImport("user32", EntryPoint = "SetCursorPos")]
		private static extern bool SetCursorPos(int x, int y);

		[DllImport("user32", EntryPoint = "SetFocus")]
		private static extern IntPtr SetFocus(IntPtr hWnd);

		/// <summary>Moves the cursor to the given screen point.</summary>
		internal static bool SetCursorPosApi(Point screenPosition)
		{
			return SetCursorPos(screenPosition.X, screenPosition.Y);
		}

		/// <summary>Gives the keyboard focus to the window with the given handle.</summary>
		internal static IntPtr SetFocusApi(IntPtr hWnd)
		{
			return SetFocus(hWnd);
		}
	}
}
