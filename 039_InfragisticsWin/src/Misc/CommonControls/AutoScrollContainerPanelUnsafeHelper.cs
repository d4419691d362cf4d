#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.Win.UltraWinScrollBar;
#endregion // Using directives

namespace Infragistics.Win.Misc.CommonControls
{
    #region AutoScrollContainerPanelUnsafeHelper

    internal class AutoScrollContainerPanelUnsafeHelper
    {
        #region Constants
        private const int SB_BOTH = 3;
        private const int SIF_TRACKPOS = 0x0010;
        private const int SWP_NOREDRAW = 0x0008;
        private const int SWP_NOSENDCHANGING = 0x0400;
        private const int RDW_INTERNALPAINT = 0x0002;
        private const int RDW_ERASE = 0x0004;
        private const int WS_HSCROLL = 0x00100000;
        private const int WS_VSCROLL = 0x00200000;
        private const int GWL_STYLE = -16;
        #endregion // Constants

        #region Private Members
        private bool isAdjustingScrollInfo;
        private AutoScrollContainerPanel panel;
        private IAutoScrollContainerPanelUnsafe panelUnsafe;
        #endregion // Private Members

        #region Constructor

        public AutoScrollContainerPanelUnsafeHelper(AutoScrollContainerPanel panel, IAutoScrollContainerPanelUnsafe panelUnsafe)
        {
            this.panel = panel;
            this.panelUnsafe = panelUnsafe;
        }
        #endregion // Constructor

        #region Methods

        #region AdjustFormScrollbars
        internal void AdjustFormScrollbars(bool enable)
        {
            #region Run the u we setting.

            // We need a way to control scrollbars
            if (!this.panel.ShouldInterceptAdjustFormScrollbars)
            {
                // Not intercepting: run the default adjustment, but still drop scroll flags the
                // content does not need. Redraw is not suspended on this path.
                this.panelUnsafe.InternalAdjustFormScrollbars(enable);
                this.FixupScrollbars();
                return;
            }

            #endregion // Run the u we setting.

            #region Else Dirty the ControlElement and Redisplay the Scrollbars


            // Dirtied before the adjustment so the owner element is rebuilt to match the new
            // scroll state.
            this.panel.Owner.DirtyControlElement();

            // Suspend redrawing before adjusting the scroll bars.
            if (!this.panel.InternalDesignMode && this.panel.Visible)
                NativeWindowMethods.SendMessage(this.panel.Handle, NativeWindowMethods.WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);


            // Saves the flag so that nested calls coming through InitializeScrollInfo restore the
            // outer state. Only the outermost call turns redraw back on.
            bool oldAdjustingScrollInfo = this.isAdjustingScrollInfo;
            try
            {
                // While this flag is set, ProcessScrollMessage passes scroll messages to default
                // processing, so the scroll messages raised by the adjustment are not handled a
                // second time.
                this.isAdjustingScrollInfo = true;

                // adjust the scrollbars
                this.panelUnsafe.InternalAdjustFormScrollbars(enable);
                this.FixupScrollbars();
                // Native scrollbars are always hidden after adjusting; scrolling is shown through
                // ScrollBarInfo instead.
                NativeWindowMethods.ShowScrollBar(this.panel.Handle, SB_BOTH, false);
            }
            finally
            {
                this.isAdjustingScrollInfo = oldAdjustingScrollInfo;
            }

            // if we aren't in recursive call restore the redrawn state for the window
            if (!oldAdjustingScrollInfo && !this.panel.InternalDesignMode)
            {
                // Ensure that the scroll bar drawing state is updated, but don't change
                // the z-order. Do not want to overlap our children.
                NativeWindowMethods.SetWindowPos(this.panel.Handle.ToInt32(), 0, 0, 0, 0, 0,
                    NativeWindowMethods.SWP_NOZORDER | NativeWindowMethods.SWP_NOSIZE | NativeWindowMethods.SWP_NOMOVE | NativeWindowMethods.SWP_FRAMECHANGED | NativeWindowMethods.SWP_NOACTIVATE | NativeWindowMethods.SWP_NOOWNERZORDER | SWP_NOREDRAW | SWP_NOSENDCHANGING);


                // WM_SETREDRAW was only turned off while the panel was visible, so it is only
                // turned back on under the same condition.
                if (this.panel.Visible)
                {
                    // restore redraw flag on the panel control
                    NativeWindowMethods.SendMessage(this.panel.Handle,
                        NativeWindowMethods.WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);

                    // OK - now redraw panel with the new scrollbars
                    RedrawWindow();
                }
            }

            #endregion // Else Dirty the ControlElement and Redisplay the Scrollbars
        }
        #endregion //AdjustFormScrollbars

        #region InitializeScrollInfo

        internal void InitializeScrollInfo(bool vertical, ScrollBarInfo scrollBarInfo)
        {
            this.InitializeScrollInfo(vertical, scrollBarInfo, true);
        }
        #endregion //InitializeScrollInfo

        #region InitializeScrollInfo
        private void InitializeScrollInfo(bool vertical, ScrollBarInfo scrollBarInfo, bool allowRecursion)
        {
            if (false == this.panel.IsHandleCreated)
                return;

            // No need to if scrollbar not visible
            //
            bool scrollVisible;
            if (vertical)
                scrollVisible = this.panel.IsVerticalScrollbarVisible;
            else
                scrollVisible = this.panel.IsHorizontalScrollbarVisible;

            if (false == scrollVisible)
            {
                // A hidden bar reports an empty range so callers treat it as not scrollable.
                scrollBarInfo.Minimum = scrollBarInfo.Maximum = 0;
                return;
            }

            Infragistics.Win.NativeWindowMethods.SCROLLINFO info = new Infragistics.Win.NativeWindowMethods.SCROLLINFO();

            // get the whole mess.
            info.cbSize = Marshal.SizeOf(typeof(Infragistics.Win.NativeWindowMethods.SCROLLINFO));
            info.fMask = Infragistics.Win.NativeWindowMethods.SIF_RANGE | Infragistics.Win.NativeWindowMethods.SIF_POS | Infragistics.Win.NativeWindowMethods.SIF_PAGE | SIF_TRACKPOS;
            int nBarType = vertical ? Infragistics.Win.NativeWindowMethods.SB_VERT : Infragistics.Win.NativeWindowMethods.SB_HORZ;
            NativeWindowMethods.GetScrollInfo(this.panel.Handle, nBarType, ref info);

            // Set the new values if we are not pressing on the scroll thumb.
            // the problem in Bug 283.3
            //
            if (false == scrollBarInfo.IsThumbInDrag)
            {
                scrollBarInfo.Minimum = info.nMin;
                scrollBarInfo.Maximum = info.nMax;
                scrollBarInfo.Value = info.nPos;
                scrollBarInfo.LargeChange = info.nPage;
            }

            /*
			 * If both minimum and maximum values are zero, then we haven't
			 * scrolled to the activeRow yet.  Initialize scrollbar with calculated values.
			*/
            // bug 106.3
            // Added allowRecursion in order to prevent any infinite loop
            // should the AdjustFormScrollbars() call not correctly work
            // which it does not appear to do yet.
            //
            if (allowRecursion && scrollBarInfo.Minimum == 0 && scrollBarInfo.Maximum == 0)
            {
                this.AdjustFormScrollbars(true);

                // really ugly recursive call which also recalcul
                // the scroll info, but this is for the time being the
                // only way to make it working.
                //
                this.InitializeScrollInfo(vertical, scrollBarInfo, false);
            }
            else
            {
                scrollBarInfo.Enabled = vertical ? this.panel.VerticalScroll.Enabled : this.panel.HorizontalScroll.Enabled;

                // configure scrollbar info.
                ScrollEventType type = ScrollEventType.EndScroll;
                int newValue = scrollBarInfo.Value;

                // If we aren't pressing on the scroll thumb, adjust the values
                // so that they take into account the right-to-left orientation
                // Bug 283.3
                //
                if (false == scrollBarInfo.IsThumbInDrag)
                    this.AdjustInfoForRightToLeftScrolling(vertical, scrollBarInfo, ref newValue, ref type);

                scrollBarInfo.Value = newValue;
            }
        }
        #endregion //InitializeScrollInfo

        #region RedrawWindow
        internal void RedrawWindow()
        {
            NativeWindowMethods.RedrawWindow(this.panel.Handle, IntPtr.Zero, IntPtr.Zero, (uint)(Infragistics.Win.NativeWindowMethods.RDW_FRAME | Infragistics.Win.NativeWindowMethods.RDW_INVALIDATE |
                                                            Infragistics.Win.NativeWindowMethods.RDW_UPDATENOW | Infragistics.Win.NativeWindowMethods.RDW_ALLCHILDREN | RDW_INTERNALPAINT | RDW_ERASE));
        }
        #endregion //RedrawWindow

        #region ScrollToControl
        /// <summary>
        /// Sets the input focus to the specified control and scrolls the control into view
        /// if necessary.
        /// </summary>
        /// <param name="activeControl">
        /// The <see cref="Control"/> to scroll into view.
        /// </param>
        /// <returns>
        /// The location to which the form is scrolling.
        /// </returns>
        internal Point ScrollToControl(Control activeControl)
        {
            this.panel.Owner.DirtyControlElement();
            return this.panelUnsafe.InternalScrollToControl(activeControl);
        }
        #endregion //ScrollToControl

        #region UpdateCreateParams

        internal void UpdateCreateParams(CreateParams cp)
        {
            cp.Style = this.UpdateStyle(cp.Style);
        }
        #endregion //UpdateCreateParams

        #region UpdateScrollInfo
        internal void UpdateScrollInfo(ScrollEventArgs e, bool vertical, ScrollBarInfo scrollBarInfo)
        {
            if (false == this.panel.IsHandleCreated)
                return;

            int msg = vertical ? NativeWindowMethods.WM_VSCROLL : NativeWindowMethods.WM_HSCROLL;

            // If we're right to left, fix up the scroll event so it handles the scrolling
            // in the proper direction.
            // Bug 283.3
            //
            int newValue = e.NewValue;
            ScrollEventType scrollType = e.Type;
            // Mirrors both the target position and the direction of the event for a right-to-left
            // horizontal bar, so the message sent below scrolls the way the user sees it moving.
            this.AdjustInfoForRightToLeftScrolling(vertical, scrollBarInfo, ref newValue, ref scrollType);

            // WParam packs the scroll code in the low word and the position in the high word; a
            // position above 32767 will not survive the shift, since the high word is 16 bits.
            Int32 wParam = newValue << 16 | ((Int32)scrollType);

            // A thumb event sets the native position explicitly before the scroll message is sent;
            // without this the final position at the end of the bar arrives one short of the
            // maximum.
            if (e.Type == ScrollEventType.ThumbPosition ||
                e.Type == ScrollEventType.ThumbTrack)
            {
                // This part is a hack, for some reason when we scroll to the
                // end of the scroll bar we never get the maximum value we
                // should.  Instead, the max comes in one shy of the max, unless
                // we explicitly set the position of the scroll bar.
                int nBarType = vertical ? NativeWindowMethods.SB_VERT : NativeWindowMethods.SB_HORZ;

                NativeWindowMethods.SCROLLINFO info = new NativeWindowMethods.SCROLLINFO();
                info.cbSize = Marshal.SizeOf(info);
                info.fMask = NativeWindowMethods.SIF_POS;
                info.nPos = newValue;
                NativeWindowMethods.SetScrollInfo(this.panel.Handle, nBarType, ref info, false);
            }

            // send the message to the control so it will scroll its children.
            NativeWindowMethods.SendMessage(this.panel.Handle, msg, new IntPtr(wParam), IntPtr.Zero);

            // Reading the scroll info back during a live thumb drag would fight the thumb. Other
            // events resync from the OS and report the clamped value back through e.NewValue.
            if (e.Type != ScrollEventType.ThumbTrack)
            {
                this.InitializeScrollInfo(vertical, scrollBarInfo);
                e.NewValue = scrollBarInfo.Value;
            }
        }
        #endregion //UpdateScrollInfo

        #region WndProc
        internal void WndProc(ref Message m)
        {
            bool eatMessage = false;

            switch (m.Msg)
            {

                case NativeWindowMethods.WM_HSCROLL:
                    eatMessage = this.WmHScroll(ref m);
                    break;

                case NativeWindowMethods.WM_MOUSEWHEEL:
                    eatMessage = this.WmMouseWheel(ref m);
                    break;

                case NativeWindowMethods.WM_STYLECHANGING:
                    eatMessage = this.WmStyleChanging(ref m);
                    break;

                case NativeWindowMethods.WM_NCCALCSIZE:
                    eatMessage = this.WmNCCalcSize(ref m);
                    break;

                // Setting the NO_NC_PAINT bit doesn't seem to help
                //
                case NativeWindowMethods.WM_NCPAINT:
                    eatMessage = this.WmNCPaint(ref m);
                    break;

                case NativeWindowMethods.WM_VSCROLL:
                    eatMessage = this.WmVScroll(ref m);
                    break;
            }

            if (false == eatMessage)
                this.panelUnsafe.InternalWndProc(ref m);
        }
        #endregion //WndProc

        #region Private Methods

        #region AdjustInfoForRightToLeftScrolling
        private void AdjustInfoForRightToLeftScrolling( 
            bool vertical, 
            ScrollBarInfo scrollBarInfo, 
            ref int newValue, 
            ref ScrollEventType scrollType )
        {
            // If the scrollbar is for vertical scrolling, this fix up doesn't apply. Also,
            // don't bother fixing up the values if we're not right to left.
            // Bug 283.3
            //
            if ( vertical || 
                this.panel.Owner.RightToLeft != RightToLeft.Yes )
                return;


            // Get the value we need to transform against
            int scrollStartValue = scrollBarInfo.Minimum;
            // The far end is the maximum reachable drag value rather than Maximum, so a mirrored
            // position never lands past the last page.
            int scrollEndValue = scrollBarInfo.MaximumDragValue;


            // Calculate how far away the current value is from the scroll start
            int amountFromScrollStart = newValue - scrollStartValue;

            // Calculate the opposite value towards the scroll end. This will transform
            // a forward direction to the proper backwards direction.
            amountFromScrollStart = scrollEndValue - amountFromScrollStart;


            // Transform the new value by the scroll start position.
            newValue = amountFromScrollStart + scrollStartValue;


            // We now need to transform the scroll event.
            switch ( scrollType )
            {
                default:
                    break;

                case ScrollEventType.Last:
                    scrollType = ScrollEventType.First;
                    break;

                case ScrollEventType.First:
                    scrollType = ScrollEventType.Last;
                    break;

                case ScrollEventType.LargeIncrement:
                    scrollType = ScrollEventType.LargeDecrement;
                    break;

                case ScrollEventType.LargeDecrement:
                    scrollType = ScrollEventType.LargeIncrement;
                    break;

                case ScrollEventType.SmallIncrement:
                    scrollType = ScrollEventType.SmallDecrement;
                    break;

                case ScrollEventType.SmallDecrement:
                    scrollType = ScrollEventType.SmallIncrement;
                    break;
            }
        }
        #endregion //AdjustInfoForRightToLeftScrolling

        #region FixupScrollbars
        private void FixupScrollbars()
        {
            // Only auto-scroll panels have their HScroll and VScroll flags cleared. A bar is
            // dropped once the display area fits inside the client area in that direction.
            if (this.panel.AutoScroll == false)
                return;
            Rectangle clientRect = this.panel.ClientRectangle;
            Rectangle displayRectangle = this.panel.DisplayRectangle;
            if (this.panel.HScrollInternal && displayRectangle.Width <= clientRect.Width)
                this.panel.HScrollInternal = false;
            if (this.panel.VScrollInternal && displayRectangle.Height <= clientRect.Height)
                this.panel.VScrollInternal = false;
        }
        #endregion //FixupScrollbars

        #region ProcessScrollMessage

        private bool ProcessScrollMessage(ref Message m)
        {
            // Scroll messages caused by our own adjustment go to default processing without redraw
            // suspension.
            if (this.isAdjustingScrollInfo)
                return false;

            ScrollEventType eventType = (ScrollEventType)(m.WParam.ToInt32() & 0xffff);
            bool scrollVisible = false;

            // Prevent unwanted thumb track events, this fixes a bug where
            // we get extra events fired on a thumb track for some reason.
            //
            if (m.Msg == NativeWindowMethods.WM_HSCROLL)
                scrollVisible = this.panel.IsHorizontalScrollbarVisible;
            else
                scrollVisible = this.panel.IsVerticalScrollbarVisible;

            // Thumb tracking on a visible bar is left to default processing. Only the other scroll
            // codes get suppressed redraw and a full repaint here.
            if (ScrollEventType.ThumbTrack == eventType && scrollVisible == true)
                return false;

            // disable drawing
            NativeWindowMethods.SendMessage(this.panel.Handle, NativeWindowMethods.WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);

            // Make sure that all the controls contained in this 
            // control receive the scroll message.
            //
            this.panelUnsafe.InternalWndProc(ref m);

            // enable drawing
            NativeWindowMethods.SendMessage(this.panel.Handle,
                                            NativeWindowMethods.WM_SETREDRAW,
                                            new IntPtr(1), IntPtr.Zero);

            // make owner's control element redirty its child elements
            // if necessary
            //
            if (this.panel.DirtyOnNextScrollMessage)
            {
                this.panel.Owner.ControlElement.DirtyChildElements();
                // Resets the flag once it is used, so child elements are dirtied only once per
                // request.
                this.panel.DirtyOnNextScrollMessage = false;
            }

            // Repaint the entire control and include child controls
            this.RedrawWindow();

            // Ignore the WndProc() since you dont want to paint two times.
            // otherwise you get flicker.
            //
            return true;
        }
        #endregion //ProcessScrollMessage

        #region UpdateStyle

        private int UpdateStyle(int wsStyle)
        {
            // Remove the native scrollbar styles
            wsStyle &= ~(WS_VSCROLL | WS_HSCROLL);

            return wsStyle;
        }
        #endregion //UpdateStyle

        #region WmHScroll

        private bool WmHScroll(ref Message m)
        {
            return this.ProcessScrollMessage(ref m);
        }
        #endregion //WmHScroll

        #region WmMouseWheel
        private bool WmMouseWheel(ref Message m)
        {
            // Returns false so the wheel still scrolls through default processing; this step only
            // marks the owner element for repaint.
            this.panel.DirtyOwnerElement();
            return false;
        }
        #endregion //WmMouseWheel

        #region WmNCCalcSize
        private bool WmNCCalcSize(ref Message m)
        {
            // We only want to do this when we're calculating
            // the non-client area size, and we're doing the full calculation.
            // THe WParam is true when we are doing the full calc.
            //
            if (m.WParam.ToInt64() != 1)
                return false;

            // Get the suggested rectangle
            //
            NativeWindowMethods.NCCALCSIZE_PARAMS nccalcsize = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));
            // Captured before default processing, because that processing overwrites this member.
            NativeWindowMethods.RECT proposedRect = nccalcsize.rectProposed;

            // First, do the base processing. This will set the rectProposed member
            // of the structure.
            //
            this.panelUnsafe.InternalWndProc(ref m);

            // Get the new suggested rectangle which we computed
            //
            nccalcsize = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));

            // Reset the rectProposed member, which the above statement changes
            // (odd as it may seem). We don't want it to do this, but it does...
            //
            nccalcsize.rectProposed = proposedRect;

            // Put the struct back into the LParam of the message
            //
            Marshal.StructureToPtr(nccalcsize, m.LParam, false);

            // Eat the message
            //
            return true;
        }
        #endregion //WmNCCalcSize

        #region WmNCPaint
        private bool WmNCPaint(ref Message m)
        {
            // Non-client painting is always suppressed, since the native scrollbars it would draw
            // are replaced.
            return true;
        }
        #endregion //WmNCPaint

        #region WmStyleChanging

        private bool WmStyleChanging(ref Message m)
        {
            // We only care about GWL_STYLE
            if (m.WParam.ToInt32() != GWL_STYLE)
                return false;

            // Extract the StyleStruct
            Infragistics.Win.NativeWindowMethods.StyleStruct structure = (NativeWindowMethods.StyleStruct)Marshal.PtrToStructure(m.LParam, typeof(Infragistics.Win.NativeWindowMethods.StyleStruct));

            // Update the current style
            structure.styleNew = this.UpdateStyle(structure.styleNew);

            // Save it back
            Marshal.StructureToPtr(structure, m.LParam, true);

            // process by default
            return false;
        }
        #endregion //WmStyleChanging

        #region WmVScroll

        private bool WmVScroll(ref Message m)
        {
            return this.ProcessScrollMessage(ref m);
        }
        #endregion //WmVScroll

        #endregion //Private Methods

        #endregion //Methods
    }
    #endregion //AutoScrollContainerPanelUnsafeHelper
}
