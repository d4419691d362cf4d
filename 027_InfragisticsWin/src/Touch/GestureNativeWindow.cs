using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Infragistics.Win.Touch
{
    /// <summary>
    /// A <see cref="NativeWindow"/> to serve as a message filter for <b>Windows Gestures</b>.
    /// </summary>
    [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    internal class GestureNativeWindow : NativeWindow
    {
        #region Constants

        /// <summary>
        /// The tablet message values and flags are the values Windows defines for these messages.
        /// </summary>
        private const int WM_TABLET_FLICK = 0x02CB;
        private const int WM_TABLET_QUERYSYSTEMGESTURESTATUS = 0x02CC;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_MBUTTONUP = 0x0208;

        private const int TABLET_DISABLE_PRESSANDHOLD = 0x00000001;
        private const int TABLET_DISABLE_FLICKS = 0x00010000;

        /// <summary>
        /// Mouse messages produced from touch or pen carry this signature in the upper bits of the
        /// message extra info; the low byte varies, so it is masked off before comparing.
        /// </summary>
        private const uint MOUSEEVENTF_FROMTOUCH_MASK = 0xFFFFFF00;
        private const uint MOUSEEVENTF_FROMTOUCH_SIGNATURE = 0xFF515700;

        #endregion // Constants

        #region Private Members

        private GestureManagerUnsafe manager;

        #endregion // Private Members	
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="GestureNativeWindow"/>
        /// </summary>
        /// <param name="handle">The handle of the window to listen to.</param>
        /// <param name="manager">The <see cref="GestureManagerUnsafe"/> associated with this instance.</param>
        internal GestureNativeWindow(IntPtr handle, GestureManagerUnsafe manager)
        {
            // From here on every message sent to the window passes through WndProc below, until
            // the handle is released.
            this.AssignHandle(handle);

            this.manager = manager;
            this.Enabled = true;
        }

        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Returns or sets whether the messages of the window are processed by this instance.
        /// </summary>
        public bool Enabled { get; set; }

        #endregion // Properties

        #region Base Class Overrides

        #region WndProc (NativeWindow)
        /// <summary>
        /// Processes a message received for the window. 
        /// </summary>
        /// <param name="m">The Message to process.</param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // A null manager or consumer does not block processing: gestures count as enabled when
            // there is no consumer.
            IGestureConsumer consumer = this.manager != null ? this.manager.Consumer : null;
            bool gesturesEnabled = consumer == null || consumer.GesturesEnabled;

            // If this window is not enabled or the consumer does not want gestures then
            // the message is passed along to the base without any touch processing.
            if (!this.Enabled || !gesturesEnabled || this.manager == null)
            {
                base.WndProc(ref m);
                return;
            }

            // Any key or touch message ends a flick in progress, before the message itself is
            // handled.
            if (this.manager != null && (IsKeyMessage(m.Msg) || IsTouchMessage(m.Msg)))
                this.manager.CancelFlick();

            // Stays false unless a handler consumes the message; only then is the base window
            // procedure skipped.
            bool cancelDefaultMessageHandling = false;

            // For more info on gestures see: http://msdn.microsoft.com/en-us/library/dd353228(vs.85).aspx
            switch (m.Msg)
            {
                case WM_TABLET_QUERYSYSTEMGESTURESTATUS:

                    int retVal = 0;

                    // SplitInt32 is given y's slot as its first output here, while the mouse case
                    // below passes y2 first; the point is built from the outputs as (y, x), so
                    // both cases put the same half in X.
                    short x = 0;
                    short y = 0;

                    // Convert coordinates to something meaningful.
                    TouchSupport.SplitInt32(m.LParam.ToInt32(), out x, out y);

                    Point gestureOrigin = new Point(y, x);
                    // The message carries physical screen coordinates; the manager and consumer
                    // work in logical coordinates.
                    TouchSupport.TranslatePhysicalToLogicalPoint(m.HWnd, ref gestureOrigin);

                    GestureModes modes = 0;
                    bool queryStatusSuccesful = this.GestureQueryStatus(gestureOrigin, out modes);

                    if (queryStatusSuccesful)
                    {
                        // Flicks are always disabled when the query succeeds, because flicks are
                        // processed by this window instead. Press-and-hold is disabled only if the
                        // mode asks for it.
                        retVal = TABLET_DISABLE_FLICKS;

                        // If press and hold is requested, the system press and hold handling is disabled as well.
                        if ((modes & GestureModes.PressAndHold) == GestureModes.PressAndHold)
                            retVal |= TABLET_DISABLE_PRESSANDHOLD;

                        // Set flag so default handler isn't invoked.
                        cancelDefaultMessageHandling = true;
                        // The flags are returned as the message result and the base handler is
                        // skipped, so the system sees them.
                        m.Result = (IntPtr)retVal;
                    }
                    break;

                case TouchSupport.WM_GESTURE:
                    TouchSupport.GESTUREINFO info = TouchSupport.GetGestureInfo(m.LParam);

                    cancelDefaultMessageHandling = this.ProcessGesture(ref info);

                    break;
                   
                case WM_TABLET_FLICK:
                    {
                        // Flicks whose action is Other are left to the default handler.
                        TouchSupport.FlickData flick = TouchSupport.ProcessFlickMessage(m.WParam, m.LParam, this.manager.Control);

                        if (flick.Action != TouchSupport.FlickAction.Other )
                        {
                            cancelDefaultMessageHandling = this.manager.ProcessFlick(ref flick);

                            // A result of 1 tells the system the flick was handled.
                            if (cancelDefaultMessageHandling )
                                m.Result = (IntPtr)1;

                        }
                    }
                    break;

                    // Handle simulated clicks, mouses moves in order to avoid cancelling the 
                    // flick operation when the pen down results in a simulated mouse move which 
                    // then causes us to cancel the flick operation because the click wiggle wasn't satisfied.
                    // http://msdn.microsoft.com/en-us/library/ms812373.aspx
                case TouchSupport.WM_LBUTTONDOWN:
                case TouchSupport.WM_MOUSEMOVE:
                case TouchSupport.WM_LBUTTONUP:
                case TouchSupport.WM_RBUTTONDOWN:
                case TouchSupport.WM_RBUTTONUP:
                case WM_MBUTTONDOWN:
                case WM_MBUTTONUP:
                    {

                        // The extra info belongs to the message being processed, so it has to be
                        // read while that message is handled.
                        uint extraInfo = (uint)TouchSupport.GetMessageExtraInfo().ToInt64();
                        uint isSimulatedMouseMsg = extraInfo & MOUSEEVENTF_FROMTOUCH_MASK;

                        // http://msdn.microsoft.com/en-us/library/ee871827(v=VS.85).aspx
                        bool isSimulatedMouse = (isSimulatedMouseMsg == MOUSEEVENTF_FROMTOUCH_SIGNATURE);

                        // Only the left button's down, move and up are passed to the manager as
                        // simulated input. Simulated right and middle button messages fall through
                        // to the default handler.
                        bool isButtonDown = m.Msg == TouchSupport.WM_LBUTTONDOWN;
                        bool isMove = m.Msg == TouchSupport.WM_MOUSEMOVE;
                        bool isButtonUp = m.Msg == TouchSupport.WM_LBUTTONUP;

                        short x2 = 0;
                        short y2 = 0;

                        TouchSupport.SplitInt32(m.LParam.ToInt32(), out y2, out x2);

                        Point extraInfoScreenPos = new Point(x2, y2);
                        TouchSupport.TranslatePhysicalToLogicalPoint(m.HWnd, ref extraInfoScreenPos);

                        // if not a simulated mouse then cancel any active flick operation since 
                        // it is probably due to a real mouse click
                        if (!isSimulatedMouse)
                        {
                            // A real mouse move within 1 pixel of the flick origin on both axes
                            // keeps the flick. For example, origin (100,100) and move (101,100)
                            // keep it, and (102,100) cancels it.
                            Point movedFrom = this.manager.Origin;

                            // wiggle room
                            bool cancelFlick = true;

                            // When moving the mouse with SendInput the mouse stops, moves, then 
                            // stops and moves again. This shows up as Down, Move, Move, Up.
                            if (isMove)
                            {
                                Point dif = new Point(Math.Abs(extraInfoScreenPos.X - movedFrom.X), Math.Abs(extraInfoScreenPos.Y - movedFrom.Y));

                                if (dif.X < 2 && dif.Y < 2)
                                    cancelFlick = false;
                            }


                            if (cancelFlick)
                                this.manager.CancelFlick();
                        }
                        else
                        {
                            if (isButtonDown)
                            {
                                cancelDefaultMessageHandling = this.manager.OnSimulatedMouseDown(extraInfoScreenPos);
                            }
                            else if (isMove)
                            {
                                cancelDefaultMessageHandling = this.manager.OnSimulatedMouseMove(extraInfoScreenPos);
                            }
                            else if (isButtonUp)
                            {
                                cancelDefaultMessageHandling = this.manager.OnSimulatedMouseUp(extraInfoScreenPos);
                            }
                        }

                        break;
                    }

                case TouchSupport.WM_KILLFOCUS:
                    // Losing focus is reported to the manager, and the message still goes on to
                    // the base handler.
                    this.manager.OnLostFocus();
                    break;
            }

            if (cancelDefaultMessageHandling == false)
                base.WndProc(ref m);
        }

        #endregion // WndProc (NativeWindow)

        #endregion // Base Class Overrides

        #region Methods

        #region IsKeyMessage



        /// <summary>
        /// 0x0100 through 0x0109 is the range of keyboard window messages.
        /// </summary>
        private static bool IsKeyMessage(int msg)
        {
            // http://msdn.microsoft.com/en-us/library/ms646280(v=VS.85).aspx
            return msg >= 0x0000100 && msg <= 0x0000109;
        }
        #endregion //IsKeyMessage

        #region IsTouchMessage
        private static bool IsTouchMessage(int msg)
        {
            return msg == TouchSupport.WM_GESTURE ||
                msg == TouchSupport.WM_GESTURENOTIFY ||
                msg == TouchSupport.WM_TOUCH ||
                msg == WM_TABLET_QUERYSYSTEMGESTURESTATUS ||
                msg == WM_TABLET_FLICK;
        }
        #endregion //IsTouchMessage

        #region GestureQueryStatus
        private bool GestureQueryStatus(Point screenPos, out GestureModes gestureModes)
        {
            gestureModes = GestureModes.None;

            // Returning false leaves the query result at 0 and the default handler runs.
            if (manager == null)
                return false;

            // If we're not supporting gestures, don't register with the manager.
            if (GestureManager.TouchSupportLevel != TouchSupportLevel.Gestures)
                return false;

            GestureQueryStatusEventArgs args = null;
            bool success = manager.GestureQueryStatus(screenPos, out args, false);
            if (!success)
                return false;
            

            // The modes are registered for this window before they are returned, so the gesture
            // messages that follow match what was requested.
            TouchSupport.RegisterGestures(args.Mode, this.Handle);
            

            // Set the return and flags member to the specified value
            gestureModes = (GestureModes)(args != null ? args.Mode : GestureModes.None);
            // Success means at least one mode was requested; a None result counts as failure.
            return (uint)gestureModes != 0;

        }
        #endregion //GestureQueryStatus

        #region ProcessGesture
        private bool ProcessGesture(ref TouchSupport.GESTUREINFO info)
        {
            if (manager == null)
                return false;
            return manager.ProcessGesture(ref info, false);
        }
        #endregion //ProcessGesture


        #endregion // Methods

    }
}
