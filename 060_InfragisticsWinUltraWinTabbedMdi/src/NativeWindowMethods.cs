namespace Infragistics.Win.UltraWinTabbedMdi
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [SuppressUnmanagedCodeSecurity()]
    [System.Security.SecurityCritical()]
    internal class NativeWindowMethods
    {
        /// <summary>
        /// The structure whose address WM_NEXTMENU passes in lParam.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct MDINEXTMENU
        {
            public IntPtr hmenuIn;
            public IntPtr hmenuNext;
            public IntPtr hwndNext;
        }

        /// <summary>
        /// With bRevert false this returns the window menu's handle; true resets the menu to the
        /// default and returns zero.
        /// </summary>
        [DllImport("user32", CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
    }
}
