namespace Infragistics.Win
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// The Win32 calls the drag and drop indicator windows make. On Windows they call the system;
    /// elsewhere they place and show the window through WinForms (its z-order is then the window
    /// manager's own).
    /// </summary>
    internal partial class NativeWindowMethods
    {
        /// <summary>
        /// Field order and sizes must match the native MINMAXINFO, because the system reads and
        /// writes it in place during WM_GETMINMAXINFO.
        /// </summary>
        internal const int WM_GETMINMAXINFO = 0x0024;
        internal const int WM_NCHITTEST = 0x0084;

        internal const int SWP_NOSIZE = 0x0001;
        internal const int SWP_NOACTIVATE = 0x0010;

        internal const int SW_SHOWNA = 8;

        internal static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);

        [StructLayout(LayoutKind.Sequential)]
        internal struct POINT
        {
            public int x;
            public int y;

            public POINT(int x, int y)
            {
                this.x = x;
                this.y = y;
            }

            public static POINT FromPoint(Point point)
            {
                return new POINT(point.X, point.Y);
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct MINMAXINFO
        {
            public POINT ptReserved;
            public POINT ptMaxSize;
            public POINT ptMaxPosition;
            public POINT ptMinTrackSize;
            public POINT ptMaxTrackSize;
        }

        [DllImport("user32", EntryPoint = "SetWindowPos")]
        private static extern bool SetWindowPosNative(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags);

        [DllImport("user32", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindowNative(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Off Windows, the insert-after window is not applied and every flag except SWP_NOSIZE is
        /// ignored. The result is false when the handle is not a control of this program.
        /// </summary>
        internal static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags)
        {
            if (IsWin32)
                return SetWindowPosNative(hWnd, hWndInsertAfter, x, y, cx, cy, flags);

            Control control = Control.FromHandle(hWnd);
            if (null == control)
                return false;

            if ((flags & SWP_NOSIZE) != 0)
                control.Location = new Point(x, y);
            else
                control.Bounds = new Rectangle(x, y, cx, cy);

            return true;
        }

        /// <summary>
        /// Off Windows, every show command just makes the control visible. The result is whether it
        /// was already visible, as ShowWindow reports it.
        /// </summary>
        internal static bool ShowWindow(IntPtr hWnd, int nCmdShow)
        {
            if (IsWin32)
                return ShowWindowNative(hWnd, nCmdShow);

            Control control = Control.FromHandle(hWnd);
            if (null == control)
                return false;

            bool wasVisible = control.Visible;
            control.Visible = true;
            return wasVisible;
        }
    }
}
