namespace Infragistics.Win
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// The Win32 calls the core utilities make. On Windows each ...Api method calls the system;
    /// elsewhere (no user32/gdi32/shcore) it does the same through WinForms where a managed way
    /// exists, and otherwise answers "not available" (a zero handle, false, or an empty result)
    /// that the callers already handle. Calls whose callers catch every failure are plain externs.
    /// </summary>
    [SuppressUnmanagedCodeSecurity()]
    internal partial class NativeWindowMethods
    {
        #region Constants and types

        internal const int SW_SCROLLCHILDREN = 0x0001;
        internal const int SW_INVALIDATE = 0x0002;
        internal const int SW_ERASE = 0x0004;

        internal const int SIMPLEREGION = 2;

        internal const int WM_CHAR = 0x0102;

        internal const int WM_DPICHANGED = 0x02E0;
        internal const int WM_DPICHANGED_BEFOREPARENT = 0x02E2;
        internal const int WM_DPICHANGED_AFTERPARENT = 0x02E3;

        internal enum Msgs : int
        {
            WM_MDIACTIVATE = 0x0222,
        }

        internal enum HookType : int
        {
            WH_GETMESSAGE = 3,
        }

        internal enum MenuFlags : int
        {
            MF_ENABLED = 0x0000,
            MF_GRAYED = 0x0001,
            MF_SEPARATOR = 0x0800,
        }

        internal enum MenuCommandID : int
        {
            SC_SIZE = 0xF000,
            SC_MINIMIZE = 0xF020,
            SC_MAXIMIZE = 0xF030,
            SC_RESTORE = 0xF120,
        }

        internal enum SysCommands : int
        {
            SC_CLOSE = 0xF060,
        }

        internal enum MONITOR : uint
        {
            MONITOR_DEFAULTTONULL = 0,
            MONITOR_DEFAULTTOPRIMARY = 1,
            MONITOR_DEFAULTTONEAREST = 2,
        }

        internal enum DpiType
        {
            MDT_Effective_DPI = 0,
            MDT_Angular_DPI = 1,
            MDT_Raw_DPI = 2,
        }

        internal enum PROCESS_DPI_AWARENESS
        {
            PROCESS_DPI_UNAWARE = 0,
            PROCESS_SYSTEM_DPI_AWARE = 1,
            PROCESS_PER_MONITOR_DPI_AWARE = 2,
        }

        /// <summary>
        /// The delegate passed to SetWindowsHookExApi must stay referenced while the hook is
        /// installed, or the collector can free it under the native call.
        /// </summary>
        internal delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// right and bottom are the exclusive edges. For example, a Rectangle at x 5 and 10 wide
        /// gives left 5 and right 15.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;

            public RECT(int left, int top, int right, int bottom)
            {
                this.left = left;
                this.top = top;
                this.right = right;
                this.bottom = bottom;
            }

            public static RECT FromRectangle(Rectangle rect)
            {
                return new RECT(rect.Left, rect.Top, rect.Right, rect.Bottom);
            }
        }

        /// <summary>
        /// The point is split into pt_x and pt_y, which keeps the same sequential layout as the
        /// native MSG.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct MSG
        {
            public IntPtr hwnd;
            public int message;
            public IntPtr wParam;
            public IntPtr lParam;
            public int time;
            public int pt_x;
            public int pt_y;
        }

        /// <summary>
        /// This is a class, so it goes by reference and is filled in place. CharSet.Auto must match
        /// the GetTextMetrics import so that the char fields and the entry point agree.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal class TextMetric
        {
            public int tmHeight;
            public int tmAscent;
            public int tmDescent;
            public int tmInternalLeading;
            public int tmExternalLeading;
            public int tmAveCharWidth;
            public int tmMaxCharWidth;
            public int tmWeight;
            public int tmOverhang;
            public int tmDigitizedAspectX;
            public int tmDigitizedAspectY;
            public char tmFirstChar;
            public char tmLastChar;
            public char tmDefaultChar;
            public char tmBreakChar;
            public byte tmItalic;
            public byte tmUnderlined;
            public byte tmStruckOut;
            public byte tmPitchAndFamily;
            public byte tmCharSet;
        }

        /// <summary>True where the Win32 libraries are there to call.</summary>
        private static readonly bool IsWin32 = Environment.OSVersion.Platform == PlatformID.Win32NT;

        #endregion // Constants and types

        #region Imports

        [DllImport("gdi32", EntryPoint = "BitBlt")]
        internal static extern bool BitBlt(IntPtr hdcDest, int x, int y, int width, int height, IntPtr hdcSrc, int xSrc, int ySrc, int rop);

        [DllImport("user32")]
        internal static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32", EntryPoint = "SetWindowsHookEx")]
        private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, int dwThreadId);

        [DllImport("user32", EntryPoint = "UnhookWindowsHookEx")]
        private static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("kernel32", EntryPoint = "GetCurrentThreadId")]
        private static extern int GetCurrentThreadId();

        [DllImport("gdi32", EntryPoint = "SelectObject")]
        private static extern IntPtr SelectObjectNative(HandleRef hdc, HandleRef hObject);

        [DllImport("gdi32", EntryPoint = "GetTextMetrics", CharSet = CharSet.Auto)]
        private static extern bool GetTextMetricsNative(HandleRef hdc, [In, Out] TextMetric tm);

        [DllImport("gdi32", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObjectNative(IntPtr hObject);

        [DllImport("user32", EntryPoint = "MapVirtualKey", CharSet = CharSet.Auto)]
        private static extern uint MapVirtualKeyNative(uint uCode, uint uMapType);

        [DllImport("user32", EntryPoint = "GetKeyNameText", CharSet = CharSet.Auto)]
        private static extern int GetKeyNameTextNative(int lParam, StringBuilder lpString, int nSize);

        [DllImport("user32", EntryPoint = "GetForegroundWindow")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32", EntryPoint = "GetWindowLong")]
        private static extern IntPtr GetWindowLongNative(IntPtr hWnd, int nIndex);

        [DllImport("user32", EntryPoint = "GetAncestor")]
        private static extern IntPtr GetAncestor(IntPtr hWnd, int flags);

        [DllImport("user32", EntryPoint = "GetParent")]
        private static extern IntPtr GetParent(IntPtr hWnd);

        [DllImport("user32", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        [DllImport("user32", EntryPoint = "SetFocus")]
        private static extern IntPtr SetFocus(IntPtr hWnd);

        [DllImport("user32", EntryPoint = "SetCapture")]
        private static extern IntPtr SetCapture(IntPtr hWnd);

        [DllImport("user32", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32", EntryPoint = "GetSystemMenu")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32", EntryPoint = "EnableMenuItem")]
        private static extern int EnableMenuItem(IntPtr hMenu, int uIDEnableItem, int uEnable);

        [DllImport("user32", EntryPoint = "SystemParametersInfo", CharSet = CharSet.Auto)]
        private static extern bool SystemParametersInfo(uint uiAction, uint uiParam, out int pvParam, uint fWinIni);

        [DllImport("user32", EntryPoint = "ScrollWindowEx")]
        private static extern int ScrollWindowEx(IntPtr hWnd, int dx, int dy, ref RECT prcScroll, ref RECT prcClip, IntPtr hrgnUpdate, ref RECT prcUpdate, int flags);

        [DllImport("user32", EntryPoint = "MonitorFromRect")]
        private static extern IntPtr MonitorFromRect(ref RECT lprc, uint dwFlags);

        [DllImport("shcore", EntryPoint = "GetDpiForMonitor")]
        private static extern int GetDpiForMonitor(IntPtr hmonitor, DpiType dpiType, out uint dpiX, out uint dpiY);

        [DllImport("shcore", EntryPoint = "GetProcessDpiAwareness")]
        private static extern int GetProcessDpiAwareness(IntPtr hprocess, out PROCESS_DPI_AWARENESS value);

        #endregion // Imports

        #region Drawing

        // The caller (Utilities.CopyGraphics) treats any failure as "not copied".
        internal static bool BitBltApi(IntPtr hdcDest, int x, int y, int width, int height, IntPtr hdcSrc, int xSrc, int ySrc, int rop)
        {
            return BitBlt(hdcDest, x, y, width, height, hdcSrc, xSrc, ySrc, rop);
        }

        // The managed stand-in for a device context: the Graphics and the Font selected into it,
        // keyed by the hdc, so GetTextMetrics can measure the font as GDI would.
        private static readonly Dictionary<IntPtr, KeyValuePair<Graphics, Font>> selectedFonts = new Dictionary<IntPtr, KeyValuePair<Graphics, Font>>();

        internal static IntPtr SelectObject(HandleRef hdc, HandleRef hObject)
        {
            if (IsWin32)
                return SelectObjectNative(hdc, hObject);

            // The lock is held because the map is shared by every thread that draws.
            lock (selectedFonts)
            {
                KeyValuePair<Graphics, Font> previous;
                // When no entry is found, previous stays default, with a null Font, and zero is
                // returned.
                selectedFonts.TryGetValue(hdc.Handle, out previous);

                Font font = hObject.Wrapper as Font;
                // Only a Font wrapper with a nonzero handle is recorded. Any other object removes
                // the entry, so GetTextMetrics then answers false for this hdc.
                if (font != null && hObject.Handle != IntPtr.Zero)
                    selectedFonts[hdc.Handle] = new KeyValuePair<Graphics, Font>(hdc.Wrapper as Graphics, font);
                else
                    selectedFonts.Remove(hdc.Handle);

                // The previous font comes back as a new handle made by ToHfont, or zero when none
                // was recorded.
                return previous.Value != null ? previous.Value.ToHfont() : IntPtr.Zero;
            }
        }

        internal static bool GetTextMetrics(HandleRef hdc, TextMetric tm)
        {
            if (IsWin32)
                return GetTextMetricsNative(hdc, tm);

            KeyValuePair<Graphics, Font> selected;
            lock (selectedFonts)
            {
                // Only the lookup is done under the lock; the measuring below uses the copied
                // pair.
                if (!selectedFonts.TryGetValue(hdc.Handle, out selected) || selected.Value == null)
                    return false;
            }

            Font font = selected.Value;
            // With no Graphics recorded, the standard 96 dpi is assumed.
            float dpiY = null != selected.Key ? selected.Key.DpiY : 96f;
            FontFamily family = font.FontFamily;
            float emHeight = family.GetEmHeight(font.Style);
            // For example, a 9 pt font at 96 dpi gives 9 * 96 / 72 = 12 pixels per em.
            float emPixels = font.SizeInPoints * dpiY / 72f;

            // With emPixels 12, em height 2048, ascent 1854 and descent 434, this gives ascent
            // round(10.86) = 11, descent round(2.54) = 3, height 14 and internal leading 2.
            tm.tmAscent = (int)Math.Round(emPixels * family.GetCellAscent(font.Style) / emHeight);
            tm.tmDescent = (int)Math.Round(emPixels * family.GetCellDescent(font.Style) / emHeight);
            tm.tmHeight = tm.tmAscent + tm.tmDescent;
            tm.tmInternalLeading = Math.Max(0, tm.tmHeight - (int)Math.Round(emPixels));
            // This is the line spacing in pixels less the height, never below zero. Line spacing
            // 2355 at 12 pixels gives round(13.8) = 14, so the result is 0.
            tm.tmExternalLeading = Math.Max(0, (int)Math.Round(emPixels * family.GetLineSpacing(font.Style) / emHeight) - tm.tmHeight);
            // Only the two weights 400 and 700 are reported. The width, aspect, character and
            // overhang fields keep whatever the caller put in tm.
            tm.tmWeight = font.Bold ? 700 : 400;
            tm.tmItalic = (byte)(font.Italic ? 1 : 0);
            tm.tmUnderlined = (byte)(font.Underline ? 1 : 0);
            tm.tmStruckOut = (byte)(font.Strikeout ? 1 : 0);
            tm.tmCharSet = font.GdiCharSet;
            return true;
        }

        internal static bool DeleteObject(IntPtr hObject)
        {
            if (IsWin32)
                return DeleteObjectNative(hObject);

            // No GDI object was made for it here.
            return false;
        }

        internal static void DrawControlToBitmapUnsafe(Control control, Bitmap bitmap, Rectangle targetBounds)
        {
            control.DrawToBitmap(bitmap, targetBounds);
        }

        // The caller (DrawUtility.ScrollControl) invalidates the area itself when this fails.
        internal static int ScrollWindowExApi(IntPtr hWnd, int dx, int dy, ref RECT prcScroll, ref RECT prcClip, IntPtr hrgnUpdate, ref RECT prcUpdate, int flags)
        {
            return ScrollWindowEx(hWnd, dx, dy, ref prcScroll, ref prcClip, hrgnUpdate, ref prcUpdate, flags);
        }

        #endregion // Drawing

        #region Keyboard

        internal static uint MapVirtualKey(uint uCode, uint uMapType)
        {
            // Not available: the caller then falls back to the key's own name.
            return IsWin32 ? MapVirtualKeyNative(uCode, uMapType) : 0;
        }

        /// <summary>
        /// Off Windows, zero characters are copied and the buffer is left untouched.
        /// </summary>
        internal static int GetKeyNameText(int lParam, StringBuilder lpString, int nSize)
        {
            return IsWin32 ? GetKeyNameTextNative(lParam, lpString, nSize) : 0;
        }

        #endregion // Keyboard

        #region Hooks

        // SetHook catches a failure here and stops trying the native filter.
        internal static IntPtr SetWindowsHookExApi(int idHook, HookProc lpfn, IntPtr hMod, int dwThreadId)
        {
            return SetWindowsHookEx(idHook, lpfn, hMod, dwThreadId);
        }

        internal static bool UnhookWindowsHookExApi(IntPtr hhk)
        {
            return UnhookWindowsHookEx(hhk);
        }

        /// <summary>
        /// Off Windows, the id comes from the runtime; the call's obsolete warning (618) is
        /// silenced around it.
        /// </summary>
        internal static int GetCurrentThreadIdApi()
        {
            if (IsWin32)
                return GetCurrentThreadId();

#pragma warning disable 618
            return AppDomain.GetCurrentThreadId();
#pragma warning restore 618
        }

        #endregion // Hooks

        #region Windows

        /// <summary>
        /// Off Windows, only this program's active form can be reported. The result is zero when no
        /// form is active or its handle is not yet created.
        /// </summary>
        internal static IntPtr GetForegroundWindowApi()
        {
            if (IsWin32)
                return GetForegroundWindow();

            Form form = Form.ActiveForm;
            return null != form && form.IsHandleCreated ? form.Handle : IntPtr.Zero;
        }

        internal static bool SetForegroundWindowApi(IntPtr hWnd)
        {
            if (IsWin32)
                return SetForegroundWindow(hWnd);

            // Only a form can be brought forward; any other control or an unknown handle gives
            // false.
            Form form = Control.FromHandle(hWnd) as Form;
            if (null == form)
                return false;

            form.Activate();
            return true;
        }

        /// <summary>
        /// GetWindowLong; for GWL_HWNDPARENT (-8), off Windows, the owner of a form or the parent
        /// of a child control, as Win32 gives it.
        /// </summary>
        internal static IntPtr GetWindowLong(IntPtr hWnd, int nIndex)
        {
            if (IsWin32)
                return GetWindowLongNative(hWnd, nIndex);

            // Off Windows, only the parent or owner index is answered; every other index gives
            // zero.
            const int GWL_HWNDPARENT = -8;
            if (nIndex != GWL_HWNDPARENT)
                return IntPtr.Zero;

            Control control = Control.FromHandle(hWnd);
            if (null == control)
                return IntPtr.Zero;

            // The parent is tried first, and only a form without one falls back to its owner.
            Control owner = control.Parent;
            Form form = control as Form;
            if (null != form && null == owner)
                owner = form.Owner;

            return HandleOf(owner);
        }

        internal static IntPtr GetAncestorApi(IntPtr hWnd, int flags)
        {
            // Off Windows, flags are ignored and the direct parent is always returned.
            if (IsWin32)
                return GetAncestor(hWnd, flags);

            // GA_PARENT (1): the parent window; a top level form has none among the program's windows.
            Control control = Control.FromHandle(hWnd);
            return null != control ? HandleOf(control.Parent) : IntPtr.Zero;
        }

        /// <summary>
        /// For a top level form this gives its owner, as Win32 GetParent does.
        /// </summary>
        internal static IntPtr GetParentApi(IntPtr hWnd)
        {
            if (IsWin32)
                return GetParent(hWnd);

            Control control = Control.FromHandle(hWnd);
            if (null == control)
                return IntPtr.Zero;

            Control parent = control.Parent;
            Form form = control as Form;
            if (null != form && null == parent)
                parent = form.Owner;

            return HandleOf(parent);
        }

        internal static IntPtr GetFocusApi()
        {
            if (IsWin32)
                return GetFocus();

            // The innermost control of an open form that holds the focus.
            foreach (Form form in Application.OpenForms)
            {
                // At most one form can contain the focus, so the first one found decides the
                // result.
                if (!form.IsHandleCreated || !form.ContainsFocus)
                    continue;

                Control focused = form;
                bool descended = true;
                // This descends one level per pass through the child that contains the focus, and
                // stops when no child does. The control reached at that point holds the focus
                // itself.
                while (descended)
                {
                    descended = false;
                    foreach (Control child in focused.Controls)
                    {
                        if (child.IsHandleCreated && child.ContainsFocus)
                        {
                            focused = child;
                            descended = true;
                            break;
                        }
                    }
                }

                return focused.Handle;
            }

            return IntPtr.Zero;
        }

        internal static IntPtr SetFocusApi(IntPtr hWnd)
        {
            if (IsWin32)
                return SetFocus(hWnd);

            // The previous focus is read before Focus moves it. The result is zero when the handle
            // is unknown or the control refuses the focus.
            IntPtr previous = GetFocusApi();
            Control control = Control.FromHandle(hWnd);
            if (null == control || !control.Focus())
                return IntPtr.Zero;

            return previous;
        }

        internal static IntPtr SetCaptureApi(IntPtr hWnd)
        {
            if (IsWin32)
                return SetCapture(hWnd);

            Control control = Control.FromHandle(hWnd);
            if (null != control)
                control.Capture = true;

            // Off Windows, no previous capture window is known, so the result is always zero.
            return IntPtr.Zero;
        }

        internal static IntPtr SendMessageApi(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (IsWin32)
                return SendMessage(hWnd, msg, wParam, lParam);

            // WM_CHAR to a text box types the character into it (a grid column forwards the key that
            // started editing to its editor's text box so).
            if (msg == WM_CHAR && Control.FromHandle(hWnd) is TextBoxBase)
            {
                TextBoxBase textBox = (TextBoxBase)Control.FromHandle(hWnd);
                // wParam holds the character code. Control characters such as backspace or enter
                // are not typed, and SelectedText replaces any selection as typing would.
                char c = (char)wParam.ToInt32();
                if (!char.IsControl(c) && !textBox.ReadOnly)
                    textBox.SelectedText = c.ToString();
                return IntPtr.Zero;
            }

            // WM_MDIACTIVATE to an MdiClient activates the child form given in wParam.
            if (msg == (int)Msgs.WM_MDIACTIVATE && Control.FromHandle(hWnd) is MdiClient)
            {
                // wParam is the handle of the child form to activate.
                Form child = Control.FromHandle(wParam) as Form;
                if (null != child)
                    child.Activate();
            }

            return IntPtr.Zero;
        }

        [DllImport("user32", EntryPoint = "RemoveMenu")]
        private static extern bool RemoveMenu(IntPtr hMenu, uint uPosition, uint uFlags);

        internal static bool RemoveMenuApi(IntPtr hMenu, uint uPosition, uint uFlags)
        {
            // Not available: no system menu to remove items from.
            if (!IsWin32 || hMenu == IntPtr.Zero)
                return false;

            return RemoveMenu(hMenu, uPosition, uFlags);
        }

        [DllImport("kernel32", EntryPoint = "LoadLibraryW", CharSet = CharSet.Unicode)]
        private static extern IntPtr LoadLibrary(string fileName);

        [DllImport("user32", EntryPoint = "LoadStringW", CharSet = CharSet.Unicode)]
        private static extern int LoadString(IntPtr hInstance, uint uID, System.Text.StringBuilder buffer, int bufferMax);

        // Callers fall back to their own strings when these throw, so without Win32 they throw.
        internal static IntPtr LoadLibraryApi(string fileName)
        {
            if (!IsWin32)
                throw new PlatformNotSupportedException();

            return LoadLibrary(fileName);
        }

        internal static int LoadStringApi(IntPtr hInstance, uint uID, System.Text.StringBuilder buffer, int bufferMax)
        {
            if (!IsWin32)
                throw new PlatformNotSupportedException();

            return LoadString(hInstance, uID, buffer, bufferMax);
        }

        [DllImport("winmm", EntryPoint = "PlaySoundW", CharSet = CharSet.Unicode)]
        private static extern bool PlaySound(System.Text.StringBuilder sound, int hmod, int flags);

        internal static bool PlaySoundW(System.Text.StringBuilder sound, int hmod, int flags)
        {
            // Not available: no sound is played.
            if (!IsWin32)
                return false;

            return PlaySound(sound, hmod, flags);
        }

        internal static IntPtr GetSystemMenuApi(IntPtr hWnd, bool bRevert)
        {
            // Not available: no system menu to enable items in.
            return IsWin32 ? GetSystemMenu(hWnd, bRevert) : IntPtr.Zero;
        }

        internal static int EnableMenuItemApi(IntPtr hMenu, int uIDEnableItem, int uEnable)
        {
            // -1 is what EnableMenuItem returns for an item that does not exist, so callers see
            // the same answer.
            if (!IsWin32 || hMenu == IntPtr.Zero)
                return -1;

            return EnableMenuItem(hMenu, uIDEnableItem, uEnable);
        }

        internal static bool GetSystemParametersInfoApi(uint uiAction, uint uiParam, out int pvParam, uint fWinIni)
        {
            if (IsWin32)
                return SystemParametersInfo(uiAction, uiParam, out pvParam, fWinIni);

            // Only the drag-full-windows setting has a managed counterpart. Any other action sets
            // zero and returns false.
            const uint SPI_GETDRAGFULLWINDOWS = 38;
            if (uiAction == SPI_GETDRAGFULLWINDOWS)
            {
                pvParam = SystemInformation.DragFullWindows ? 1 : 0;
                return true;
            }

            pvParam = 0;
            return false;
        }

        /// <summary>
        /// IsHandleCreated is checked first so that reading Handle never creates a window.
        /// </summary>
        private static IntPtr HandleOf(Control control)
        {
            return null != control && control.IsHandleCreated ? control.Handle : IntPtr.Zero;
        }

        #endregion // Windows

        #region DPI

        /// <summary>
        /// Off Windows, the handle is the index, plus one, of the first screen in AllScreens that
        /// the rectangle touches. For example, a rectangle only on the second screen gives 2.
        /// </summary>
        internal static IntPtr MonitorFromRectApi(ref Rectangle rect, uint flags)
        {
            if (IsWin32)
            {
                RECT r = RECT.FromRectangle(rect);
                return MonitorFromRect(ref r, flags);
            }

            // A screen stands for the monitor: its index + 1 is the handle.
            Screen[] screens = Screen.AllScreens;
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.IntersectsWith(rect))
                    return new IntPtr(i + 1);
            }

            // When no screen is touched, MONITOR_DEFAULTTONULL gives zero, and both other flags
            // give 1, the first listed screen.
            return flags == (uint)MONITOR.MONITOR_DEFAULTTONULL ? IntPtr.Zero : new IntPtr(1);
        }

        /// <summary>
        /// On Windows without shcore or its entry point, and everywhere else, this falls back to
        /// the desktop's DPI. There, monitor and dpiType are ignored and the result is always 0
        /// (S_OK).
        /// </summary>
        internal static int GetDpiForMonitorApi(IntPtr monitor, DpiType dpiType, out uint dpiX, out uint dpiY)
        {
            if (IsWin32)
            {
                try
                {
                    return GetDpiForMonitor(monitor, dpiType, out dpiX, out dpiY);
                }
                catch (EntryPointNotFoundException)
                {
                }
                catch (DllNotFoundException)
                {
                }
            }

            // The screen's DPI as the display reports it.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                dpiX = (uint)Math.Round(g.DpiX);
                dpiY = (uint)Math.Round(g.DpiY);
            }

            return 0;
        }

        internal static PROCESS_DPI_AWARENESS GetProcessDpiAwarenessApi()
        {
            if (IsWin32)
            {
                try
                {
                    PROCESS_DPI_AWARENESS value;
                    // IntPtr.Zero asks about the current process. A nonzero HRESULT falls through
                    // to the unaware answer below.
                    if (GetProcessDpiAwareness(IntPtr.Zero, out value) == 0)
                        return value;
                }
                catch (EntryPointNotFoundException)
                {
                }
                catch (DllNotFoundException)
                {
                }
            }

            // Not available (no shcore): the process is taken as not DPI aware.
            return PROCESS_DPI_AWARENESS.PROCESS_DPI_UNAWARE;
        }

        #endregion // DPI
    }
}
