using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Security;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using Infragistics.Shared;

// Disable Checks for obsoletes within this file only
#pragma warning disable 0618

namespace Infragistics.Win
{
    /// <summary>
    /// An abstract class that extends the <see cref="Infragistics.Win.IUltraControl"/> interface for consumption by Ultra WinForms components. Please see the help for more information.
    /// </summary>
	public abstract class UltraControlBase : System.Windows.Forms.Control, Infragistics.Win.UIAutomation.IProvideUIAutomation, IUltraControl, Infragistics.Win.AppStyling.ISupportAppStyling, IControlElementEventProcessor, IUltraControlElement, Touch.ISupportTouchMetrics
    {
        /// <summary>
        /// Sentinel stored in the cached resolved-value bytes to mean "not yet resolved". It is 255
        /// because no DefaultableBoolean value cast to byte can equal it, so a resolved result is
        /// never mistaken for the unset state.
        /// </summary>
        internal const byte ResolvedValueUnset = 255;

        internal const ControlStyles DoubleBufferControlStyle = ControlStyles.OptimizedDoubleBuffer;

        System.Windows.Automation.Provider.IRawElementProviderFragment uiAutomationProvider;

        // Whether a provider was made: only then are automation clients told of changes.
        internal bool HasUIAutomationProvider { get { return this.uiAutomationProvider != null; } }
        private object nativeWindow = null;

        // Automation property changed notifications can happen in the recursive PerformLayout
        // and the repeated notifcations about LocationAutomationPropertyId causes AV's on Windows 10 RS2 OS menus.
        // Here we record the notifications in a queue and defer processing them until after the outer paint event.
        bool shouldQueueUIANotifications;
        /// <summary>
        /// Created lazily by the first enqueue. It stays null for controls that never defer a
        /// notification, and it is drained in FIFO order so listeners see property changes in the
        /// order they were raised.
        /// </summary>
        Queue<AutomationPropertyChangedEventInfo> queuedAutomationPropertyChangedEventInfos;

        /// <summary>
        /// Backing store for <see cref="Infragistics.Win.UltraControlBase.UseOsThemes"/>
        /// </summary>
        private DefaultableBoolean useOsThemes;

        /// <summary>
        /// Resolved value fo <see cref="Infragistics.Win.UltraControlBase.UseOsThemes"/>
        /// </summary>
        private byte useOsThemesResolved = 255;

        /// <summary>
        /// Backing store for UseFlatMode
        /// </summary>
        private DefaultableBoolean useFlatMode;

        /// <summary>
        /// Resolved value fo <see cref="Infragistics.Win.UltraControlBase.UseFlatMode"/>
        /// </summary>
        private byte useFlatModeResolved = 255;

        /// <summary>
        /// Backing store for DrawFilter
        /// </summary>
        private IUIElementDrawFilter drawFilter;

        /// <summary>
        /// Backing store for cursor filter.
        /// </summary>
        private IUIElementCursorFilter cursorFilter;

        /// <summary>
        /// Backing store for creation filter.
        /// </summary>
        private IUIElementCreationFilter creationFilter;

        /// <summary>
        /// Backing store for AlphaBlendEnabled
        /// </summary>
        private bool alphaBlendEnabled = true;

        /// <summary>
        /// Backing store for AlphaBlendMode
        /// </summary>
        private AlphaBlendMode alphaBlendMode = AlphaBlendMode.Optimized;

        /// <summary>
        /// Backing store for Updating
        /// </summary>
        private bool updating = false;

        /// <summary>
        /// Used to avoid re-entrancy in DrawControl().
        /// </summary>
        private bool isInDrawControl = false;

		private bool designerChangeNotificationsDisabled;

		private bool designerChangeNotificationSuppressed;

        private Infragistics.Shared.EventHandlerDictionary eventsOptimized;

        private AppStyling.ComponentRole componentRole;

        private Touch.ITouchProvider touchProvider;

        private Touch.GestureManager gestureManager;

        private int touchProviderListVersion = -1;

        private float zoomFactor = 1f;

        private bool supportsZooming = true;

        #region ISupportAppStyling Implementation

        private bool canDisposeComponentRole = true;

        #endregion ISupportAppStyling Implementation

        #region ControlUIElement

        /// <summary>
        /// Returns the main element of the control.
        /// </summary>
        protected abstract ControlUIElementBase ControlUIElement
        {
            get;
        }

        #endregion // ControlUIElement

        #region Public Properties/Methods

        #region UIAutomationProvider

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool ShouldQueueUIANotifications
        {
            get { return this.shouldQueueUIANotifications; }
            // Only a real transition does any work. Turning queuing off posts the drain rather
            // than running it inline, so queued notifications fire after the current message (for
            // example the outer paint) has fully unwound.
            set 
            {
                if ( this.shouldQueueUIANotifications != value )
                {
                    this.shouldQueueUIANotifications = value;

                    if ( !this.shouldQueueUIANotifications )
                    {
                        this.ProcessQueuesAutomationPropertyChangedEventInfosAsynch();
                    }
                }
            }
        }

        /// <summary>
        /// Returns an automation provider for the control.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
        {
            get
            {
                // The static switch suppresses providers for every control in the process. While
                // it is false no provider is created and any cached one is hidden.
                if (!UIAutomationForCodedUITestingEnabled)
                    return null;

                // The provider is created once on first request and cached. If
                // CreateUIAutomationProvider returns null, creation is retried on every access.
                if (this.uiAutomationProvider == null)
                    this.uiAutomationProvider = this.CreateUIAutomationProvider(this);

                if (this.uiAutomationProvider != null)
                    return uiAutomationProvider;

                return null;
            }
        }
        protected virtual System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider(object context)
        {
            return null;
        }

        protected internal void RaiseUIAutomationEvent(UIAutomation.AutomationEventIds automationEventId, System.Windows.Automation.Provider.IRawElementProviderFragment provider = null )
        {
            if ( this.IsDisposed || this.Disposing )
                return;

            // The field is checked rather than the property. Reading UIAutomationProvider would
            // lazily create a provider just to raise an event nobody can be listening to.
            if (uiAutomationProvider == null)
                return;

            if ( null == provider )
                provider = this.UIAutomationProvider;

            UIAutomation.Utilities.RaiseUIAutomationEvent(automationEventId, provider);
        }

        protected internal void RaiseUIAutomationPropertyChangedEvent(UIAutomation.AutomationPropertyIds propertyId, object oldValue, object newValue, System.Windows.Automation.Provider.IRawElementProviderFragment provider = null )
        {
            // A control being torn down must not raise automation events, since its provider and
            // handle may already be invalid.
            if ( this.IsDisposed || this.Disposing )
                return;

            if (uiAutomationProvider == null)
                return;

            if ( null == provider )
                provider = this.UIAutomationProvider;

            // Deferred notifications capture the provider now, so the event is later raised
            // against the provider that was current when the change happened.
            if ( this.ShouldQueueUIANotifications )
            {
                this.EnqueueAutomationPropertyChangedEventInfo(propertyId, oldValue, newValue, provider);
                return;
            }

            UIAutomation.Utilities.RaiseAutomationPropertyChangedEvent(provider, propertyId, oldValue, newValue);
        }

        private void CreateSubclasser()
        {
            try
            {
                SecurityPermission p = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

                // The unmanaged-code permission is asserted only where the platform allows
                // assertion. A SecurityException from the assert or from creating the native
                // window is swallowed, so the control works without the subclassing window.
                if (Utilities.CanAssert) p.Assert();

                this.CreateSubclasserUnsafe();
            }
            catch (SecurityException)
            {
            }
        }

        private void CreateSubclasserUnsafe()
        {
            this.nativeWindow = new UIAutomation.UiaProviderControlNativeWindow(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static bool UIAutomationForCodedUITestingEnabled
        {
            get { return uiAutomationForCodedUITestingEnabled; }
            set { uiAutomationForCodedUITestingEnabled = value; }
        }
        private static bool uiAutomationForCodedUITestingEnabled = true;

        private void EnqueueAutomationPropertyChangedEventInfo(UIAutomation.AutomationPropertyIds propertyId, object oldValue, object newValue, System.Windows.Automation.Provider.IRawElementProviderFragment provider = null)
        {
            if ( this.queuedAutomationPropertyChangedEventInfos == null )
                this.queuedAutomationPropertyChangedEventInfos = new Queue<AutomationPropertyChangedEventInfo>();

            AutomationPropertyChangedEventInfo info = new AutomationPropertyChangedEventInfo(propertyId, oldValue, newValue, provider);
            this.queuedAutomationPropertyChangedEventInfos.Enqueue(info);
        }

        private void ProcessQueuesAutomationPropertyChangedEventInfosAsynch()
        {
            // BeginInvoke needs a window handle. Without one the queue is left intact and is
            // drained by the next successful posting, or never if no handle is created.
            if ( this.IsHandleCreated )
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.ProcessQueuesAutomationPropertyChangedEventInfos));
        }

        private void ProcessQueuesAutomationPropertyChangedEventInfos()
        {
            if ( this.queuedAutomationPropertyChangedEventInfos == null )
                return;

            // The loop dequeues until empty. If raising an event causes a new property change to
            // be queued while queuing is off, it is raised directly and is not picked up here.
            while ( this.queuedAutomationPropertyChangedEventInfos.Count > 0 )
            {
                AutomationPropertyChangedEventInfo info = this.queuedAutomationPropertyChangedEventInfos.Dequeue();
                info.RaiseAutomationPropertyChangedEvent();
            }
        }

        #endregion //UIAutomationProvider

        #region MouseEnterElement

        /// <summary>
        /// Fired when the mouse moves onto a UIElement. This is different than the Controls MouseEnter event in that UIElements may
        /// dynamically attach/detach MouseEnterElement event handlers based on a certain item being in their viewable area. An element 
        /// may not receive MouseEnter/MouseLeave unless, upon enter/leave into it, it attaches the application's event handler with
        /// the control.
        /// </summary>
        [LocalizedDescription("LD_UltraControlBase_E_MouseEnterElement")]
        [LocalizedCategory("LC_Mouse")]
        public event UIElementEventHandler MouseEnterElement
        {
            add { base.Events.AddHandler( EVENT_MOUSEENTERELEMENT, value ); }
            remove { base.Events.RemoveHandler( EVENT_MOUSEENTERELEMENT, value ); }
        }

        /// <summary>
        /// Fired when the mouse leaves a UIElement. This is different than the Controls MouseLeave event in that UIElements may
        /// dynamically attach/detach MouseLeavElement event handlers based on a certain item being in their viewable area. An element 
        /// may not receive MouseEnter/MouseLeave unless, upon enter/leave into it, it attaches the application's event handler with
        /// the control.
        /// </summary>
        [LocalizedDescription("LD_UltraControlBase_E_MouseLeaveElement")]
        [LocalizedCategory("LC_Mouse")]
        public event UIElementEventHandler MouseLeaveElement
        {
            add { base.Events.AddHandler( EVENT_MOUSELEAVEELEMENT, value ); }
            remove { base.Events.RemoveHandler( EVENT_MOUSELEAVEELEMENT, value ); }
        }

        #endregion // MouseEnterElement

        /// <summary>
        /// Fired when a control property value changes.
        /// </summary>
        [LocalizedDescription("LD_UltraControlBase_E_PropertyChanged")]
        [LocalizedCategory("LC_Property Changed")]
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { base.Events.AddHandler(EVENT_PROPERTYCHANGED, value); }
            remove { base.Events.RemoveHandler(EVENT_PROPERTYCHANGED, value); }
        }


        #region Event Definitions

        // Gesture related events. 
        //
        [LocalizedDescription("LD_UltraControlBase_E_GestureQueryStatus")]
        [LocalizedCategory("LC_Touch")]
        public event Infragistics.Win.Touch.GestureQueryStatusHandler GestureQueryStatus
        {
            add { base.Events.AddHandler(EVENT_GestureQueryStatus, value); }
            remove { base.Events.RemoveHandler(EVENT_GestureQueryStatus, value); }
        }


        protected internal virtual void OnGestureQueryStatus(Touch.GestureQueryStatusEventArgs e)
        {
            Touch.GestureQueryStatusHandler handler = base.Events[EVENT_GestureQueryStatus] as Touch.GestureQueryStatusHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        [LocalizedDescription("LD_UltraControlBase_E_GestureStarting")]
        [LocalizedCategory("LC_Touch")]
        public event Touch.GestureStartingHandler GestureStarting
        {
            add { base.Events.AddHandler(EVENT_GestureStarting, value); }
            remove { base.Events.RemoveHandler(EVENT_GestureStarting, value); }
        }

        protected internal virtual void OnGestureStarting(Touch.GestureStartingEventArgs e)
        {
            Touch.GestureStartingHandler handler = base.Events[EVENT_GestureStarting] as Touch.GestureStartingHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        [LocalizedDescription("LD_UltraControlBase_E_PanGesture")]
        [LocalizedCategory("LC_Touch")]
        public event Touch.PanGestureHandler PanGesture
        {
            add { base.Events.AddHandler(EVENT_PanGesture, value); }
            remove { base.Events.RemoveHandler(EVENT_PanGesture, value); }
        }
        
        protected internal virtual void OnPanGesture(Touch.PanGestureEventArgs e)
        {
            Touch.PanGestureHandler handler = base.Events[EVENT_PanGesture] as Touch.PanGestureHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void RaisePanGestureEvent(Touch.PanGestureEventArgs args)
        {
            this.OnPanGesture(args);
        }

        [LocalizedDescription("LD_UltraControlBase_E_ZoomGesture")]
        [LocalizedCategory("LC_Touch")]
        public event Touch.ZoomGestureHandler ZoomGesture
        {
            add { base.Events.AddHandler(EVENT_ZoomGesture, value); }
            remove { base.Events.RemoveHandler(EVENT_ZoomGesture, value); }
        }
        
        protected internal virtual void OnZoomGesture(Touch.ZoomGestureEventArgs e)
        {
            Touch.ZoomGestureHandler handler = base.Events[EVENT_ZoomGesture] as Touch.ZoomGestureHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void RaiseZoomGestureEvent(Touch.ZoomGestureEventArgs args)
        {
            this.OnZoomGesture(args);
        }

        [LocalizedDescription("LD_UltraControlBase_E_RotateGesture")]
        [LocalizedCategory("LC_Touch")]
        public event Touch.RotateGestureHandler RotateGesture
        {
            add { base.Events.AddHandler(EVENT_RotateGesture, value); }
            remove { base.Events.RemoveHandler(EVENT_RotateGesture, value); }
        }
        
        protected internal virtual void OnRotateGesture(Touch.RotateGestureEventArgs e)
        {
            Touch.RotateGestureHandler handler = base.Events[EVENT_RotateGesture] as Touch.RotateGestureHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void RaiseRotateGestureEvent(Touch.RotateGestureEventArgs args)
        {
            this.OnRotateGesture(args);
        }

        [LocalizedDescription("LD_UltraControlBase_E_PressAndTapGesture")]
        [LocalizedCategory("LC_Touch")]
        public event Touch.PressAndTapGestureHandler PressAndTapGesture
        {
            add { base.Events.AddHandler(EVENT_PressAndTapGesture, value); }
            remove { base.Events.RemoveHandler(EVENT_PressAndTapGesture, value); }
        }
        
        protected internal virtual void OnPressAndTapGesture(Touch.PressAndTapGestureEventArgs e)
        {
            Touch.PressAndTapGestureHandler handler = base.Events[EVENT_PressAndTapGesture] as Touch.PressAndTapGestureHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void RaisePressAndTapGestureEvent(Touch.PressAndTapGestureEventArgs args)
        {
            this.OnPressAndTapGesture(args);
        }


        [LocalizedDescription("LD_UltraControlBase_E_TwoFingerTapGesture")]
        [LocalizedCategory("LC_Touch")]
        public event Touch.TwoFingerTapGestureHandler TwoFingerTapGesture
        {
            add { base.Events.AddHandler(EVENT_TwoFingerTapGesture, value); }
            remove { base.Events.RemoveHandler(EVENT_TwoFingerTapGesture, value); }
        }
        
        protected internal virtual void OnTwoFingerTapGesture(Touch.TwoFingerTapGestureEventArgs e)
        {
            Touch.TwoFingerTapGestureHandler handler = base.Events[EVENT_TwoFingerTapGesture] as Touch.TwoFingerTapGestureHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void RaiseTwoFingerTapGestureEvent(Touch.TwoFingerTapGestureEventArgs args)
        {
            this.OnTwoFingerTapGesture(args);
        }

        [LocalizedDescription("LD_UltraControlBase_E_PressAndHoldGesture")]
        [LocalizedCategory("LC_Touch")]
        public event Touch.PressAndHoldGestureHandler PressAndHoldGesture
        {
            add { base.Events.AddHandler(EVENT_PressAndHoldGesture, value); }
            remove { base.Events.RemoveHandler(EVENT_PressAndHoldGesture, value); }
        }
        
        protected internal virtual void OnPressAndHoldGesture(Touch.PressAndHoldGestureEventArgs e)
        {
            Touch.PressAndHoldGestureHandler handler = base.Events[EVENT_PressAndHoldGesture] as Touch.PressAndHoldGestureHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void RaisePressAndHoldGestureEvent(Touch.PressAndHoldGestureEventArgs args)
        {
            this.OnPressAndHoldGesture(args);
        }

        [LocalizedDescription("LD_UltraControlBase_E_GestureCompleted")]
        [LocalizedCategory("LC_Touch")]
        public event Touch.GestureCompletedHandler GestureCompleted
        {
            add { base.Events.AddHandler(EVENT_GestureCompleted, value); }
            remove { base.Events.RemoveHandler(EVENT_GestureCompleted, value); }
        }

        protected internal virtual void OnGestureCompleted(Touch.GestureCompletedEventArgs e)
        {
            Touch.GestureCompletedHandler handler = base.Events[EVENT_GestureCompleted] as Touch.GestureCompletedHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }


        /// <summary>
        /// The args are created before the cancel check, so a cancelled gesture still returns its
        /// args. Only raising the event is skipped, and it is also skipped when no args could be
        /// built.
        /// </summary>
        internal static void RaiseGestureInternal(Control control, Touch.IGestureConsumer consumer, ref Touch.TouchSupport.GESTUREINFO info, bool canceled, Point origin, out Touch.GestureEventArgs args)
        {
            Touch.Gesture gesture = Touch.GestureEventArgs.GestureFromGestureInfo(ref info);

            args = Touch.GestureEventArgs.Create(control, ref info, origin);

            if (args == null || canceled)
                return;

            Touch.GestureEventIds id = Touch.GestureEventArgs.ToEventId(gesture);

            UltraControlBase.RaiseGestureEvent(control, consumer, id, args);
        }

        internal static void RaiseGestureEvent(Control control, Touch.IGestureConsumer consumer, Touch.GestureEventIds eventId, EventArgs args )
        {
            // An explicit consumer takes priority. Otherwise the event is routed to the control's
            // owning UltraControlBase, and it is dropped if there is none.
            if (consumer != null)
            {
                consumer.RaiseEvent(eventId, args);
            }
            else
            {
                UltraControlBase ultraControl = Touch.GestureManager.GetUltraControl(control);

                if (ultraControl != null)
                {
                    RaiseGestureEvent(ultraControl, eventId, args);
                }
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void RaiseGestureEvent(UltraControlBase control, Touch.GestureEventIds eventId, EventArgs eventArgs)
        {
            // The args are cast with as, so an args object of the wrong type reaches the handler
            // as null. Unlisted event IDs are ignored.
            switch (eventId)
            {
                case Touch.GestureEventIds.GestureQueryStatus:
                    control.OnGestureQueryStatus(eventArgs as Touch.GestureQueryStatusEventArgs);
                    break;
                case Touch.GestureEventIds.GestureStarting:
                    control.OnGestureStarting(eventArgs as Touch.GestureStartingEventArgs);
                    break;
                case Touch.GestureEventIds.GestureCompleted:
                    control.OnGestureCompleted(eventArgs as Touch.GestureCompletedEventArgs);
                    break;
                case Touch.GestureEventIds.PanGesture:
                    control.OnPanGesture(eventArgs as Touch.PanGestureEventArgs);
                    break;
                case Touch.GestureEventIds.ZoomGesture:
                    control.OnZoomGesture(eventArgs as Touch.ZoomGestureEventArgs);
                    break;
                case Touch.GestureEventIds.RotateGesture:
                    control.OnRotateGesture(eventArgs as Touch.RotateGestureEventArgs);
                    break;
                case Touch.GestureEventIds.PressAndTapGesture:
                    control.OnPressAndTapGesture(eventArgs as Touch.PressAndTapGestureEventArgs);
                    break;
                case Touch.GestureEventIds.TwoFingerTapGesture:
                    control.OnTwoFingerTapGesture(eventArgs as Touch.TwoFingerTapGestureEventArgs);
                    break;
                case Touch.GestureEventIds.PressAndHoldGesture:
                    control.OnPressAndHoldGesture(eventArgs as Touch.PressAndHoldGestureEventArgs);
                    break;
            }
        }

        private static readonly object EVENT_MOUSEENTERELEMENT = new object();
        private static readonly object EVENT_MOUSELEAVEELEMENT = new object();
        private static readonly object EVENT_PROPERTYCHANGED = new object();

        // Gesture related events. 
        //
        static private readonly object EVENT_GestureQueryStatus = new object();
        static private readonly object EVENT_GestureStarting = new object();
        static private readonly object EVENT_GestureCompleted = new object();
        static private readonly object EVENT_PanGesture = new object();
        static private readonly object EVENT_ZoomGesture = new object();
        static private readonly object EVENT_RotateGesture = new object();
        static private readonly object EVENT_PressAndTapGesture = new object();
        static private readonly object EVENT_TwoFingerTapGesture = new object();
        static private readonly object EVENT_PressAndHoldGesture = new object();

        #endregion //Event Definitions

        #endregion // Public Properties/Methods


        #region Constructor

        /// <summary>
        /// Initializes a new UltraControlBase.
        /// </summary>
        protected UltraControlBase()
        {
			// Make sure style information is registered so that a ComponentRole can be created.
			AppStyling.StyleManager.VerifyStyleInformationRegistered( this.GetType() );

            // Full user painting with optimized double buffering is the starting state.
            // VerifyDoubleBufferState may later turn buffering off once the control exists and
            // themes are known.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Transparent back colours are off by default, which keeps the translucent path in
            // VerifyDoubleBufferState inactive.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, false);
			// These are static events that keep this instance alive. Dispose(true) must remove the
			// same handlers or the control leaks.
			XPThemes.ThemeChanged += new System.EventHandler(OnThemeChanged);
			AnimatedImageManager.AnimationResumed += new System.EventHandler( OnAnimationResumed );
			Office2007ColorSchemeChangedNotifier.ColorSchemeChanged += new EventHandler(OnOffice2007ColorSchemeChanged);
			Office2010ColorSchemeChangedNotifier.ColorSchemeChanged += new EventHandler(OnOffice2010ColorSchemeChanged);
            Office2013ColorSchemeChangedNotifier.ColorSchemeChanged += new EventHandler(OnOffice2013ColorSchemeChanged);

            // This is a virtual call from the constructor. An override runs before the derived
            // class's own constructor body has initialised its fields.
            Control gestureMessageControl = this.GetGestureMessageControl();
            this.gestureManager = Touch.GestureManager.Create(gestureMessageControl);

        }

        #endregion
        /// <summary>
        /// Scrolls the contents of the control.
        /// </summary>
        /// <param name="xAmount">Specifies the amount, in pixels, that the control's client area is to be scrolled horizontally.</param>
        /// <param name="yAmount">Specifies the amount, in pixels, that the control's client area is to be scrolled vertically.</param>
        /// <param name="scrollRect">Specifies the portion of the client area to be scrolled.</param>
        /// <param name="clipRect">Specifies the rectangle that limits the scrolling area. Only the contents of this rectangle are drawn after scrolling.</param>
        /// <param name="updateRect">When this method returns, contains the update rectangle.</param>
        /// <param name="eraseBackground">True to erase the control's background; otherwise, false.</param>
        /// <param name="invalidate">True to invalidate the invalid region created after scrolling the control, forcing a repaint of the region; otherwise, false.</param>
        /// <param name="scrollChildren">True to scroll the visible children of the control along with it; otherwise, false.</param>
        /// <param name="smoothScrollAmount">Specifies the amount, in pixels, between scroll steps.</param>
        /// <returns>A bitwise combination of the values: 0 ( Scrolling succeeded and no update is needed), 1 (Scrolling succeeded and the update rectangle is not empty), 2 (Scrolling failed), 4 (Scrolling caused a resize that may need to be redrawn)</returns>
		protected int ScrollControl( int xAmount, int yAmount, Rectangle scrollRect, Rectangle clipRect, ref Rectangle updateRect, bool eraseBackground, bool invalidate, bool scrollChildren, short smoothScrollAmount)
		{
			try 
			{
				SecurityPermission p = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

				if ( Utilities.CanAssert )
					p.Assert();

				// The unmanaged-code permission is asserted where possible because the scroll goes
				// through the native window API.
				return DrawUtility.ScrollControl( this, xAmount, yAmount, scrollRect, clipRect, ref updateRect, eraseBackground, invalidate, scrollChildren, smoothScrollAmount );
			}
			catch
			{
				// Don't bother handling scrolling in this case.
				scrollRect.Inflate( Math.Abs(xAmount), Math.Abs(yAmount) );
				this.Invalidate( scrollRect, eraseBackground );

				return 2;
			}
			
		}

		#region IsUpdating

        /// <summary>
        /// Indicates whether the control is updating. Readonly.
        /// </summary>
        /// <remarks>
        /// <para class="body">The IsUpdating property is used to determine whether or not the control is in the middle of being updated after a call to the BeginUpdate method. The EndUpdate method ends the update. The EndUpdate method may or may not redraw the control contents.</para>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.UltraControlBase.BeginUpdate"/>
        /// <seealso cref="Infragistics.Win.UltraControlBase.EndUpdate()"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable( false ) ]
		public bool IsUpdating
		{
			get
			{
				return this.updating;
			}
		}
        /// <summary>
        /// Suspends the drawing of the control until <see cref="Infragistics.Win.UltraControlBase.EndUpdate()"/> is called.
        /// </summary>
        /// <remarks>
        /// <para class="body">While the control is updating, a call to any of the control's Invalidate methods will be ignored.</para>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.UltraControlBase.IsUpdating"/>
        /// <seealso cref="Infragistics.Win.UltraControlBase.EndUpdate()"/>
		public virtual void BeginUpdate()
		{
			// This is a flag, not a counter. Nested BeginUpdate calls are ended by the first
			// EndUpdate.
			this.updating = true;
		}
        /// <summary>
        /// Resumes drawing after it has been temporarily suspended.
        /// </summary>
        /// <remarks>
        /// <para class="body">While the control is updating, a call to any of the control's Invalidate methods will be ignored.</para>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.UltraControlBase.IsUpdating"/>
        /// <seealso cref="Infragistics.Win.UltraControlBase.BeginUpdate"/>
        /// <seealso cref="Infragistics.Win.UltraControlBase.EndUpdate(bool)"/>
		public void EndUpdate()
		{
			this.EndUpdate( true );
		}
        /// <summary>
        /// Resumes drawing after it has been temporarily suspended.
        /// </summary>
        /// <param name="invalidate">If true, the control will be force its UI to be dirtied and redrawn.</param>
        /// <remarks>
        /// <para class="body">While the control is updating, a call to any of the control's Invalidate methods will be ignored.</para>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.UltraControlBase.IsUpdating"/>
        /// <seealso cref="Infragistics.Win.UltraControlBase.BeginUpdate"/>
        /// <seealso cref="Infragistics.Win.UltraControlBase.EndUpdate()"/>
		public virtual void EndUpdate( bool invalidate )
		{			
			this.updating = false;

			// The control is invalidated and the elements dirtied only when a handle exists.
			// EndUpdate(false) just lifts the suspension and leaves the current pixels on screen.
			if ( invalidate && this.IsHandleCreated )
			{
                this.Invalidate( );

				ControlUIElementBase element = this.ControlUIElement;
			
				if ( element != null )
					element.DirtyChildElements( false );
			}
		}


		#region Hides Base Class Invalidate Methods

		/// <summary>
		/// Invalidates the entire surface of the control and causes the control to be redrawn.
		/// </summary>
		public void Invalidate()
		{
			// These methods hide rather than override the base methods. Calls made through a
			// Control reference bypass the IsUpdating check.
			if ( !this.IsUpdating )
                base.Invalidate();
		}

		/// <summary>
		/// Invalidates the specified region of the control (adds it to the control's update region, which is the area that will be repainted at the next paint operation), and causes a paint message to be sent to the control.
		/// </summary>
		/// <param name="rc">A <see cref="Rectangle"/> representing the area to invalidate. </param>
		public void Invalidate( Rectangle rc )
		{
			if ( !this.IsUpdating )
                base.Invalidate( rc );
		}

		/// <summary>
		/// Invalidates the specified region of the control (adds it to the control's update region, which is the area that will be repainted at the next paint operation), and causes a paint message to be sent to the control.
		/// </summary>
		/// <param name="rc">A <see cref="Rectangle"/> representing the area to invalidate. </param>
		/// <param name="invalidateChildren">True to invalidate the control's child controls; otherwise, false.</param>
		public void Invalidate( Rectangle rc, bool invalidateChildren )
		{
			if ( !this.IsUpdating )
                base.Invalidate( rc, invalidateChildren );
		}

        /// <summary>
        /// Invalidates the entire surface of the control and causes the control to be redrawn.
        /// </summary>
        /// <param name="invalidateChildren">Indicates whether the childrent shold be invalidated.</param>
        public void Invalidate( bool invalidateChildren )
        {
            if ( !this.IsUpdating )
                base.Invalidate( invalidateChildren );
        }

		/// <summary>
		/// Invalidates the specified region of the control (adds it to the control's update region, which is the area that will be repainted at the next paint operation), and causes a paint message to be sent to the control.
		/// </summary>
		/// <param name="region">A <see cref="Region"/> representing the area to invalidate. </param>
		/// <param name="invalidateChildren">True to invalidate the control's child controls; otherwise, false.</param>
		public void Invalidate( System.Drawing.Region region, bool invalidateChildren )
		{
			if ( !this.IsUpdating )
                base.Invalidate( region, invalidateChildren );
		}

		/// <summary>
		/// Invalidates the specified region of the control (adds it to the control's update region, which is the area that will be repainted at the next paint operation), and causes a paint message to be sent to the control.
		/// </summary>
		/// <param name="region">A <see cref="Region"/> representing the area to invalidate. </param>
		public void Invalidate( System.Drawing.Region region )
		{
			if ( !this.IsUpdating )
                base.Invalidate( region );
		}


		#endregion //Hides Base Class Invalidate Methods


		/// <summary>
		/// Hides the base class update method.
		/// </summary>
		public void Update()
		{
			if ( !this.IsUpdating )
				base.Update();
		}

		/// <summary>
		/// Calls Update for the specified control if it is of type <see cref="UltraControlBase"/> as long as IsUpdating is False.
		/// </summary>
		/// <param name="control">The <see cref="System.Windows.Forms.Control"/> to evaluate and possibly update.</param>
		internal static void UpdateHelper(System.Windows.Forms.Control control)
		{
			if (null != control)
			{
				UltraControlBase ultraControl = control as UltraControlBase;

				if (null != ultraControl)
				{
					// The check is repeated although Update already tests IsUpdating. The hiding
					// Update is only reached through an UltraControlBase reference.
					if (!ultraControl.IsUpdating)
						ultraControl.Update();
				}
				else
				{
					control.Update();
				}
			}
		}

        /// <summary>
        /// Calls the IsUpdating property on the specified control if 
        /// it is of type <see cref="UltraControlBase"/>.
        /// </summary>
        /// <param name="control">The control to evaluate.</param>
        /// <returns>True if the specified control is of type <see cref="UltraControlBase"/> and the <see cref="IsUpdating"/> property is true; 
        /// otherwise false.</returns>
        internal static bool IsUpdatingHelper( Control control )
        {
            if ( !( control is UltraControlBase ) )
                return false;

            return ( (UltraControlBase)control ).IsUpdating;
        }

		#endregion // IsUpdating

		#region UseFlatMode

		/// <summary>
		/// Indicates whether the control should be drawn with a flat appearance.
		/// </summary>
		[DefaultValue( false )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraControlBase_P_FlatMode")]
        [Browsable(false)]        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ Obsolete("The 'FlatMode' property has been deprecated to support application styling. Use the 'UseFlatMode' property instead.") ]
		public bool FlatMode
		{
			get
			{
                return this.useFlatMode == DefaultableBoolean.True;
			}
			set
			{
                // false maps to Default rather than False, so clearing the obsolete flag returns
                // control to style resolution instead of forcing non-flat.
                this.UseFlatMode = value ? DefaultableBoolean.True : DefaultableBoolean.Default;
			}
		}

        /// <summary>
        /// Gets or sets whether the control should be displayed with a flat appearance. 
        /// </summary>
        [DefaultValue( Infragistics.Win.DefaultableBoolean.Default )]
        [LocalizedCategory( "LC_Appearance" )]
        [LocalizedDescription( "LD_UltraControlBase_P_UseFlatMode" )]
        public DefaultableBoolean UseFlatMode
        {
            get 
            { 
                return this.useFlatMode; 
            }
            set
            {
                if ( value != this.useFlatMode )
                {
                    Utilities.VerifyEnumIsValid(value, "UseFlatMode" );

                    this.useFlatMode = value;
                    // The cached resolved value is cleared so that the next read of
                    // UseFlatModeResolved re-runs style resolution with the new setting.
                    this.useFlatModeResolved = ResolvedValueUnset;

                    // Without a handle there is nothing drawn to dirty. The elements pick up the
                    // value when they are first created and laid out.
                    if ( this.IsHandleCreated )
                        this.ControlUIElement.DirtyChildElements();

                    // Both the new and the obsolete property IDs are raised, because FlatMode is
                    // derived from UseFlatMode and listeners may watch either.
                    this.NotifyPropChange( UltraControlPropIds.UseFlatMode );
                    this.NotifyPropChange( UltraControlPropIds.FlatMode );
                }
            }
        }

        /// <summary>
        /// Gets whether the control should be displayed with a flat appearance.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseFlatModeResolved
        {
            get
            {
                if ( ResolvedValueUnset == this.useFlatModeResolved )
                {
                    AppStyling.ComponentRole role = this.ComponentRole;
                    // The role's resolution order decides whether the style's value or the
                    // control's own value wins. When both are Default, the final fallback is
                    // False. For example, with no role and UseFlatMode = Default, this caches
                    // (byte)False and the getter returns false.
                    this.useFlatModeResolved = (byte)(DefaultableBoolean)AppStyling.StyleUtilities.CalculateResolvedValue( role != null
                        ? role.ResolutionOrder : AppStyling.ResolutionOrder.Default,
                        role != null ? role.UseFlatMode : DefaultableBoolean.Default,
                        this.useFlatMode, DefaultableBoolean.Default, DefaultableBoolean.False );
                }

                // Only an explicit or resolved True counts. Default and False both read as false
                // here.
                return this.useFlatModeResolved == (byte)DefaultableBoolean.True;;
            }
        }

        #endregion // UseFlatMode	

		#region SupportThemes

		/// <summary>
		/// Indicates whether Windows XP Themes should be supported
		/// </summary>
		/// <remarks>
		/// <p class="body">When the UltraControlBase is part of an application, theme support is based on this property 
		/// being true, XPThemes.ThemesSupported is true, XPThemes.IsThemeActive is true, and XPThemes.IsAppThemed or 
		/// XPThemes.AppControlsThemeThemed is true. When the UltraControlBase is used in a composite control, it will 
		/// call its parent controls SupportThemes property which should return true by default unless its value has
		/// been explicitly set to false. If there is no parent UltraControl, then the property must be explicitly set
		/// to true to support Themes.</p>
        /// <p class="body">If double-buffering is used, the control is painted offscreen and then drawn back to the screen to eliminate flickering.</p>
        /// </remarks>
        [DefaultValue(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraControlBase_P_SupportThemes")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ Obsolete("The 'SupportThemes' property has been deprecated to support application styling. Use the 'UseOsThemes' property instead.") ]
		public bool SupportThemes
		{
			get
			{
				// This reads the raw setting, not the resolved value. Default counts as supported
				// even if resolution would give false.
				return this.UseOsThemes != DefaultableBoolean.False;
			}

			set
			{
                // true maps to Default rather than True, so the obsolete setter never forces
                // themes on. It only stops forcing them off.
                this.UseOsThemes = value ? DefaultableBoolean.Default : DefaultableBoolean.False;
			}
		}

        /// <summary>
        /// Indicates whether Windows XP Themes should be supported 
        /// </summary>
        /// <remarks>
        /// <p class="body">When the UltraControlBase is part of an application, theme support is based on this property 
        /// being set to default, XPThemes.ThemesSupported is true, XPThemes.IsThemeActive is true, and XPThemes.IsAppThemed or 
        /// XPThemes.AppControlsThemeThemed is true. When the UltraControlBase is used in a composite control, it will 
        /// call its parent controls UseOsThemes property which should return true by default unless its value has
        /// been explicitly set to false. If there is no parent UltraControl, then the property must be explicitly set
        /// to UseTrue to support Themes.</p>
        /// <p class="body">If double-buffering is used, the control is painted offscreen and then drawn back to the screen to eliminate flickering.</p>
        /// </remarks>
        [DefaultValue(DefaultableBoolean.Default)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraControlBase_P_UseOsThemes")]

        public DefaultableBoolean UseOsThemes
        {
            get
            {
                return this.useOsThemes;
            }

            set
            {
                if (value != this.useOsThemes)
                {
                    Utilities.VerifyEnumIsValid(value, "UseOsThemes" );

                    this.useOsThemes = value;
                    // The cached resolved value is cleared before VerifyDoubleBufferState. The
                    // double-buffer decision depends on theme support and must see the new
                    // setting.
                    this.useOsThemesResolved = ResolvedValueUnset;

                    this.VerifyDoubleBufferState();
                    this.Invalidate();
                    this.NotifyPropChange( UltraControlPropIds.UseOsThemes );
                    this.NotifyPropChange( UltraControlPropIds.SupportThemes );
                }
            }
        }


        /// <summary>
        /// Gets whether Windows XP Themes should be supported 
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseOsThemesResolved
        {
            get
            {
                if ( ResolvedValueUnset == this.useOsThemesResolved )
                {
                    AppStyling.ComponentRole role = this.ComponentRole;
                    // Same resolution as UseFlatModeResolved, except that the final fallback comes
                    // from DefaultResolvedUseOsThemes, which is True unless a derived class
                    // overrides it.
                    this.useOsThemesResolved = (byte)(DefaultableBoolean)AppStyling.StyleUtilities.CalculateResolvedValue( role != null 
                        ? role.ResolutionOrder : AppStyling.ResolutionOrder.Default,
                        role != null ? role.UseOsThemes : DefaultableBoolean.Default,
                        this.useOsThemes, DefaultableBoolean.Default, this.DefaultResolvedUseOsThemes );
                }

                return this.useOsThemesResolved == (byte)DefaultableBoolean.True; 
            }
        }

		#endregion // SupportThemes


        #region DrawFilter

        /// <summary>
        /// Gets or sets an instance of an object that implements the <see cref="Infragistics.Win.IUIElementDrawFilter"/> interface which can be used to control the drawing of the bands, columns, rows and cells.
        /// </summary>
        /// <remarks>
        /// <p class="body">DrawFilters are a powerful feature that allows you to completely take control over the drawing of UIElements such as columns, rows and cells. Setting a DrawFilter on a UIElement enables you to interrogate/change what happens right as the UIElement is about to drawn as well as right after the UIElement has been drawn, allowing you to conditionally draw backgrounds and foregrounds, or completely take over the drawing of a given UIElement.</p>
        /// <p class="body">In order to use a DrawFilter, you just set its DrawFilter property to an instance of an object that implements the <see cref="Infragistics.Win.IUIElementDrawFilter"/> interface.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ Browsable( false ) ]
        public IUIElementDrawFilter DrawFilter
        {
            get
            {
                return this.drawFilter;
            }
            set
            {
                if (value != this.drawFilter)
                {
                    this.drawFilter = value;

                    if ( this.IsHandleCreated )
                        this.Invalidate();

                    this.NotifyPropChange( UltraControlPropIds.DrawFilter );					
                }
            }
        }

        #endregion // DrawFilter

        #region CreationFilter

        /// <summary>
        /// Gets or sets an instance of an object that implements the <see cref="IUIElementCreationFilter"/> interface which can be used to control how 
        /// <see cref="Infragistics.Win.UIElement">UIElements</see> are created.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IUIElementCreationFilter CreationFilter
        {
            get
            {
                return this.creationFilter;
            }
            set
            {
                if (value != this.creationFilter)
                {
                    this.creationFilter = value;

                    if ( this.IsHandleCreated )
                        this.Invalidate();

                    this.NotifyPropChange( UltraControlPropIds.CreationFilter );					
                }
            }
        }

        #endregion // CreationFilter

        #region CursorFilter

        /// <summary>
        /// Gets or sets the <see cref="IUIElementCursorFilter"/> which can be used to determine what <see cref="Cursor"/> should be used whenever the mouse
        /// is hovering over a particular <see cref="Infragistics.Win.UIElement"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IUIElementCursorFilter CursorFilter
        {
            get
            {
                return this.cursorFilter;
            }
            set
            {
                // The cursor filter does not invalidate, because the cursor is re-evaluated on the
                // next mouse move rather than on paint.
                if (value == this.cursorFilter)
                    return;

                this.cursorFilter = value;
                this.NotifyPropChange(UltraControlPropIds.CursorFilter);
            }
        }

        #endregion

        #region GetSelectionManager

        /// <summary>
        /// Returns the control's ISelectionManager implementation.
        /// </summary>
        /// <returns></returns>
        protected virtual ISelectionManager GetSelectionManager()
        {
            // The control serves as its own selection manager when it implements the interface.
            // Otherwise callers receive null.
            if ( this is ISelectionManager )
                return (ISelectionManager)this;

            return null;
        }

        /// <summary>
        /// The Control's ISelectionManager implementation.  
        /// </summary>
        ISelectionManager IUltraControl.SelectionManager
        {
            get 
            { 
                return this.GetSelectionManager(); 
            }
        }

        #endregion // GetSelectionManager

        #region IUltraControl Members

        /// <summary>
        /// True if the control is flat.
        /// </summary>
        bool IUltraControl.IsFlatMode
        {
            get { return this.UseFlatModeResolved; }
        }

        /// <summary>
        /// True if the control should support themes
        /// </summary>
        bool IUltraControl.SupportThemes
        {
            get { return this.UseOsThemesResolved; }
        }

        /// <summary>
        /// Gets the cursor control as if it wasn't affected by cursor filter.
        /// </summary>
        System.Windows.Forms.Cursor IUltraControl.DefaultCursor
        {
            // This returns the stored cursor, bypassing the element cursor that the public Cursor
            // getter may return.
            get { return base.Cursor; }
        }

        /// <summary>
        /// Issues the MouseEnterElement event.
        /// </summary>
        /// <param name="e">The UIElementEventArgs that contains the UIElement being entered.</param>
        void IUltraControl.FireMouseEnterElement(UIElementEventArgs e)
        {
            this.OnMouseEnterElement(e);
        }

        /// <summary>
        /// Issues the MouseLeaveElement event.
        /// </summary>
        /// <param name="e">The UIElementEventArgs that contains the UIElement being left.</param>
        void IUltraControl.FireMouseLeaveElement(UIElementEventArgs e)
        {
            this.OnMouseLeaveElement(e);
        }

        /// <summary>
        /// Returns the DrawFilter
        /// </summary>
        IUIElementDrawFilter IUltraControl.DrawFilter
        {
            get { return this.DrawFilter; }
        }

        IUIElementCreationFilter IUltraControl.CreationFilter
        {
            get { return this.CreationFilter; }
        }

        IUIElementCursorFilter IUltraControl.CursorFilter
        {
            get { return this.CursorFilter; }
        }

        AppStyling.ComponentRole IUltraControl.ComponentRole
        {
            get { return this.ComponentRole; }
        }

        #endregion		

        #region IUltraControlElement Members

        ControlUIElementBase IUltraControlElement.MainUIElement
        {
            get { return this.ControlUIElement; }
        }

        #endregion

        #region Event Raising

		/// <summary>
		/// Notifies the design environment so it persists any changes in the control designer's properties.
		/// </summary>
		protected internal void NotifyDesignEnvironmentOfChange()
		{
			// While notifications are disabled, a pending change is remembered. Re-enabling
			// through the property setter then sends exactly one notification for all suppressed
			// changes.
			if (this.DesignerChangeNotificationsDisabled)
			{
				designerChangeNotificationSuppressed = true;
				return;
			}

			if (this.DesignMode)
			{
				try
				{
					IComponentChangeService componentChangeService = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
					if (componentChangeService != null)
					{        
						// Both Changing and Changed are sent with a null member, which tells the
						// designer that the whole component changed and must be re-serialised.
						componentChangeService.OnComponentChanging(this, null);
						componentChangeService.OnComponentChanged(this, null, null, null);
					}
				}
				catch (Exception) 
				{
				}
			}
		}

        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        /// <param name="e">A PropertyChangedEventArgs that contains the change information</param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
			// The designer is notified before public handlers run, even when no handler is
			// attached.
			this.NotifyDesignEnvironmentOfChange();

            PropertyChangedEventHandler handler = (PropertyChangedEventHandler)base.Events[EVENT_PROPERTYCHANGED];
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Notifies the control that the property identified by the specified propID has changed value.
        /// </summary>
        /// <param name="propId">An object that identifies the property that has had its value changed.</param>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected void NotifyPropChange( Enum propId )
        {
            this.NotifyPropChange( propId, null );
        }

        /// <summary>
        /// Notifies the control that the property identified by the specified propID has changed value.
        /// </summary>
        /// <param name="propId">An object that identifies the property that has had its value changed.</param>
        /// <param name="trigger">Reference to PropChangeInfo describing the sequence of subobjects through  
        /// which the PropId was originally changed.</param>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected void NotifyPropChange( Enum propId, PropChangeInfo trigger )
        {
            // Each notification wraps the trigger chain in a new PropChangeInfo with this control
            // as its source. A null trigger means the change originated on the control itself.
            this.OnPropertyChanged( new PropertyChangedEventArgs( new PropChangeInfo( this, propId, trigger ) ) );
        }

        /// <summary>
        /// Raises the MouseEnterElement event
        /// </summary>
        /// <param name="e">Contains information about the UIElement being entered</param>
        protected virtual void OnMouseEnterElement( UIElementEventArgs e )
        {
            UIElementEventHandler handler = (UIElementEventHandler)base.Events[EVENT_MOUSEENTERELEMENT];
            if ( handler != null ) 
                handler( this, e );
        }

        /// <summary>
        /// Raises the MouseLeaveElement event
        /// </summary>
        /// <param name="e">Contains information about the UIElement being left</param>
        protected virtual void OnMouseLeaveElement( UIElementEventArgs e )
        {
            UIElementEventHandler handler = (UIElementEventHandler)base.Events[EVENT_MOUSELEAVEELEMENT];
            if ( handler != null ) 
                handler( this, e );
        }

        #endregion // Event Raising

        #region Cursor

        /// <summary>
        /// Penetrates the base Control.Cursor property.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                // see if there is a current cursor determined at Draw or MouseMove time
                if ( null != this.ControlUIElement )
                {
                    // A cursor chosen by the element tree, for example by the cursor filter,
                    // overrides the control's own Cursor until the element clears it.
                    Cursor cursor = this.ControlUIElement.CurrentCursor;

                    if ( null != cursor )
                        return cursor;
                }

                // if none, just return the normal Control.Cursor property return value.
                return base.Cursor;
            }

            set
            {
                base.Cursor = value;
            }
        }

        /// <summary>
        /// Returns true if the Cursor property should persist.
        /// </summary>
        /// <returns>true if the current Cursor property value should be persisted</returns>
        public bool ShouldSerializeCursor()
        {
            // Persistence compares the base value, so a transient element cursor never gets
            // serialised.
            return base.Cursor != this.DefaultCursor;
        }

        /// <summary>
        /// Returns the cursor property disregarding any cursor filter.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cursor BaseCursor
        {
            get
            {
                return base.Cursor;
            }
        }

        #endregion	// Cursor

		#region AlphaBlendEnabled

        /// <summary>
        /// Gets or sets a value indicating whether alpha blended drawing is enabled
        /// </summary>
		[LocalizedDescription("LD_UltraControlBase_P_AlphaBlendEnabled")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ Obsolete("The 'AlphaBlendEnabled' property has been deprecated. The 'AlphaBlendMode' property should be used instead.") ]
        public virtual bool AlphaBlendEnabled
		{
			get
			{
				return this.alphaBlendEnabled;
			}
			set
			{
				if ( this.alphaBlendEnabled == value )
					return;

				this.alphaBlendEnabled = value;

                // The obsolete boolean maps onto the two extreme modes. Standard can only be set
                // through AlphaBlendMode, which does not update alphaBlendEnabled in turn.
                if ( value )
					this.alphaBlendMode = Infragistics.Win.AlphaBlendMode.Optimized;
				else
					this.alphaBlendMode = Win.AlphaBlendMode.Disabled;

                if ( this.IsHandleCreated )
					this.Invalidate();

                this.NotifyPropChange( UltraControlPropIds.AlphaBlendEnabled );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating what alphablending should be used when drawing
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>AlphaBlendMode.Optimized</b> In this mode, when the Graphics object is being buffered and at the root level, 
		/// alpha blending will be performed until parent is found to have transparent background (which can happen 
		/// regardless of BackColor as a result of using Themed parent) Once a parent is found to have transparent 
		/// background, the buffered contents is copied to the graphics object and the alphablending will be done 
		/// on the real graphics object. Note that this mode is more efficient than the Standard mode because 
		/// it cuts down on number of pixels for which alpha blending needs to be performed. This is the default 
		/// mode and is recommended.
		/// </para>
		/// <para class="body">
		/// <b>AlphaBlendMode.Standard</b> In this mode alpha blending is always performed regardless of whether the 
		/// parent has transparent background. This means that there is no need to buffer because the root pass always 
		/// draws on the original graphics object. There is one condition that would cause alpha blending to not be performed even in this mode: Setting the CreationFilter static property on UltraControlBase. In this case we have to be necessarily working with buffered Graphics object.
		/// </para>
		/// <para class="body">
		/// <b>AlphaBlendMode.Disabled</b> In this mode alpha blending is never performed even if parent has transparent 
		/// background and the root pass is currently buffered.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraControlBase_P_AlphaBlendMode")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(AlphaBlendMode.Optimized)]
		public AlphaBlendMode AlphaBlendMode
		{
			get
			{
				return this.alphaBlendMode;
			}
			set
			{
				if ( this.alphaBlendMode == value )
					return;

                // Undefined enum values are rejected only after the equality check, so assigning
                // the current value never throws.
                if ( !Enum.IsDefined( typeof( AlphaBlendMode ), value ) )
                    throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( AlphaBlendMode ) );

				this.alphaBlendMode = value;

				if ( this.IsHandleCreated )
					this.Invalidate();

				this.NotifyPropChange( UltraControlPropIds.AlphaBlendMode );
			}
		}

		#endregion // AlphaBlendEnabled

		#region OnPaint

		/// <summary>
		/// Overrides Control.OnPaint.
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			// we want to delay the automation property notifications until after the paint is complete.
			bool originalShouldQueue = this.ShouldQueueUIANotifications;
			// Queuing is forced on for the whole paint so that automation property changes raised
			// during element layout and drawing are held back. The previous value is restored in
			// the finally block rather than set to false. In a nested paint this keeps the outer
			// paint's queuing active, and the drain is only posted when the outermost paint turns
			// queuing off.
			this.ShouldQueueUIANotifications = true;
			try
			{
				// If there's an element and we're not updating, draw the UIElements.
                if ( (null != this.ControlUIElement) && !this.IsUpdating )
                {
                    // Element drawing is skipped while updating. The last argument pair asks for
                    // internal buffering only when the control is not already double buffered by
                    // the system.
                    this.ControlUIElement.Draw( pe.Graphics, pe.ClipRectangle, !this.GetStyle( ControlStyles.OptimizedDoubleBuffer ), this.AlphaBlendMode );
                }

				base.OnPaint( pe );
			}
			finally
			{
				// Restoring the saved value through the property setter is what triggers the
				// deferred drain. This happens only when the value actually flips back to false.
				this.ShouldQueueUIANotifications = originalShouldQueue;
			}
		}

		/// <summary>
		/// This assumes the main element exists, and a null ControlUIElement throws here. Callers
		/// only use it when the element tree has been built.
		/// </summary>
		protected internal virtual bool IsPointDesignTimeActive( Point pt )
		{
			UIElement element = this.ControlUIElement.ElementFromPoint( pt );

			// Only points over a scrollbar element count as active at design time, so the designer
			// passes those clicks to the control.
			if ( null != element && null != element.GetAncestor( typeof( Win.UltraWinScrollBar.ScrollBarUIElement ) ) )
				return true;
			
			return false;
		}

		protected internal void ForwardMouseMove(MouseEventArgs e)
		{
			this.OnMouseMove(e);
		}

		#endregion	// OnPaint	

        #region OnKeyDown

        /// <summary>
        /// Processes the key down event to support handling keystrokes defined in the InferfaceStyle.
        /// </summary>
        /// <param name="e">A KeyEventArgs that contains the event data.</param>
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            base.OnKeyDown(e);

			// Handled keys stop here, so element key processing never sees a key that a user
			// handler has already consumed.
			if ( e.Handled )
				return;

            // A KeyDown handler may dispose the control, so disposal is checked before elements
            // process the key.
            if ( ! this.IsDisposed )
                Infragistics.Win.Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.KeyDown, e);
        }

        #endregion // OnKeyDown	
    
        #region OnKeyPress

        // Tab keystrokes that have a key action mapping are marked as handled here.
        // 
        /// <summary>
        /// Overridden. Overridden to get around a problem with tab navigation on this form.
        /// </summary>
        /// <param name="e">KeyPressEventArgs.</param>
        protected override void OnKeyPress( System.Windows.Forms.KeyPressEventArgs e )
        {
            base.OnKeyPress( e );

            // Tab is marked handled only when the main element has a key action mapping for Tab
            // under the current modifier state, so unmapped Tabs still reach the form's
            // navigation.
            if ( ! e.Handled && '\t' == e.KeyChar )
            {
                ControlUIElementBase element = this.ControlUIElement;

                if ( null != element )
                {
					SpecialKeys specialKeyState = KeyActionMappingsBase.GetCurrentSpecialKeyState( );

                    KeyActionMappingBase[] keyActions = element.GetKeyActionMappingsForKeyCode( Keys.Tab, specialKeyState );

                    if ( null != keyActions && keyActions.Length > 0 )
                        e.Handled = true;
                }
            }
        }

        #endregion // OnKeyPress

        #region Misc

        protected internal bool SetFocusToNextControl(bool forward)
        {
			Form form;

			bool selected = false;

			try	
			{
				// Use the parent form and not the top level control so that focus
				// moves correctly when the control is on an MDI child.
				form = GetParentForm( this );

				// When a form is found its result is returned directly and the container fallback
				// is not tried.
				if ( null != form )
					return form.SelectNextControl( this, forward, true, true, true );

				// Start the traversal from the container containing this control first.
				IContainerControl container = this.GetContainerControl( );

				if ( container is Control )
					selected = ((Control)container).SelectNextControl( this, forward, true, true, true );
			}
			catch ( System.Security.SecurityException )
			{
				// A security failure while finding the form or selecting reports that no control
				// received focus.
				selected = false;
			}

			return selected;
        }

        #endregion // Misc
        
		#region DrawControl

		/// <summary>
		/// Draws a specified control on the specified graphics object.
		/// </summary>
		/// <param name="controlToDraw">The <see cref="System.Windows.Forms.Control"/> to draw upon the <see cref="System.Drawing.Graphics"/> object.</param>
		/// <param name="graphics">The <see cref="System.Drawing.Graphics"/> object onto which the <see cref="System.Windows.Forms.Control"/> will be drawn.</param>
		/// <param name="rect">The <see cref="Rectangle"/> location where the <see cref="System.Windows.Forms.Control"/> will be drawn.</param>
		/// <param name="clipRect">The <see cref="Rectangle"/> of the <see cref="System.Windows.Forms.Control"/> that will be drawn, relative to the <see cref="System.Windows.Forms.Control.ClientRectangle"/>.</param>		
		protected void DrawControl(System.Windows.Forms.Control controlToDraw, System.Drawing.Graphics graphics, Rectangle rect, Rectangle clipRect)
		{
			this.DrawControl(controlToDraw, graphics, rect, clipRect, null);
		}

		/// <summary>
		/// Draws a specified control on the specified graphics object.
		/// </summary>
		/// <param name="controlToDraw">The <see cref="System.Windows.Forms.Control"/> to draw upon the <see cref="System.Drawing.Graphics"/> object.</param>
		/// <param name="graphics">The <see cref="System.Drawing.Graphics"/> object onto which the <see cref="System.Windows.Forms.Control"/> will be drawn.</param>
		/// <param name="rect">The <see cref="Rectangle"/> location where the <see cref="System.Windows.Forms.Control"/> will be drawn.</param>
		/// <param name="clipRect">The <see cref="Rectangle"/> of the <see cref="System.Windows.Forms.Control"/> that will be drawn, relative to the <see cref="System.Windows.Forms.Control.ClientRectangle"/>.</param>
		/// <param name="opacity">A single precision floating point number, between 0.0 (completely transparent) and 1.0 (completely opaque) that represents the opacity of the image.</param>
		protected void DrawControl(System.Windows.Forms.Control controlToDraw, System.Drawing.Graphics graphics, System.Drawing.Rectangle rect, System.Drawing.Rectangle clipRect, float opacity)
		{
			// Valid opacity is 0 to 1 inclusive. Values outside that range throw before any
			// drawing happens.
			if ( opacity < 0.0f || opacity > 1.0f )
				throw new ArgumentOutOfRangeException( SR.GetString( "LE_ArgumentNullException_9" ) );
			
			// There is nothing to draw if opacity is zero. 
			if ( opacity == 0.0f )
				return;

			// No reason to setup color matrix if opacity is 1.
			if ( opacity == 1.0f )
			{
				this.DrawControl( controlToDraw, graphics, rect, clipRect, null );
				return;
			}

			ColorMatrix cm = new ColorMatrix( );

			cm.Matrix00 = 1.0f;
			cm.Matrix11 = 1.0f;
			cm.Matrix22 = 1.0f;
			// Only the alpha scale entry is set to the opacity, so colours pass through unchanged
			// while alpha is multiplied. For example, 0.5 turns an opaque pixel's alpha of 255
			// into about 128.
			cm.Matrix33 = opacity;
			// The homogeneous coordinate must stay 1, otherwise the matrix would scale every
			// channel.
			cm.Matrix44 = 1.0f;

			ImageAttributes imageAttributes = new ImageAttributes( );
			imageAttributes.SetColorMatrix( cm );

			this.DrawControl( controlToDraw, graphics, rect, clipRect, imageAttributes );

			imageAttributes.Dispose( );
		}

		/// <summary>
		/// Draws a specified control on the specified graphics object.
		/// </summary>
		/// <param name="controlToDraw">The <see cref="System.Windows.Forms.Control"/> to draw upon the <see cref="System.Drawing.Graphics"/> object.</param>
		/// <param name="graphics">The <see cref="System.Drawing.Graphics"/> object onto which the <see cref="System.Windows.Forms.Control"/> will be drawn.</param>
		/// <param name="rect">The <see cref="Rectangle"/> location where the <see cref="System.Windows.Forms.Control"/> will be drawn on the <see cref="System.Drawing.Graphics"/> object.</param>
		/// <param name="clipRect">The <see cref="Rectangle"/> of the <see cref="System.Windows.Forms.Control"/> that will be drawn, relative to the <see cref="System.Windows.Forms.Control.ClientRectangle"/>.</param>
		/// <param name="attributes">An <see cref="System.Drawing.Imaging.ImageAttributes"/> object that specifies recoloring and gamma information for the image.</param>
		protected void DrawControl(System.Windows.Forms.Control controlToDraw, System.Drawing.Graphics graphics, Rectangle rect, Rectangle clipRect, ImageAttributes attributes)
		{
			if (controlToDraw == null)
				throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_172" ) );

			if (graphics == null)
				throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_173" ) );

            // The flag guards against re-entry, because drawing the target control into a bitmap
            // can paint back into this control. A nested call returns without drawing.
            if ( this.isInDrawControl )
                return;

            this.isInDrawControl = true;
            
            try
            {

			    Rectangle rect2     = rect;
			    Rectangle clipRect2 = clipRect;
    
			    // The delta shifts coordinates from the destination rectangle into the drawn
			    // control's parent space, so that after subtracting the control's location the
			    // clip size is measured in its client coordinates.
			    Point deltaPoint = new Point( controlToDraw.Location.X - rect.X, controlToDraw.Location.Y - rect.Y );
    
			    rect2.Offset(deltaPoint);
			    clipRect2.Offset( deltaPoint );
    
			    // The bitmap covers the full destination size. Only the part inside clipRect is
			    // copied to the target graphics.
			    Bitmap bitmap = new Bitmap( rect.Width, rect.Height );
			    Graphics newGraphics = Graphics.FromImage( bitmap );
        
			    try
			    {
				    Utilities.DrawControlToBitmap( controlToDraw, bitmap, new Rectangle( Point.Empty, rect.Size ) );
                
				    clipRect2.Offset( -controlToDraw.Location.X, -controlToDraw.Location.Y );
				    // The source origin is the clip's offset within rect. For example, rect at
				    // (10,10) and clip at (15,12) copies from (5,2) in the bitmap.
				    graphics.DrawImage( bitmap, clipRect, clipRect.Left - rect.Left, clipRect.Top - rect.Top, clipRect2.Width, clipRect2.Height, GraphicsUnit.Pixel, attributes ); 
			    }
				catch 
				{
				}

			    // newGraphics is never drawn on. It is disposed along with the bitmap, but neither
			    // is disposed if the copy throws something the empty catch cannot see, such as an
			    // exception from the bitmap allocation.
			    newGraphics.Dispose( );
			    bitmap.Dispose( );
            }
            finally
            {
                this.isInDrawControl = false;
            }

		}

		#region Not Used


		private void DrawControlHelper(System.Windows.Forms.Control controlToDraw, System.Drawing.Graphics graphics, Rectangle rect, Rectangle clipRect, Point offset)
		{
			// Determine whether the control deserves repainting, if not return.
			Rectangle myClipRect = clipRect;

			myClipRect.Offset(-offset.X, -offset.Y);

			if (!myClipRect.IntersectsWith( controlToDraw.ClientRectangle ) )
				return;

			// Draw the control or child control at the given location.
			PaintEventArgs paintEventArgs = new PaintEventArgs( graphics, controlToDraw.ClientRectangle );
			this.InvokePaintBackground( controlToDraw, paintEventArgs );
			this.InvokePaint( controlToDraw, paintEventArgs );

			for (int i = controlToDraw.Controls.Count - 1; i >= 0; i--)
			{
				System.Windows.Forms.Control childControl = controlToDraw.Controls[i];

				Point newOffset = offset;
				newOffset.Offset( childControl.Location.X, childControl.Location.Y );

				graphics.TranslateTransform( childControl.Location.X, childControl.Location.Y );

				try
				{
					// Draw the control or sub-controls.
					this.DrawControlHelper(childControl, graphics, rect, clipRect, newOffset);
				}
				finally
				{
					// Stop translating for the current control.
					graphics.TranslateTransform(-(childControl.Location.X), -(childControl.Location.Y));
				}
			}
		}

		#endregion // Not Used

		#endregion // DrawContro

		#region OnBackColorChanged

		/// <summary>
		/// Overridden. Called when the BackColor property has been changed.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnBackColorChanged(EventArgs e)
		{
			// Before creation, OnCreateControl performs the same check, so skipping it here loses
			// nothing.
			if (this.Created)
			{
				VerifyDoubleBufferState();
			}
			
			base.OnBackColorChanged(e);
		}

		#endregion // OnBackColorChanged

		#region GetParentForm

        /// <summary>
        /// If the parent form is not available, we should be the top most control.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        internal static System.Windows.Forms.Form GetParentForm(System.Windows.Forms.Control control)
        {
            if (control == null)
                return null;

            try
            {
                UIPermission p = new UIPermission(UIPermissionWindow.AllWindows);
                if (Utilities.CanAssert) p.Assert( );

                // The UI permission is asserted because FindForm walks parent windows. Any failure
                // returns null rather than throwing.
                return control.FindForm();
            }
            catch
            {
                return null;
            }
        }

		#endregion // GetParentForm

		#region PlaySound

        /// <summary>
        /// Plays the specific sound file. Defaults to <see cref="Infragistics.Win.SoundFlags.Asynchronous"/>
        /// </summary>
        /// <param name="soundFile"></param>
        public static void PlaySound( string soundFile )
        {
            PlaySound( soundFile, SoundFlags.Asynchronous );
        }

        /// <summary>
        /// Plays the specific sound file.
        /// </summary>
        /// <param name="soundFile"></param>
        /// <param name="flags"></param>
        public static void PlaySound( string soundFile, SoundFlags flags )
        {
            try
            {
                // File playback forces the fully-qualified-path flag and strips the resource and
                // application-event flags, so a caller's flags can never make the name be read as
                // a resource or event alias.
                flags |= SoundFlags.FileNameIsFQPath;
                flags &= ~SoundFlags.Resource;
                flags &= ~SoundFlags.ApplicationEvent;
           
                StringBuilder builder = new StringBuilder( soundFile );

                NativeWindowMethods.PlaySoundW( builder, 0, (int)flags );
            }
            catch
            {
                // ignore any problems here
            }
        }

        /// <summary>
        /// Plays the windows sound associated with the specified sound event.
        /// </summary>
        /// <param name="soundEvent"></param>
        public static void PlaySound( SoundEvents soundEvent )
        {
            PlaySound( soundEvent, SoundFlags.Asynchronous );
        }

        /// <summary>
        /// Plays the windows sound associated with the specified sound event.
        /// </summary>
        /// <param name="soundEvent"></param>
        /// <param name="soundFlags"></param>
        public static void PlaySound( SoundEvents soundEvent, SoundFlags soundFlags )
        {
            try
            {
                // Event playback forces the application-event flag and strips the others, so the
                // builder's text is treated as a system sound alias.
                soundFlags |= SoundFlags.ApplicationEvent;
                soundFlags &= ~SoundFlags.Resource;
                soundFlags &= ~SoundFlags.FileNameIsFQPath;

                StringBuilder builder = new StringBuilder();

                // An unlisted SoundEvents value leaves the builder empty, which still calls
                // PlaySoundW with an empty name.
                switch ( soundEvent )
                {
                    case SoundEvents.Asterisk:
                        builder.Append( "SystemAsterisk");
                        break;

                    case SoundEvents.Exclamation:
                        builder.Append( "SystemExclamation");
                        break;

                    case SoundEvents.Exit:
                        builder.Append( "SystemExit");
                        break;

                    case SoundEvents.Hand:
                        builder.Append( "SystemHand");
                        break;

                    case SoundEvents.Question:
                        builder.Append( "SystemQuestion");
                        break;

                    case SoundEvents.Start:
                        builder.Append( "SystemStart");
                        break;

                }

                NativeWindowMethods.PlaySoundW( builder, 0, (int)soundFlags );
            }
            catch
            {
                // ignore any problems here
            }
        }

		#endregion // PlaySound

        #region DesignerChangeNotificationsDisabled
	
		/// <summary>
		/// Used to indicate when notifications to the designer shouldn't occur.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal bool DesignerChangeNotificationsDisabled
		{
			get
			{
				return this.designerChangeNotificationsDisabled;
			}	
			set
			{
				if ( this.designerChangeNotificationsDisabled != value )
				{
					this.designerChangeNotificationsDisabled = value;

					// The deferred notification fires only on the transition to enabled, and only
					// if something was suppressed meanwhile.
					if (designerChangeNotificationSuppressed && !designerChangeNotificationsDisabled)
					{
						designerChangeNotificationSuppressed = false;
						this.NotifyDesignEnvironmentOfChange();
					}
				}
			}
		}
		
		#endregion // DesignerChangeNotificationsDisabled

        #region EventsOptimized

        protected Infragistics.Shared.EventHandlerDictionary EventsOptimized
        {
            get
            {
                // Note that the base Component class has a protected Events property
                // already, but it is a Compact one and is not very efficient.
                //
                if ( null == this.eventsOptimized )
                    this.eventsOptimized = new Infragistics.Shared.EventHandlerDictionary(8);	// not many events are expected to be wired up.

                return this.eventsOptimized;
            }
        }

        #endregion // EventsOptimized

        #region OnThemeChanged

        /// <summary>
        /// Handles the theme changed notification, marshalling it to the control's thread if needed.
        /// </summary>
        private void OnThemeChanged(object sender, System.EventArgs e)
        {
            // Theme changes can be raised on another thread, so the handler re-enters itself on
            // the UI thread. Invoke failures, such as a missing handle during teardown, are
            // ignored.
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new EventHandler(OnThemeChanged));
                }
                catch { }
                return;
            }

			this.VerifyDoubleBufferState();

            if (null != this.ControlUIElement)
                this.ControlUIElement.DirtyChildElements( this.IsHandleCreated );

			this.OnThemeChanged();
        }

        /// <summary>
        /// Method that is called when the theme has changed. The default implementation does not do anything.
        /// </summary>
        protected virtual void OnThemeChanged()
        {
        }

        #endregion

        #region UseDoubleBuffer

        private bool UseDoubleBuffer
        {		
			get 
			{
				ControlUIElementBase elem = ((IUltraControlElement)this).MainUIElement;
                // This reads theme support through the main element's owning control, so a nested
                // control follows the outer control's resolved setting. With no element, themes
                // count as unsupported.
                bool supportThemes = elem != null && elem.UltraControl.SupportThemes;

                return ShouldUseDoubleBuffer( supportThemes, this.AlphaBlendMode, 
                    this.BackColor.A < 255 &&
                    this.GetStyle( ControlStyles.SupportsTransparentBackColor ) );
			}		
        }

        /// <summary>
        /// Double buffering is always used for a transparent back colour. It is turned off only
        /// when themes or Standard alpha blending are wanted and the unmanaged-code permission
        /// check passes, presumably so those paths can draw directly. In every other case,
        /// including a failed permission check, buffering stays on.
        /// </summary>
        internal static bool ShouldUseDoubleBuffer( bool supportThemes, AlphaBlendMode alphaBlendMode,  bool hasTransparentBackColor )
        {
			if ( hasTransparentBackColor )
				return true;
			
			// All four theme conditions must hold. Turning off OS themes on the control alone is
			// enough to keep buffering on.
			bool isNecessaryBecauseOfThemes = supportThemes && XPThemes.ThemesSupported && XPThemes.IsThemeActive && XPThemes.AppControlsThemeThemed;
			bool isNecessaryBecauseOfAlphablending = alphaBlendMode == Infragistics.Win.AlphaBlendMode.Standard;			
			
			if (isNecessaryBecauseOfThemes || isNecessaryBecauseOfAlphablending)
			{
				try
				{
					SecurityPermission p = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
					Utilities.VerifyPermission( p );
					return false;
				}
				catch ( System.Security.SecurityException )
				{
				}
			}			

			return true;
        }


        #endregion // UseDoubleBuffer

        #region VerifyDoubleBufferState

        /// <summary>
        /// Private method that verifies the current double-buffering state
        /// </summary>
        private void VerifyDoubleBufferState()
        {
			if (this.IsDisposed || this.Disposing)
				return;

	        // Control styles are only reconciled once the control is created. OnCreateControl
	        // calls this again at that point, so changes made earlier are not lost.
	        if ( !this.Created )
		        return;
	
	        bool useDoubleBufferResolved = this.UseDoubleBuffer;	
	
	        // SetStyle is called only on an actual difference, to avoid needless style churn.
	        if (useDoubleBufferResolved != this.GetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer))
		        this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, useDoubleBufferResolved);

			// UserPaint stays on unless the back colour is really translucent and transparency is
			// enabled. In that one case painting is handed back to the system.
			bool supportsTransparentBackColor = this.BackColor.A == 255 || !this.GetStyle( ControlStyles.SupportsTransparentBackColor );

			if ( supportsTransparentBackColor != this.GetStyle( ControlStyles.UserPaint ) )
				this.SetStyle( ControlStyles.UserPaint, supportsTransparentBackColor );
        }

        #endregion // VerifyDoubleBufferState

        #region OnCreateControl

        /// <summary>
        /// We are overriding this protected method in order to verify that double-buffering is set appropriately
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Now that we know we are created, we can check for double-buffering
            this.VerifyDoubleBufferState();
        }

        #endregion // OnCreateControl

        #region Dispose(bool)

        /// <summary>
        /// Performs cleanup operations before a component is released from memory.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if ( disposing )
            {
                // These unsubscriptions mirror the constructor's subscriptions one for one. Any
                // new static subscription there needs a matching removal here.
                XPThemes.ThemeChanged -= new System.EventHandler(OnThemeChanged);
				AnimatedImageManager.AnimationResumed -= new System.EventHandler( OnAnimationResumed );
				Office2007ColorSchemeChangedNotifier.ColorSchemeChanged -= new EventHandler(OnOffice2007ColorSchemeChanged);
				Office2010ColorSchemeChangedNotifier.ColorSchemeChanged -= new EventHandler(OnOffice2010ColorSchemeChanged);
                Office2013ColorSchemeChangedNotifier.ColorSchemeChanged -= new EventHandler(OnOffice2013ColorSchemeChanged);

                // Clear data bindings so we could unhook property changed events.
                // 
                ControlBindingsCollection bindings = this.DataBindings;
                // Bindings are cleared so that bound sources drop their property-changed hooks on
                // this control.
                if ( null != bindings )
                    bindings.Clear( );

                // A role borrowed from an enclosing control is not disposed here. Only a role this
                // control created is owned by it.
                if ( null != this.componentRole && this.canDisposeComponentRole )
                    this.componentRole.Dispose( );

                if ( null != this.gestureManager )
                {
                    this.gestureManager.Dispose( );
                    // The manager is nulled after disposal so later accesses through
                    // GestureManager see null rather than a disposed object.
                    this.gestureManager = null;
                }
            }
    
			base.Dispose(disposing);
        }

        #endregion // Dispose(bool)

        #region OnHandleCreated

        /// <summary>
        /// OnHandleCreated
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleCreated(EventArgs e)
        {

			// A recreated handle keeps the existing subclasser, so it is created only for a fresh
			// handle and not once per handle recreation.
			if (!this.RecreatingHandle)
				this.CreateSubclasser();

            if (this.SupportsEditorWithMask)
                EditorWithMask.AccessibleTextManager.VerifyNativeWindowWasCreated(this);

            if (this.SupportsFormattedLinkEditor)
            {
                FormattedLinkLabel.FormattedLinkEditor.AccessibleTextManager.VerifyNativeWindowWasCreated( this );
                FormattedLinkLabel.IMENativeWindowManager.VerifyNativeWindowWasCreated(this);
            }

            if (this is AutoEditMode.IAutoEditMode)
            {
                AutoEditMode.AutoEditModeManager.VerifyNativeWindowWasCreated(this);
            }

            if (Infragistics.Win.DpiUtilities.DpiChangedMessageHandlingEnabled )
                Infragistics.Win.DpiUtilities.VerifyNativeWindowWasCreated(this);

            // Paired with the decrement in OnHandleDestroyed. Every handle creation counts once,
            // including recreations, so the counter tracks live handles rather than controls.
            DrawUtility.IncrementReferenceFormCounter();

            // The DPI check runs after the base handler, so that the handle and parent are fully
            // established when cached metrics are dirtied.
            base.OnHandleCreated(e);
            this.NotifyDpiChangeForReparentIfNeeded();
        }

        #endregion // OnHandleCreated

        #region OnHandleDestroyed

        /// <summary>
        /// Overriden. Called when the handle of the control is destroyed.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            DrawUtility.DecrementReferenceFormCounter();
        }

        #endregion // OnHandleDestroyed

        #region SupportsEditorWithMask
        /// <summary>
        /// Returns true if it is possible that this control can contain 
        /// editors which can be masked, and that ChildWindowFromPointEx 
        /// should be used to find the submitted point, if the default 
        /// hittest fails. 
        /// </summary>
        protected virtual bool SupportsEditorWithMask
        {
            get
            {
                return false;
            }
        }
	
        #endregion // SupportsEditorWithMask

		#region SupportsFormattedLinkEditor

		/// <summary>
		/// Returns true if it is possible that this control can contain 
		/// formatted link editors, and that an accessible text manager should
		/// be created for each handle creation event that occurs.
		/// </summary>
		protected virtual bool SupportsFormattedLinkEditor
		{
			get
			{
				return false;
			}
		}

		#endregion SupportsFormattedLinkEditor

		#region Refresh

		/// <summary>
		/// Performs a full refresh of the control
		/// </summary>
		public override void Refresh()
		{
			// While IgnoreRefresh is set, Refresh does nothing at all, including repainting the
			// child controls.
			if ( !this.IgnoreRefresh )
				base.Refresh();
		}

		/// <summary>
		/// Disables / enables the control's refresh feature.
		/// </summary>
		[DefaultValue(false)]
		internal bool IgnoreRefresh
		{
			get
			{
				return this.ignoreRefresh;
			}
			set
			{
				this.ignoreRefresh = value;
			}
		}

		/// <summary>
		/// Variable to gate refresh methods.
		/// </summary>
		private bool ignoreRefresh = false;

		#endregion // Refresh

		#region FocusHelper

		/// <summary>
		/// Focuses the specified control.
		/// </summary>
		/// <param name="control">The control to set focus to.</param>
		/// <returns>True if the focus could be set, otherwise false.</returns>
		internal static bool FocusHelper( Control control )
		{			
			return Utilities.FocusControl( control );
		}

		/// <summary>
		/// Used by Accessibility and coded UI test support. Virtual so derived classes such 
		/// as grid can use the native window to focus. Also Grid's TextControlAdapter also
		/// uses the native window to focus the editor.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected internal virtual bool FocusInternal()
		{
			return this.Focus();
		}

		#endregion // FocusHelper

        #region NET 3.5 Support

        /// <summary>
        /// Gets or sets the padding within the control. [Hidden For Binary Compatibility]
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public new Padding Padding
        {
            get
            {
                return base.Padding;
            }
            set
            {
                base.Padding = value;
            }
        }

        /// <summary>
        /// Gets or sets the background image layout as defined in the <see cref="ImageLayout"/> enumeration. [Hidden For Binary Compatibility]
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public new ImageLayout BackgroundImageLayout
        {
            get
            {
                return base.BackgroundImageLayout;
            }
            set
            {
                base.BackgroundImageLayout = value;
            }
        }

        #endregion // NET 3.5 Support

		#region TextRenderingMode

        private TextRenderingMode textRenderingMode;

        /// <summary>
        /// Gets or sets the <see cref="Infragistics.Win.TextRenderingMode"/> which determines how text is rendered.
        /// </summary>
		[LocalizedDescription("LD_UltraControlBase_P_TextRenderingMode")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(TextRenderingMode.Default)]
        public TextRenderingMode TextRenderingMode
        {
            get { return this.textRenderingMode; }
            set
            {
                if (this.textRenderingMode != value)
                {
                    // Validation happens after the equality check, so only a real change to an
                    // undefined value throws.
                    if ( !Enum.IsDefined( typeof( TextRenderingMode ), value ) )
                        throw new System.ComponentModel.InvalidEnumArgumentException( "TextRenderingMode", (int)value, typeof( TextRenderingMode ) );

                    this.textRenderingMode = value;

                    if ( null != this.ControlUIElement )
                        this.ControlUIElement.DirtyChildElements();
                    
                    this.NotifyPropChange(UltraControlPropIds.TextRenderingMode);
                }
            }
        }

		#endregion // TextRenderingMode

        #region StyleSetName

		/// <summary>
		/// Indicates the named StyleSet that should be used as the basis for defining the control's appearance.
		/// </summary>
		[LocalizedDescription("LD_UltraControlBase_P_StyleSetName")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		public string StyleSetName
		{
			get
			{
				// With no role there is nowhere to store a style set name. Reads return empty and
				// the setter ignores assignments.
				if ( null != this.ComponentRole )
					return this.ComponentRole.StyleSetName;

				// if there is no assigned component role on which to cache the value then just
				// return an empty string since there really isn't any other way to track it down 
				// like the combobox does for values off of the listcontrol since it is never 
				// precreated like the UltraControlBase control instances are
				return string.Empty;
			}
			set
			{
                    // The value is compared to the current name first, so assigning the same name
                    // raises no PropertyChanged.
                    if ( value != this.StyleSetName && null != this.ComponentRole )
                    {
                        this.ComponentRole.StyleSetName = value;
				        this.NotifyPropChange( UltraControlPropIds.StyleSetName );
                    }
			}
		}
        
        #endregion	// StyleSetName

		#region ComponentRole

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public AppStyling.ComponentRole ComponentRole
        {
            get
            {
                if ( null == this.componentRole )
                {
                    // A derived-class role takes precedence. Sharing the outer control's role is
                    // attempted only when CreateComponentRole returns null.
                    this.componentRole = this.CreateComponentRole();

                    // If this control is nested inside another control implementing IUltraControlElement, like
                    // in composite controls, then share the top most control's ComponentRole instead of creating
                    // a new one.
                    // 
                    if ( null == this.componentRole &&
                        null != this.ControlUIElement && this.ControlUIElement.UltraControl != this )
                    {
                        this.componentRole = this.ControlUIElement.UltraControl.ComponentRole;
                        if ( null != this.componentRole )
                            this.canDisposeComponentRole = false;
                    }
                }

                return this.componentRole;
            }
        }

        /// <summary>
        /// Creates the component role used for application styling. The default implementation returns null.
        /// </summary>
        protected virtual AppStyling.ComponentRole CreateComponentRole()
        {
            return null;
        }

        internal void OnAppStyleChanged()
        {
            // An app-style change can alter either resolved value, so both caches are cleared
            // before double buffering is re-evaluated.
            this.useFlatModeResolved = ResolvedValueUnset;
            this.useOsThemesResolved = ResolvedValueUnset;
            this.VerifyDoubleBufferState();
        }

        #endregion // ComponentRole

        #region UseAppStyling

        [LocalizedDescription("LD_UltraControlBase_P_UseAppStyling")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(true)]
        public bool UseAppStyling
        {
            get
            {
                // Without a role, styling is reported as enabled even though setting it to false
                // does nothing.
                return null == this.ComponentRole || this.ComponentRole.Enabled;
            }
            set
            {
                if ( value != this.UseAppStyling && null != this.ComponentRole )
                {
                    this.ComponentRole.Enabled = value;
                    this.NotifyPropChange( UltraControlPropIds.UseAppStyling );
                }
            }
        }

        #endregion //UseAppStyling

        #region StyleLibraryName

        [LocalizedDescription("LD_UltraControlBase_P_StyleLibraryName")]
        [LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
        public string StyleLibraryName
        {
            get
            {
                if ( null != this.ComponentRole )
                    return this.ComponentRole.StyleLibraryName;
                else
                    return string.Empty;
            }
            set
            {
                if ( null != this.ComponentRole && value != this.StyleLibraryName )
                {
                    this.ComponentRole.StyleLibraryName = value;
                    this.NotifyPropChange( UltraControlPropIds.StyleLibraryName );
                }
            }
        }

        #endregion //StyleLibraryName

		#region UltraControlAccessibleObject
		
		/// <summary>
		/// A custom AccessibleObject that forwards requests to its owning UltraControl.
		/// </summary>
		public class UltraControlAccessibleObject : System.Windows.Forms.Control.ControlAccessibleObject 
		{
			/// <summary>
			/// Creates a new UltraControlAccessibleObject
			/// </summary>
			/// <param name="control">The control that owns the AccessibleObject instance.  The control should be have its Owner property set to the owning Control instance as well.</param>
			public UltraControlAccessibleObject( Control control ): base( control ){}		

			/// <summary>
			/// Retrieves the AccessibleObject for the Control at the specified index in the child control collection.
			/// </summary>
			/// <param name="child"></param>
			/// <returns></returns>
			private static AccessibleObject GetChildControlAccessibleObject ( Control child )
			{
				// The child's own accessible object is the inner client object. Its parent is the
				// window-level object that represents the control.
				return child.AccessibilityObject.Parent;
			}
			
			/// <summary>
			/// Retrieves the currently focused AccessibleObject from the owning UltraControl's child control collody.
			/// </summary>
			/// <returns></returns>
			protected AccessibleObject GetFocusedChildControl()
			{
				foreach ( Control childControl in this.Owner.Controls )
				{
					// found the focused child control.
					if ( childControl.ContainsFocus )
					{
						return childControl.AccessibilityObject.GetFocused();
					}
				}

				return null;
			}

			/// <summary>
			/// Retrieves the AccessibleObject for the Control at the specified index in the child control collection.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			protected AccessibleObject GetChildControlAccessibleObject( int index )
			{
				foreach ( Control childControl in this.Owner.Controls )
				{
					if ( childControl.Visible )
					{
						// The index counts only visible children. For example, index 1 with
						// children visible, hidden and visible returns the third child.
						if ( index == 0 )
						{
							return GetChildControlAccessibleObject( childControl );
						}
						index--;
					}
				}

				return null;
			}

			/// <summary>
			/// Retrieves the AccessibleObject for the owning UltraControl's child control located at the specified screen coordinates.
			/// </summary>
			/// <param name="x"></param>
			/// <param name="y"></param>
			/// <returns></returns>
			protected AccessibleObject GetChildControlAccessibleObject( int x, int y )
			{
				if ( !this.Owner.IsDisposed && !this.Owner.Disposing )
				{
					// get the point relative to the owning Control's client area. 
					// this is used with the Control.GetChildAtPoint method.
					Point pt = this.Owner.PointToClient(new Point(x, y));

					// find the child control
					Control childControl = this.Owner.GetChildAtPoint(pt);
				
					if ( null != childControl )
					{
						// only worry about visible controls
						if ( childControl.Visible )
						{
							return GetChildControlAccessibleObject( childControl );
						}
					}
				}

				return null;
			}

			#region Overrides

			/// <summary>
			/// Overridden.  Returns the <see cref="AccessibleObject"/> at the specified index.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			public override AccessibleObject GetChild(int index)
			{
				return this.GetChildControlAccessibleObject( index );
			}
			
			/// <summary>
			/// Overridden.  Returns the number of child <see cref="Control"/> instances.
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount()
			{
				// return all the child controls
				int childControlCount = 0;

				// A hidden owner reports no children, even if its child controls are flagged
				// visible.
				if ( this.Owner.Visible )
				{
					foreach ( Control childControl in this.Owner.Controls )
					{
						// count the ones we're not using
						if ( childControl.Visible )
						{
							childControlCount++;
						}
					}
				}

				return childControlCount;
			}

			/// <summary>
			/// Overridden.  Returns the focused <see cref="Control"/>.
			/// </summary>
			/// <returns></returns>
			public override AccessibleObject GetFocused()
			{
				// The base focus result wins. Otherwise this object is returned when the owner
				// itself holds focus.
				AccessibleObject ao = base.GetFocused( );
				if ( null != ao )
					return ao;

				// specify the IsVisible flag since we only work with visible controls.
				//
				AccessibleObject childControl = GetFocusedChildControl();

				if ( this.Owner.Focused )
					return this;

				// if we don't have a child control
				return null;
			}

			/// <summary>
			/// Overridden.  Returns the <see cref="AccessibleObject"/> at the specified screen coordinates.
			/// </summary>
			/// <param name="x"></param>
			/// <param name="y"></param>
			/// <returns></returns>
			public override AccessibleObject HitTest(int x, int y)
			{
				// first check for any owning child controls
				AccessibleObject aoChildControl = this.GetChildControlAccessibleObject( x, y );

				// Check if a child control exists at that location and return it
				if ( null != aoChildControl )
					return aoChildControl;

				// only go to this.Bounds if we don't have a child control
				AccessibleObject ao = base.HitTest( x, y );

				return ao;
			}

			#endregion // Overrides
		}

		#endregion // UltraControlAccessibleObject

		#region OnOffice2007ColorSchemeChanged

		private void OnOffice2007ColorSchemeChanged(object sender, System.EventArgs e)
		{
			// The virtual hook always runs on the UI thread. A failed marshal drops the
			// notification.
			if (this.InvokeRequired)
			{
				try
				{
					this.Invoke(new System.Windows.Forms.MethodInvoker(this.OnOffice2007ColorSchemeChanged));
				}
				catch { }
			}
			else
			{
				this.OnOffice2007ColorSchemeChanged();
			}
		}

		/// <summary>
		/// Method that is called when the Color Scheme has changed for Office 2007 Visual Style.  The default implementation does not do anything.
		/// </summary>
		protected virtual void OnOffice2007ColorSchemeChanged()
		{

		}

		#endregion // OnOffice2007ColorSchemeChanged

		#region OnOffice2010ColorSchemeChanged

		private void OnOffice2010ColorSchemeChanged(object sender, System.EventArgs e)
		{
			if (this.InvokeRequired)
			{
				try
				{
					this.Invoke(new System.Windows.Forms.MethodInvoker(this.OnOffice2010ColorSchemeChanged));
				}
				catch { }
			}
			else
			{
				this.OnOffice2010ColorSchemeChanged();
			}
		}

		/// <summary>
		/// Method that is called when the Color Scheme has changed for Office 2010 Visual Style.  The default implementation does not do anything.
		/// </summary>
		protected virtual void OnOffice2010ColorSchemeChanged()
		{

		}

		#endregion // OnOffice2010ColorSchemeChanged

        #region OnOffice2013ColorSchemeChanged

        private void OnOffice2013ColorSchemeChanged(object sender, System.EventArgs e)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new System.Windows.Forms.MethodInvoker(this.OnOffice2013ColorSchemeChanged));
                }
                catch { }
            }
            else
            {
                this.OnOffice2013ColorSchemeChanged();
            }
        }

        /// <summary>
        /// Method that is called when the Color Scheme has changed for Office 2013 Visual Style.  The default implementation does not do anything.
        /// </summary>
        protected virtual void OnOffice2013ColorSchemeChanged()
        {

        }

        #endregion // OnOffice2013ColorSchemeChanged

		#region IUltraControlElement Implementation

		#region ControlUIElements UltraControlBase

		List<WeakReference> IControlElementEventProcessor.ControlUIElements
		{
			get
			{
				if ( null == this.eventProcessorControlElements )
				{
					this.eventProcessorControlElements = new List<WeakReference>();
				}
				return this.eventProcessorControlElements;
			}
		}
		bool IControlElementEventProcessor.HasControlUIElements
		{
			get
			{
				// Reports false without allocating the list. The ControlUIElements getter would
				// create it.
				return null != this.eventProcessorControlElements && this.eventProcessorControlElements.Count > 0;
			}
		}
		private List<WeakReference> eventProcessorControlElements;

		#endregion // ControlUIElements UltraControlBase

		#endregion // IUltraControlElement Implementation

		/// <summary>
		/// Used by DataSources such as DataRepeater to initialize clone instances of ultra 
		/// control.
		/// </summary>
		/// <param name="clone"></param>
		public virtual void InitializeDataRepeaterClone( UltraControlBase clone )
		{
			if ( null == clone )
				return;

            // Copy all the event handlers stored in the optimized events to the clone.
            if ( null != this.eventsOptimized )
                clone.EventsOptimized.AddHandlers( this.eventsOptimized );
        }

		/// <summary>
		///  Utility method for initializing clones in a data source such as DataRepeater.
		/// </summary>
		/// <param name="itemTemplate"></param>
		/// <param name="dataRepeaterItem"></param>
		public static void InitializeDataRepeaterClones( Control itemTemplate, Control dataRepeaterItem )
		{
			if ( null == itemTemplate || null == dataRepeaterItem )
				return;

			foreach ( Control childCtl in itemTemplate.Controls )
			{
				// Clones are matched to template children by Name. A child with no same-named
				// clone is skipped along with its whole subtree.
				Control clonedCtl = dataRepeaterItem.Controls[childCtl.Name];
				if ( null != clonedCtl )
				{
					UltraControlBase ultraControl = childCtl as UltraControlBase;
					if ( null != ultraControl )
						ultraControl.InitializeDataRepeaterClone( clonedCtl as UltraControlBase );
					
					// Recurse. We need to do this for any kind of control and not just the
					// UltraControlBase based controls.
					// 
					InitializeDataRepeaterClones( childCtl, clonedCtl );
				}
			}
		}

        #region Base Class Overridings

        #region OnClick

        /// <summary>
        /// Overriden to pass the <see cref="ControlUIElementBase.ProcessEvent.Click"/> event 
        /// to the child UI elements of the control's main UI element.
        /// </summary>
        /// <param name="e">A System.EventArgs that contains the event data.</param>
        protected override void OnClick( System.EventArgs e )
        {
            Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.Click, e );
            base.OnClick( e );
        }

        #endregion //OnClick

        #region OnDoubleClick

        /// <summary>
        /// Overriden to pass the <see cref="ControlUIElementBase.ProcessEvent.DoubleClick"/> event to the child UI elements of the control's main UI element.
        /// </summary>
        /// <param name="e">A System.EventArgs that contains the event data.</param>
        protected override void OnDoubleClick( System.EventArgs e )
        {
            Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.DoubleClick, e );
            base.OnDoubleClick( e );
        }

        #endregion //OnDoubleClick

        #region OnFontChanged

        /// <summary>
        /// Raises the FontChanged event.
        /// </summary>
        /// <param name="e">A System.EventArgs that contains the event data.</param>
        protected override void OnFontChanged( System.EventArgs e )
        {
            Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.FontChanged, e );
            base.OnFontChanged( e );
        }

        #endregion //OnFontChanged

        #region OnGotFocus

        /// <summary>
        /// Raises the GotFocus event.
        /// </summary>
        /// <param name="e">The event args</param>
        protected override void OnGotFocus( System.EventArgs e )
        {
            Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.GotFocus, e );
            base.OnGotFocus( e );
        }

        #endregion //OnGotFocus

        #region OnLostFocus

        /// <summary>
        /// Raises the LostFocus event
        /// </summary>
        /// <param name="e">The event args</param>
        protected override void OnLostFocus( System.EventArgs e )
        {
            Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.LostFocus, e );
            base.OnLostFocus( e );
        }

        #endregion //OnLostFocus

        #region OnMouseDown

        /// <summary>
        /// Raises the MouseDown event.
        /// </summary>
        /// <param name="e">The event args</param>
        protected override void OnMouseDown( System.Windows.Forms.MouseEventArgs e )
        {
            Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.MouseDown, e );
            base.OnMouseDown( e );
        }

        #endregion //OnMouseDown

        #region OnMouseEnter

        /// <summary>
        /// Raises the MouseEnter event.
        /// </summary>
        /// <param name="e">The event args</param>
        protected override void OnMouseEnter( System.EventArgs e )
        {
            Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.MouseEnter, e );
            base.OnMouseEnter( e );
        }

        #endregion //OnMouseEnter

        #region OnMouseHover

        /// <summary>
        /// Raises the MouseHover event.
        /// </summary>
        /// <param name="e">The event args</param>
        protected override void OnMouseHover( System.EventArgs e )
        {
            Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.MouseHover, e );
            base.OnMouseHover( e );
        }

        #endregion //OnMouseHover

        #region OnMouseLeave

        /// <summary>
        /// Raises the MouseLeave event.
        /// </summary>
        /// <param name="e">The event args</param>
        protected override void OnMouseLeave( System.EventArgs e )
        {
            Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.MouseLeave, e );
            base.OnMouseLeave( e );
        }

        #endregion //OnMouseLeave

        #region OnMouseMove

        /// <summary>
        /// Raises the MouseMove event.
        /// </summary>
        /// <param name="e">The event args</param>
        protected override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
        {
            Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.MouseMove, e );
            base.OnMouseMove( e );
        }

        #endregion //OnMouseMove

        #region OnMouseUp

        /// <summary>
        /// Raises the MouseUp event.
        /// </summary>
        /// <param name="e">The event args</param>
        protected override void OnMouseUp( System.Windows.Forms.MouseEventArgs e )
        {
            Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.MouseUp, e );
            base.OnMouseUp( e );
        }

        #endregion //OnMouseUp

        #region OnParentChanged

        /// <summary>
        /// See <see cref="System.Windows.Forms.Control.OnParentChanged"/> for details.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnParentChanged( EventArgs e )
        {
            Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.ParentChanged, e );
            // Order matters: DPI-dependent metrics are refreshed before the touch provider is
            // re-evaluated below, so touch metrics are computed against the new DPI.
            base.OnParentChanged( e );
            // The DPI change needs to be processed first so that the call to OnTouchProviderRegistrationChanged 
            // below updates the metrics correctly.
            // 
            this.NotifyDpiChangeForReparentIfNeeded();

			// int.MinValue marks the recorded provider list version as stale after a reparent,
			// because the new parent chain may resolve to a different touch provider.
			this.touchProviderListVersion = int.MinValue;

			// Check for the touch provider here as well so that touch providers get detected sooner.
			// 
			if ( !this.IsDisposed && !this.Disposing )
			{
				Touch.ITouchProvider touchProvider = Touch.TouchProviderManager.GetTouchProvider(this);
				// The registration-changed handler runs only when the resolved provider instance
				// differs. A reparent that keeps the same provider does not dirty the element
				// tree.
				if (!object.ReferenceEquals(touchProvider, this.touchProvider))
					this.OnTouchProviderRegistrationChanged(touchProvider,
						Touch.TouchProviderManager.TouchProviderListVersion);
			}
        }
        
        #endregion //OnParentChanged

        #region OnResize

        /// <summary>
        /// Raises the Resize event.
        /// </summary>
        /// <param name="e">The event args</param>
        protected override void OnResize( System.EventArgs e )
        {
            Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.Resize, e );
            base.OnResize( e );
        }

        #endregion //OnResize

        #region OnVisibleChanged

        /// <summary>
        /// Raises the VisibleChanged event.
        /// </summary>
        /// <param name="e">The event args</param>
        protected override void OnVisibleChanged( System.EventArgs e )
        {
            Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.VisibleChanged, e );
            base.OnVisibleChanged( e );
        }
        
        #endregion //OnVisibleChanged

        #endregion //Base Class Overridings

        #region DefaultResolvedUseOsThemes

        /// <summary>
        /// Derived classes override this property to change the default resolved value of the UseOsThemes property.
        /// </summary>
        protected virtual DefaultableBoolean DefaultResolvedUseOsThemes
        {
            // Controls that should not use OS themes unless asked override this to return False,
            // which changes only the final fallback of UseOsThemesResolved.
            get { return DefaultableBoolean.True; }
        }

        #endregion // DefaultResolvedUseOsThemes

        #region OnTouchProviderRegistrationChanged

        /// <summary>
        /// Called by touch provider manager when a change occurs in the registration.
        /// </summary>
        protected internal virtual void OnTouchProviderRegistrationChanged(Touch.ITouchProvider touchProvider,
            int touchProviderListVersion)
        {
            // The provider and the list version are stored together so that later comparisons
            // against the manager's list version reflect this provider.
            this.touchProvider = touchProvider;
            this.touchProviderListVersion = touchProviderListVersion;

            ControlUIElementBase uiElement = this.ControlUIElement;
            if (null != uiElement)
            {
                uiElement.OnTouchProviderRegistrationChanged();
                // Need to give the dirtied elements a chance to recalc themselves.
                uiElement.DirtyChildElements(true);
            }
        }

        #endregion // OnTouchProviderRegistrationChanged

        #region OnTouchProviderStateChange

        /// <summary>
        /// Called when the upper level touch provider's touch state has changed.
        /// </summary>
        protected internal virtual void OnTouchProviderStateChange(bool invalidate)
        {
            ControlUIElementBase uiElement = this.ControlUIElement;
            if (null != uiElement)
            {
                uiElement.OnTouchProviderStateChange();
                // Need to give the dirtied elements a chance to recalc themselves.
                uiElement.DirtyChildElements(invalidate);
            }
        }

        #endregion // OnTouchProviderStateChange

        #region OnAnimationResumed

        private void OnAnimationResumed(object sender, EventArgs e)
        {
            // Same marshalling as the theme handler. An exception from Invoke drops the resume
            // notification silently.
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new EventHandler(OnAnimationResumed));
                }
                catch { }
                return;
            }

            if (null != this.ControlUIElement)
                this.ControlUIElement.DirtyChildElements(this.IsHandleCreated);

            this.OnAnimationResumed();
        }

        /// <summary>
        /// Performs after the animation associated with this control is resumed after being paused due to a modal dialog.
        /// </summary>
        protected virtual void OnAnimationResumed()
        {
        }

        #endregion // OnAnimationResumed

        #region ISupportTouchMetrics Members

        void Infragistics.Win.Touch.ISupportTouchMetrics.OnTouchProviderRegistrationChanged(Infragistics.Win.Touch.ITouchProvider touchProvider, int touchProviderListVersion)
        {
            this.OnTouchProviderRegistrationChanged(touchProvider, touchProviderListVersion);
        }

        void Infragistics.Win.Touch.ISupportTouchMetrics.OnTouchProviderStateChange(bool invalidate)
        {
            this.OnTouchProviderStateChange(invalidate);
        }

        #endregion // ISupportTouchMetrics Members

        #region GestureManager

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Touch.GestureManager GestureManager
        {
            set { this.gestureManager = value; }
            get { return this.gestureManager; }
        }

        #endregion //GestureManager

        #region GesturesEnabled

        private static bool gesturesEnabled = true;

        /// <summary>
        /// Gets or sets whether gestures should be recognized by the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static bool GesturesEnabled
        {
            get { return gesturesEnabled; }
            set { gesturesEnabled = value; }
        }

        #endregion // GesturesEnabled

        /// <summary>
        /// Allows derived classes to specify the control to use to manage Windows gesture related messages.
        /// </summary>
        /// <returns></returns>
        protected virtual System.Windows.Forms.Control GetGestureMessageControl()
        {
            // The gesture manager is created from this in the constructor, so an override sees a
            // partly constructed derived instance.
            return this;
        }

        #region ZoomFactor

        /// <summary>
        /// Gets the factor by which the contents of the control are zoomed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public float ZoomFactor
        {
            get
            {
                // When zooming is unsupported, 1 is always reported, whatever value is stored.
                if ( !this.SupportsZooming )
                    return 1f;

                return this.zoomFactor;
            }
            internal set
            {
                // The setter ignores changes while zooming is unsupported. The previous factor is
                // read through the getter, so after disabling it reports 1.
                if ( this.zoomFactor != value && this.SupportsZooming )
                {
                    float previousFactor = this.ZoomFactor;
                    this.zoomFactor = value;

                    ControlUIElementBase element = this.ControlUIElement;
                    // The element is assigned only when its factor differs, avoiding a redundant
                    // relayout.
                    if ( null != element && element.ZoomFactor != this.zoomFactor )
                        element.ZoomFactor = this.zoomFactor;

                    this.OnZoomFactorChanged( previousFactor, this.zoomFactor );
                }
            }
        }

        /// <summary>
        /// Called after the zoom factor has changed. The default implementation does not do anything.
        /// </summary>
        /// <param name="previousFactor">The previous zoom factor.</param>
        /// <param name="newFactor">The new zoom factor.</param>
        protected virtual void OnZoomFactorChanged( float previousFactor, float newFactor )
        {
        }

        /// <summary>
        /// Gets or sets whether the control supports zooming.
        /// </summary>
        [DefaultValue(true)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraControlBase_P_SupportsZooming")]
        public virtual bool SupportsZooming
        {
            get
            {
                return this.supportsZooming;
            }
            set
            {
                if ( this.supportsZooming != value )
                {
                    // When zooming is disabled with a live handle, the factor is reset to 1.
                    // The reset goes through the setter before supportsZooming is cleared, so
                    // the stored factor and the main element are both reset.
                    if ( !value && this.IsHandleCreated )
                        this.ZoomFactor = 1f;

                    this.supportsZooming = value;

                    if ( this.IsHandleCreated )
                    {
                        this.Invalidate();
                    }

                    this.NotifyPropChange( UltraControlPropIds.SupportsZooming );
                }
            }
        }

        internal List<IUltraControlElement> ChildControlsInterestedInZoomChange
        {
            get { return this.GetChildControlsInterestedInZoomChange(); }
        }

        /// <summary>
        /// Returns the child controls that should be notified when the zoom factor changes. Returns null by default.
        /// </summary>
        protected virtual List<IUltraControlElement> GetChildControlsInterestedInZoomChange()
        {
            // Null means no child controls need zoom notification.
            return null;
        }

        #endregion // ZoomFactor

        #region NotifyDpiChanged

        /// <summary>
        /// Notifies the control that the DPI has changed so that cached metrics are recalculated.
        /// </summary>
        public virtual void NotifyDpiChanged()
        {
            // Cached style values are dirtied and the role's version is bumped before the elements
            // are dirtied, so that elements recalculating afterwards read values resolved at the
            // new DPI.
            AppStyling.StyleUtilities.DirtyCachedPropertyVals( this );

            // The field is read rather than the property, so a DPI change never creates a
            // component role as a side effect.
            AppStyling.ComponentRole role = this.componentRole;
            if ( null != role )
                role.BumpVersion();

            ControlUIElementBase element = this.ControlUIElement;
            if ( null != element )
                element.DirtyChildElements( true );
        }

        private void NotifyDpiChangeForReparentIfNeeded()
        {
            // This runs only for per-monitor DPI awareness with message handling enabled, because
            // only then can a parent on another monitor change this control's DPI.
            if ( this.IsHandleCreated
                && DpiUtilities.DpiAwarenessResolved == InfragisticsDpiAwareness.PerMonitorDpiAware
                && DpiUtilities.DpiChangedMessageHandlingEnabled )
            {
                this.NotifyDpiChanged();
            }
        }

        #endregion // NotifyDpiChanged

        #region Abstract class UIAProviderStub

        public abstract class UltraControlUIAProviderStub : Infragistics.Win.UIAutomation.Stubs.FragmentRootUIAProviderStub
        {
            UltraControlBase ultraControl;
            IUltraControlElement controlElement;

            public UltraControlUIAProviderStub(UltraControlBase ultraControl)
                : this(ultraControl, ultraControl)
            {
            }

            public UltraControlUIAProviderStub(UltraControlBase ultraControl, IUltraControlElement controlElement)
                : base(ultraControl)
            {
                // The base constructor has already received the control before this check runs, so
                // a null argument reaches the base first.
                if (ultraControl == null)
                    throw new ArgumentNullException("ultraControl");

                this.ultraControl = ultraControl;
                this.controlElement = controlElement;
            }
            public UltraControlBase UltraControl { get { return this.ultraControl; } }

            internal IUltraControlElement UltraControlElement { get { return this.controlElement; } }

            UIElementsCollection GetChildElements()
            {
                UIElement elem = this.GetControlUIElement();
                if (elem == null)
                    return null;

                if (!elem.HasChildElementsCollection)
                    return null;

                return elem.ChildElements;
            }

            ControlUIElementBase GetControlUIElement()
            {
                IUltraControlElement controlUIElement = this.UltraControlElement;
                if (controlUIElement == null)
                    return null;

                return controlUIElement.MainUIElement;
            }

            System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstLastUiaChild(bool first)
            {
                UIElementsCollection elems = this.GetChildElements();
                if (elems == null)
                    return null;

                // The last child is searched from the end. For an empty collection the index is
                // -1, and the related-element lookup decides the outcome.
                int index = first ? 0 : elems.Count - 1;
                UIElement elem = UIElement.UIElementUIAProviderStub.GetRelatedUiaElement(true, elems, index);
                if (elem == null)
                    return null;
                return elem.UIAutomationProvider;
            }

            #region Overrides

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                return this.GetFirstLastUiaChild(true);
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                return this.GetFirstLastUiaChild(false);
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                return (System.Windows.Automation.Provider.IRawElementProviderFragmentRoot)this.Provider;
            }

            protected override bool GetIsEnabled()
            {
                return this.MarshallingControl.Enabled;
            }

            protected override bool GetIsKeyboardFocusable()
            {
                return this.MarshallingControl.CanFocus;
            }

            protected override Control GetMarshallingControl()
            {
                return this.ultraControl;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                // The root fragment reports no parent. The window's host provider supplies the
                // link to the rest of the tree.
                return null;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(UIAutomation.Stubs.FragmentUIAProviderStub childStub, bool forward)
            {
                UIElement.UIElementUIAProviderStub uiaElemStub = childStub as UIElement.UIElementUIAProviderStub;
                if (uiaElemStub != null)
                {
                    UIElement elem = uiaElemStub.UIElement;
                    UIElementsCollection elems = this.GetChildElements();
                    if (elems == null)
                        return null;

                    int index = elems.IndexOf(elem);
                    // The sibling search starts one step past the current element in the
                    // navigation direction. An element missing from the collection gives IndexOf
                    // -1, so forward navigation starts at 0.
                    index = index + (forward ? 1 : -1);
                    UIElement sibling = UIElement.UIElementUIAProviderStub.GetRelatedUiaElement(forward, elems, index);
                    if (sibling == null)
                        return null;
                    return sibling.UIAutomationProvider;
                }

                return base.NavigateChildren(childStub, forward);
            }

            #endregion //Overrides
        }

        #endregion //UIAProviderStub

        #region AutomationPropertyChangedEventInfo

        private class AutomationPropertyChangedEventInfo
        {
            public UIAutomation.AutomationPropertyIds propertyId;
            public object oldValue;
            public object newValue;
            public System.Windows.Automation.Provider.IRawElementProviderFragment provider;

            public AutomationPropertyChangedEventInfo(UIAutomation.AutomationPropertyIds propertyId, object oldValue, object newValue, System.Windows.Automation.Provider.IRawElementProviderFragment provider = null)
            {
                this.propertyId = propertyId;
                this.oldValue = oldValue;
                this.newValue = newValue;
                this.provider = provider;
            }

            /// <summary>
            /// The stored provider is used, not the control's current one, so a replayed event
            /// targets the element captured when it was queued.
            /// </summary>
            public void RaiseAutomationPropertyChangedEvent()
            {
                UIAutomation.Utilities.RaiseAutomationPropertyChangedEvent(this.provider, this.propertyId, this.oldValue, this.newValue);
            }
        }

        #endregion // AutomationPropertyChangedEventInfo
    }
}
