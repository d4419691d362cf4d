namespace Infragistics.Win
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The scroll-bar, redraw and window-style types and constants of the Win32 calls that the
    /// auto-scroll panels make.
    /// </summary>
    internal partial class NativeWindowMethods
    {
        internal const int SB_HORZ = 0;
        internal const int SB_VERT = 1;

        internal const int SIF_RANGE = 0x0001;
        internal const int SIF_PAGE = 0x0002;
        internal const int SIF_POS = 0x0004;

        internal const int RDW_INVALIDATE = 0x0001;
        internal const int RDW_ALLCHILDREN = 0x0080;
        internal const int RDW_UPDATENOW = 0x0100;
        internal const int RDW_FRAME = 0x0400;

        /// <summary>
        /// cbSize must hold the struct's marshaled size before a call. fMask picks which SIF_
        /// fields are read or filled; the others are left as they are.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct SCROLLINFO
        {
            public int cbSize;
            public int fMask;
            public int nMin;
            public int nMax;
            public int nPage;
            public int nPos;
            public int nTrackPos;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct StyleStruct
        {
            public int styleOld;
            public int styleNew;
        }
    }
}
