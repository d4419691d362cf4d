/*
 * Wraps two user32 calls for the tree control: giving keyboard focus to a window handle and moving
 * the mouse cursor to a screen point.
 */
namespace Infragistics.Win.UltraWinTree
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Security;

    [SuppressUnmanagedCodeSecurity()]
    [System.Security.SecurityCritical()]
    internal class NativeWindowMethods
    {
        internal enum WindowMessages : int
        {
            /// <summary>
            /// Message number Windows sends when an accessibility client asks a window for its
            /// object.
            /// </summary>
            WM_GETOBJECT = 0x003D,
        }

        [DllImport("user32", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr SetFocus(IntPtr hWnd);

        internal static IntPtr SetFocusApi(IntPtr hWnd)
        {
            // Win32 returns the previously focused window's handle, or zero on failure.
            return NativeWindowMethods.SetFocus(hWnd);
        }

        [DllImport("user32.DLL", CallingConvention = CallingConvention.StdCall)]
        internal static extern bool SetCursorPos(int x, int y);

        internal static bool SetCursorPosApi(Point screenPosition)
        {
            // Coordinates must already be screen-relative, not client-relative.
            return NativeWindowMethods.SetCursorPos(screenPosition.X, screenPosition.Y);
        }
    }
    
}
