using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Infragistics.Win.Misc.CommonControls
{
	/// <summary>
	/// The native calls the Misc utilities and auto-scroll panels make. On Windows each calls the
	/// system; elsewhere the scroll calls read and set the control's managed scroll properties,
	/// the redraw calls invalidate it through WinForms, and the calls with no managed way (hiding
	/// native scroll bars, switching redraw off, frame changes) do nothing.
	/// </summary>
	internal class NativeWindowMethods : Infragistics.Win.NativeWindowMethods
	{
		internal const int WM_SETREDRAW = 0x000B;
		internal const int WM_NCCALCSIZE = 0x0083;
		internal const int WM_NCPAINT = 0x0085;
		internal const int WM_STYLECHANGING = 0x007C;
		internal const int WM_HSCROLL = 0x0114;
		internal const int WM_VSCROLL = 0x0115;
		internal const int WM_MOUSEWHEEL = 0x020A;

		internal const int SWP_NOMOVE = 0x0002;
		internal const int SWP_NOZORDER = 0x0004;
		internal const int SWP_FRAMECHANGED = 0x0020;
		internal const int SWP_NOOWNERZORDER = 0x0200;

		private static readonly bool IsWin32 = Environment.OSVersion.Platform == PlatformID.Win32NT;

		[StructLayout(LayoutKind.Sequential)]
		internal struct NCCALCSIZE_PARAMS
		{
			public RECT rectProposed;
			public RECT rectBeforeMove;
			public RECT rectClientBeforeMove;
			public IntPtr lpPos;
		}

		[DllImport("user32", EntryPoint = "SetCursorPos")]
		private static extern bool SetCursorPos(int x, int y);

		[DllImport("user32", EntryPoint = "SetFocus")]
		private static extern IntPtr SetFocus(IntPtr hWnd);

		[DllImport("user32", EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessageNative(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32", EntryPoint = "GetScrollInfo")]
		private static extern bool GetScrollInfoNative(IntPtr hWnd, int bar, ref SCROLLINFO info);

		[DllImport("user32", EntryPoint = "SetScrollInfo")]
		private static extern int SetScrollInfoNative(IntPtr hWnd, int bar, ref SCROLLINFO info, bool redraw);

		[DllImport("user32", EntryPoint = "ShowScrollBar")]
		private static extern bool ShowScrollBarNative(IntPtr hWnd, int bar, bool show);

		[DllImport("user32", EntryPoint = "SetWindowPos")]
		private static extern bool SetWindowPosNative(int hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, int flags);

		[DllImport("user32", EntryPoint = "RedrawWindow")]
		private static extern bool RedrawWindowNative(IntPtr hWnd, IntPtr rectUpdate, IntPtr regionUpdate, uint flags);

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

		/// <summary>Sends the message; elsewhere a scroll message scrolls the control to the position it carries.</summary>
		internal static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
		{
			if (IsWin32)
				return SendMessageNative(hWnd, msg, wParam, lParam);

			ScrollableControl control = Control.FromHandle(hWnd) as ScrollableControl;
			if (null != control && (msg == WM_HSCROLL || msg == WM_VSCROLL))
			{
				ScrollProperties scroll = msg == WM_HSCROLL ? (ScrollProperties)control.HorizontalScroll : control.VerticalScroll;
				ScrollEventType type = (ScrollEventType)(wParam.ToInt32() & 0xffff);
				int value = scroll.Value;
				switch (type)
				{
					case ScrollEventType.ThumbPosition:
					case ScrollEventType.ThumbTrack: value = (wParam.ToInt32() >> 16) & 0xffff; break;
					case ScrollEventType.SmallIncrement: value += scroll.SmallChange; break;
					case ScrollEventType.SmallDecrement: value -= scroll.SmallChange; break;
					case ScrollEventType.LargeIncrement: value += scroll.LargeChange; break;
					case ScrollEventType.LargeDecrement: value -= scroll.LargeChange; break;
					case ScrollEventType.First: value = scroll.Minimum; break;
					case ScrollEventType.Last: value = scroll.Maximum; break;
				}
				scroll.Value = Math.Max(scroll.Minimum, Math.Min(value, scroll.Maximum - scroll.LargeChange + 1));
			}
			return IntPtr.Zero;
		}

		/// <summary>Reads the scroll bar's range, page and position.</summary>
		internal static bool GetScrollInfo(IntPtr hWnd, int bar, ref SCROLLINFO info)
		{
			if (IsWin32)
				return GetScrollInfoNative(hWnd, bar, ref info);

			ScrollableControl control = Control.FromHandle(hWnd) as ScrollableControl;
			if (null == control)
				return false;

			ScrollProperties scroll = bar == SB_HORZ ? (ScrollProperties)control.HorizontalScroll : control.VerticalScroll;
			info.nMin = scroll.Minimum;
			info.nMax = scroll.Maximum;
			info.nPage = scroll.LargeChange;
			info.nPos = scroll.Value;
			info.nTrackPos = scroll.Value;
			return true;
		}

		/// <summary>Sets the scroll bar's position.</summary>
		internal static int SetScrollInfo(IntPtr hWnd, int bar, ref SCROLLINFO info, bool redraw)
		{
			if (IsWin32)
				return SetScrollInfoNative(hWnd, bar, ref info, redraw);

			ScrollableControl control = Control.FromHandle(hWnd) as ScrollableControl;
			if (null == control)
				return 0;

			ScrollProperties scroll = bar == SB_HORZ ? (ScrollProperties)control.HorizontalScroll : control.VerticalScroll;
			if ((info.fMask & SIF_POS) != 0)
				scroll.Value = Math.Max(scroll.Minimum, Math.Min(info.nPos, scroll.Maximum));
			return scroll.Value;
		}

		/// <summary>Shows or hides the native scroll bars (not available elsewhere).</summary>
		internal static bool ShowScrollBar(IntPtr hWnd, int bar, bool show)
		{
			return IsWin32 && ShowScrollBarNative(hWnd, bar, show);
		}

		/// <summary>Moves or re-frames the window (not available elsewhere).</summary>
		internal static bool SetWindowPos(int hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, int flags)
		{
			return IsWin32 && SetWindowPosNative(hWnd, hWndInsertAfter, x, y, cx, cy, flags);
		}

		/// <summary>Repaints the window (and its children), at once when asked.</summary>
		internal static bool RedrawWindow(IntPtr hWnd, IntPtr rectUpdate, IntPtr regionUpdate, uint flags)
		{
			if (IsWin32)
				return RedrawWindowNative(hWnd, rectUpdate, regionUpdate, flags);

			Control control = Control.FromHandle(hWnd);
			if (null == control)
				return false;

			control.Invalidate((flags & RDW_ALLCHILDREN) != 0);
			if ((flags & RDW_UPDATENOW) != 0)
				control.Update();
			return true;
		}
	}
}
