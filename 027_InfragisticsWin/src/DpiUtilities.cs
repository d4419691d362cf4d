using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

using System.Collections.Generic;

namespace Infragistics.Win
{
    /// <summary>
    /// The DpiUtilities class provides methods for DPI-related scaling.
    /// </summary>
    public class DpiUtilities
    {
        #region Member Variables
        /// <summary>
        /// Created on first access through Instance. This single instance holds the subclass and
        /// pending lists for every tracked control.
        /// </summary>
        private static DpiUtilities instance;
        /// <summary>
        /// Maps each control with a live handle to the NativeWindow that listens for its DPI
        /// messages. Entries are removed when the handle is destroyed or the control is disposed.
        /// </summary>
        private Dictionary<Control, DpiUtilitiesNativeWindow> subclassList;
        /// <summary>
        /// This holds controls whose handle was destroyed and which are waiting for HandleCreated
        /// so a new subclasser can be attached.
        /// </summary>
        private ListDictionary pendingHandleCreationList;
        /// <summary>
        /// This is only filled in by InitializeDpiHelper. DpiAwarenessResolved reads the field
        /// directly, so a read before any initializing call sees the enum's default value.
        /// </summary>
        private static NativeWindowMethods.PROCESS_DPI_AWARENESS processDpiAwareness;

        private static bool dpiChangedMessageHandlingEnabled = false;

        private static bool isInitialized = false;

        // Allow users the option to limit the DPI awareness
        private static InfragisticsDpiAwareness maxInfragisticsDpiAwareness = InfragisticsDpiAwareness.PerMonitorDpiAware;

        // Make a lookup of the control and the proxy control it 
        // will use when retrieving its DPI information
        [ThreadStatic]
        private static Dictionary<Control, Control> dpiControlProxies;
        #endregion // Member Variables

        #region Methods

        // Shared instance for this class.
        private static DpiUtilities Instance
        {
            get 
            {
                if (instance == null)
                    instance = new DpiUtilities();

                return instance;
            }
        }

        private ListDictionary PendingHandleCreationList
        {
            get
            {
                if (pendingHandleCreationList == null)
                    pendingHandleCreationList = new ListDictionary();

                return pendingHandleCreationList;
            }
        }
        private Dictionary<Control, DpiUtilitiesNativeWindow> SubclassList
        {
            get
            {
                if (subclassList == null)
                    subclassList = new Dictionary<Control, DpiUtilitiesNativeWindow>();

                return subclassList;
            }
        }

        /// <summary>
        /// The backing field is ThreadStatic, so each thread gets its own dictionary on first
        /// access. A proxy registered on one thread is never seen by a lookup on another.
        /// </summary>
        private static Dictionary<Control, Control> DpiControlProxies
        {
            get
            {
                if (dpiControlProxies == null)
                    dpiControlProxies = new Dictionary<Control, Control>();

                return dpiControlProxies;
            }
        }

        /// <summary>
        /// The indexer assignment keeps one list entry per control however often this is called.
        /// Key and value are the same control.
        /// </summary>
        private void AddWaitForHandleCreated(Control control)
        {
            control.HandleCreated += this.OnControlHandleCreated;
            this.PendingHandleCreationList[control] = control;
            return;
        }

        private void CreateSubclasser(Control control)
        {
            // Each control gets at most one subclasser. If one is already registered, nothing
            // happens, so the HandleDestroyed handler is not attached twice by this path.
            var subclasser = this.SubclassList.TryGetValue(control, out DpiUtilitiesNativeWindow value);
            if (subclasser == false)
            {
                // If the permission is refused, the control is simply left without a subclasser
                // and its DPI messages are not handled here.
                try
                {
                    var perm = new SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);

                    if (Utilities.CanAssert)
                        perm.Assert();

                    this.CreateSubclasserUnsafe(control);
                    // The handle-destroyed handler is attached only after subclassing has
                    // succeeded.
                    control.HandleDestroyed += this.OnControlHandleDestroyed;
                }
                catch (System.Security.SecurityException)
                {
                }
            }
        }

        private DpiUtilitiesNativeWindow CreateSubclasserUnsafe(Control control)
        {
            var subclasser = new DpiUtilitiesNativeWindow(control);
            this.SubclassList[control] = subclasser;
            // AssignHandle reads control.Handle, which would create a handle if none existed. Both
            // callers only get here once a handle exists: VerifyNativeWindowWasCreated checks
            // IsHandleCreated first, and OnControlHandleCreated runs after creation.
            subclasser.AssignHandle(control.Handle);
            return subclasser;
        }

        /// <summary>
        /// Walks up from the control's form through MDI parents and owners until it reaches a
        /// top-level form. It returns null if the chain ends on a non-top-level form that has
        /// neither an MDI parent nor an owner.
        /// </summary>
        private static Form FindTopLevelWindow(Control control)
        {
            Form topLevel = Utilities.FindForm(control);
            while (topLevel != null && !topLevel.TopLevel)
            {
                if (topLevel.MdiParent != null)
                {
                    topLevel = topLevel.MdiParent;
                }
                else if (topLevel.Owner != null)
                {
                    topLevel = topLevel.Owner;
                }
                else
                {
                    return null;
                }
            }
            return topLevel;
        }

        /// <summary>
        /// Returns true whenever the section exists, even when the key is missing; in that case
        /// result is null.
        /// </summary>
        private static bool GetAppConfigSetting(string configurationSettingName, out string result)
        {
            NameValueCollection collection = ConfigurationManager.GetSection("System.Windows.Forms.ApplicationConfigurationSection") as NameValueCollection;
            if (collection == null)
            {
                result = null;
                return false;
            }

            result = collection[configurationSettingName];
            return true;
        }

        /// <summary>
        /// The return value is the parse result. A missing section or key gives null, which
        /// TryParse rejects, leaving result false.
        /// </summary>
        private static bool GetAppConfigSettingAsBool(string configurationSettingName, out bool result)
        {
            string outResult;
            GetAppConfigSetting(configurationSettingName, out outResult);
            return bool.TryParse(outResult, out result);
        }

        /// <summary>
        /// This is the full teardown. It stops waiting for a new handle, drops the subclasser and
        /// unhooks both handlers, so this class keeps no reference to the disposed control.
        /// </summary>
        private void OnControlDisposed(object sender, EventArgs e)
        {
            if (!(sender is Control control))
                return;

            this.RemoveWaitForHandleCreated(control);

            // Remove the subclasser of the disposed control.
            this.SubclassList.Remove(control);

            control.Disposed -= this.OnControlDisposed;
            control.HandleDestroyed -= this.OnControlHandleDestroyed;
        }

        private void OnControlHandleCreated(object sender, EventArgs e)
        {
            this.RemoveWaitForHandleCreated(sender as Control);
            this.CreateSubclasser(sender as Control);
        }

        /// <summary>
        /// A destroyed handle is not the end of the control. It is put back on the pending list, so
        /// a fresh subclasser is attached when a new handle is created, for example after
        /// RecreateHandle. Full cleanup happens only in OnControlDisposed.
        /// </summary>
        private void OnControlHandleDestroyed(object sender, EventArgs e)
        {
            if (!(sender is Control control))
                return;

            this.SubclassList.Remove(control);
            control.HandleDestroyed -= this.OnControlHandleDestroyed;

            this.SubclassList.Remove(control);
            this.AddWaitForHandleCreated(control);
        }

        private void RemoveWaitForHandleCreated(Control control)
        {
            control.HandleCreated -= this.OnControlHandleCreated;
            if (this.PendingHandleCreationList.Contains(control))
            {
                this.PendingHandleCreationList.Remove(control);
            }
            return;
        }

        // We use this method to have the specified control recalculate its
        // DPI-based size while the proxy control is used for the DPI lookup
        internal static System.Drawing.Size GetScaledProxySize(Control control, Control proxyControl)
        {
            AddDpiControlProxy(control, proxyControl);
            try
            {
                if (control is UltraControlBase ultraControlBase)
                    ultraControlBase.NotifyDpiChanged();

                return control.Size;
            }
            finally
            {
                RemoveDpiControlProxy(control);
            }
        }

        private static void AddDpiControlProxy(Control control, Control proxyControl)
        {
            DpiControlProxies[control] = proxyControl;
        }

        private static void RemoveDpiControlProxy(Control control)
        {
            DpiControlProxies.Remove(control);
        }

        // Used to ensure that the native window is subclassed
        // and can be used for calculations that need a native window
        internal static void VerifyNativeWindowWasCreated(System.Windows.Forms.Control control)
        {
            // Nothing is attached before a handle exists; the subclasser only ever wraps a live
            // handle.
            if (!control.IsHandleCreated)
                return;

            try
            {
                var perm = new SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);
                if (Utilities.CanAssert)
                    perm.Assert();

                Instance.CreateSubclasser(control);
                control.Disposed += Instance.OnControlDisposed;
            }
            catch (System.Security.SecurityException)
            {
            }
        }

        /// <summary>
        /// Returns the DPI of the provided control, 96 by default.
        /// </summary>
        public static int GetControlDpi(Control control)
        {
            InitializeDpiHelper();

            switch (DpiAwarenessResolved)
            {
                case InfragisticsDpiAwareness.DpiUnaware:
                    return 96;
                case InfragisticsDpiAwareness.SystemDpiAware:
                    return (int)Math.Ceiling(DrawUtility.ScreenDpi.Width);
                case InfragisticsDpiAwareness.PerMonitorDpiAware:
                    // Check to see if there is a special proxy control we should use
                    // when trying to retrieve the DPI information
                    Control dpiProxyControl;
                    // The lookup uses this thread's proxy dictionary. When a proxy is found, the
                    // rest of the lookup runs on the proxy control instead of the caller's
                    // control.
                    if (DpiControlProxies.TryGetValue(control, out dpiProxyControl))
                        control = dpiProxyControl;

                    // The DPI comes from the bounds of the top-level form, not the control's own
                    // bounds, so every control in one window reports the same DPI. When no
                    // top-level form is found, the system DPI is used.
                    Form topLevel = FindTopLevelWindow(control);
                    if (topLevel != null)
                    {
                        Rectangle rect = topLevel.Bounds;
                        return GetDpiFromRect(ref rect);
                    }
                    else
                        return (int)Math.Ceiling(DrawUtility.ScreenDpi.Width);
                default:
                    return (int)Math.Ceiling(DrawUtility.ScreenDpi.Width);
            }
        }

        /// <summary>
        /// Returns the Dpi scaling factor of the provided control. A control with a 96 Dpi will
        /// have a 1.0F Dpi scaling factor.
        /// </summary>
        public static float GetControlDpiScalingFactor(Control control)
        {
            InitializeDpiHelper();

            // Current DPI of monitor relative to standard 96 DPI
            var currentDpi = GetControlDpi(control);
            // For example, 144 DPI gives 144 / 96 = 1.5, and 120 DPI gives 1.25.
            return currentDpi / (float)96;
        }

        public static float GetControlDpiScalingFactorRelativeToSystemDpi(Control control)
        {
            InitializeDpiHelper();

            var controlDpiScaling = GetControlDpiScalingFactor(control);
            var systemDpiScaling = GetSystemScaleFactor();
            // For example, a control at 144 DPI on a 96 DPI system gives 1.5, while a control at
            // 96 DPI on a 144 DPI system gives about 0.667.
            controlDpiScaling /= systemDpiScaling;
            return controlDpiScaling;
        }

        /// <summary>
        /// Returns the Dpi of the provided screen, 96 by default.
        /// </summary>
        public static int GetScreenDpi(Screen screen)
        {
            InitializeDpiHelper();

            switch (DpiAwarenessResolved)
            {
                case InfragisticsDpiAwareness.DpiUnaware:
                    return 96;
                case InfragisticsDpiAwareness.SystemDpiAware:
                    return (int)Math.Ceiling(DrawUtility.ScreenDpi.Width);
                case InfragisticsDpiAwareness.PerMonitorDpiAware:
                    Rectangle rect = screen.Bounds;
                    return GetDpiFromRect(ref rect);
                default:
                    return (int)Math.Ceiling(DrawUtility.ScreenDpi.Width);
            }
        }

        /// <summary>
        /// Returns the Dpi of the System, 96 by default.
        /// </summary>
        public static int GetSystemDpi()
        {
            InitializeDpiHelper();

            switch (DpiAwarenessResolved)
            {
                case InfragisticsDpiAwareness.DpiUnaware:
                    return 96;
                case InfragisticsDpiAwareness.SystemDpiAware:
                case InfragisticsDpiAwareness.PerMonitorDpiAware:
                    return (int)Math.Ceiling(DrawUtility.ScreenDpi.Width);
                default:
                    return (int)Math.Ceiling(DrawUtility.ScreenDpi.Width);
            }
        }

        /// <summary>
        /// Returns the Dpi scaling factor of the system. A control with a 96 Dpi will
        /// have a 1.0F Dpi scaling factor.
        /// </summary>
        public static float GetSystemScaleFactor()
        {
            InitializeDpiHelper();

            var currentDpi = GetSystemDpi();
            return currentDpi / (float)96;
        }

        /// <summary>
        /// Calculates the Dpi scaled value of the provided value.
        /// </summary>
        /// <param name="control">The control whose Dpi is used.</param>
        /// <param name="dpiUnawareValue">The value at 96 Dpi.</param>
        /// <returns>The Dpi scaled value</returns>
        public static int ConvertToScaledDpi(Control control, int dpiUnawareValue)
        {
            InitializeDpiHelper();

            if (control is null)
                return dpiUnawareValue;

            var dpiAwareValue = ConvertToScaledDpi(control, (float)dpiUnawareValue);
            // The result is rounded up. For example, 10 at a factor of 1.25 is 12.5, which becomes
            // 13.
            return (int)Math.Ceiling(dpiAwareValue);
        }

        /// <summary>
        /// Calculates the Dpi scaled value of the provided value.
        /// </summary>
        /// <param name="control">The control whose Dpi is used.</param>
        /// <param name="dpiUnawareValue">The value at 96 Dpi.</param>
        /// <returns>The Dpi scaled value</returns>
        public static float ConvertToScaledDpi(Control control, float dpiUnawareValue)
        {
            InitializeDpiHelper();

            if (control is null)
                return dpiUnawareValue;

            var scaleFactor = GetControlDpiScalingFactor(control);
            return scaleFactor * dpiUnawareValue;
        }

        /// <summary>
        /// Calculates the Dpi scaled value of the provided Size.
        /// </summary>
        /// <param name="control">The control whose Dpi is used.</param>
        /// <param name="dpiUnawareSize">The size at 96 Dpi.</param>
        /// <returns>The Dpi scaled value</returns>
        public static Size ConvertToScaledDpi(Control control, Size dpiUnawareSize)
        {
            InitializeDpiHelper();

            if (control is null)
                return dpiUnawareSize;

            var scale = GetControlDpiScalingFactor(control);
            // An exact factor of 1.0 returns the input unchanged, skipping float arithmetic.
            if (scale == 1.0f)
                return dpiUnawareSize;
            var scaled = new SizeF(dpiUnawareSize.Width * scale, dpiUnawareSize.Height * scale);
            // Size.Round rounds each dimension separately. For example, 25 x 13 at 1.25 is 31.25 x
            // 16.25, which becomes 31 x 16.
            return Size.Round(scaled);
        }

        /// <summary>
        /// Calculates the Dpi scaled value of the provided value.
        /// </summary>
        public static int ConvertToScaledDpiRelativeToSystemDpi(Control control, int dpiUnawareValue)
        {
            var scale = GetControlDpiScalingFactorRelativeToSystemDpi(control);
            var dpiAwareValue = scale * dpiUnawareValue;

            // For example, 10 at a relative factor of 1.25 is 12.5, which rounds up to 13.
            return (int)Math.Ceiling(dpiAwareValue);
        }

        /// <summary>
        /// Calculates the Dpi scaled value of the provided value.
        /// </summary>
        public static float ConvertToScaledDpiRelativeToSystemDpi(Control control, float dpiUnawareValue)
        {
            var scale = GetControlDpiScalingFactorRelativeToSystemDpi(control);
            var dpiAwareValue = scale * dpiUnawareValue;

            return dpiAwareValue;
        }

        /// <summary>
        /// Calculates the unscaled value of the provided value. An input value of 2 from a 120 Dpi monitor
        /// will return 1.
        /// </summary>
        /// <param name="control">The control whose Dpi is used.</param>
        /// <param name="dpiAwareValue">The Dpi scaled value.</param>
        /// <returns>The Dpi unscaled value</returns>
        public static int ConvertToUnscaledDpi(Control control, int dpiAwareValue)
        {
            InitializeDpiHelper();

            if (control is null)
                return dpiAwareValue;

            var scaleFactor = GetControlDpiScalingFactor(control);
            // Rounding up means the result is never below the exact quotient. For example, 26 at
            // 1.25 is 20.8, which becomes 21, and 25 at 1.25 gives exactly 20.
            return (int)Math.Ceiling(dpiAwareValue / scaleFactor);
        }

        /// <summary>
        /// Calculates the Dpi unscaled value of the provided Size. A 120 Dpi Size of { 600, 1200 } will
        /// return a Dpi unaware Size of { 500, 1000 }.
        /// </summary>
        /// <param name="control">The control whose Dpi is used.</param>
        /// <param name="dpiAwareSize">The Dpi scaled size.</param>
        /// <returns>The Dpi unscaled value</returns>
        public static Size ConvertToUnscaledDpi(Control control, Size dpiAwareSize)
        {
            InitializeDpiHelper();

            if (control is null)
                return dpiAwareSize;

            float scale = GetControlDpiScalingFactor(control);
            if (scale == 1.0f)
                return dpiAwareSize;
            var scaled = new SizeF(dpiAwareSize.Width / scale, dpiAwareSize.Height / scale);
            // Size.Ceiling rounds each dimension up. For example, 10 x 15 at 1.5 is 6.67 x 10,
            // which becomes 7 x 10.
            return Size.Ceiling(scaled);
        }

        /// <summary>
        /// Gets the Dpi using GetDpiForMonitor
        /// </summary>
        private static int GetDpiFromRect(ref Rectangle rect)
        {
            // With MONITOR_DEFAULTTONULL, a rectangle that touches no monitor gets a null monitor
            // handle rather than the nearest monitor. The effective DPI includes the user's
            // display scaling setting.
            IntPtr monitor = NativeWindowMethods.MonitorFromRectApi(ref rect, (uint)NativeWindowMethods.MONITOR.MONITOR_DEFAULTTONULL);
            if (monitor == IntPtr.Zero)
                return (int)Math.Ceiling(DrawUtility.ScreenDpi.Width);
            NativeWindowMethods.GetDpiForMonitorApi(monitor, NativeWindowMethods.DpiType.MDT_Effective_DPI, out uint x, out uint _);
            return (int)x;
        }

        /// <summary>
        /// Initializes the state of the DPI helper. This basically triggers getting the processDpiAwareness as well as determining if Dpi_Changed_Message handling is enabled.
        /// </summary>
        private static void InitializeDpiHelper()
        {
            // The setup runs once only. Changing MaxInfragisticsDpiAwareness afterwards changes
            // DpiAwarenessResolved but not the message-handling flag computed here.
            if (isInitialized)
                return;

            // This must run before the switch below, because DpiAwarenessResolved depends on
            // processDpiAwareness.
            processDpiAwareness = NativeWindowMethods.GetProcessDpiAwarenessApi();

            switch (DpiAwarenessResolved)
            {
                case InfragisticsDpiAwareness.DpiUnaware:
                    dpiChangedMessageHandlingEnabled = false;
                    break;

                case InfragisticsDpiAwareness.SystemDpiAware:
                case InfragisticsDpiAwareness.PerMonitorDpiAware:
                    // Allow the application configuration to turn off DPI changed message handling
                    bool result = false;
                    // Only a value that bool.TryParse accepts as true, such as "true" or "True",
                    // turns handling off. A missing section, a missing key or an unparsable value
                    // all leave it on.
                    GetAppConfigSettingAsBool("DisableDpiChangedMessageHandling", out result);
                    if (result)
                    {
                        dpiChangedMessageHandlingEnabled = false;
                        break;
                    }

                    dpiChangedMessageHandlingEnabled = true;
                    break;
                default:
                    dpiChangedMessageHandlingEnabled = false;
                    break;
            }

            // The flag is set only after both fields are filled, so an exception above leaves
            // initialization to be retried on the next call.
            isInitialized = true;
        }
        #endregion // Methods

        #region Properties
        internal static bool DpiChangedMessageHandlingEnabled
        {
            get
            {
                InitializeDpiHelper();
                return dpiChangedMessageHandlingEnabled;
            }
        }

        /// <summary>
        /// The maximum Dpi awareness applied to this application's process.
        /// </summary>
        public static InfragisticsDpiAwareness MaxInfragisticsDpiAwareness
        {
            get => maxInfragisticsDpiAwareness;
            set => maxInfragisticsDpiAwareness = value;
        }

        /// <summary>
        /// <para>Gets the applied Infragistics DPI Awareness, taking into account whether scaling is supported and the
        /// max possible DPI scaling.</para>
        /// </summary>
        public static InfragisticsDpiAwareness DpiAwarenessResolved
        {
            get
            {
                // The result is the lower of the requested maximum and what the process actually
                // supports. For example, a PerMonitor maximum in a system-aware process resolves
                // to SystemDpiAware, and any unrecognised process value resolves to DpiUnaware.
                switch (MaxInfragisticsDpiAwareness)
                {
                    case InfragisticsDpiAwareness.DpiUnaware:
                        return InfragisticsDpiAwareness.DpiUnaware;
                    case InfragisticsDpiAwareness.SystemDpiAware:
                        switch (processDpiAwareness)
                        {
                            case NativeWindowMethods.PROCESS_DPI_AWARENESS.PROCESS_SYSTEM_DPI_AWARE:
                            case NativeWindowMethods.PROCESS_DPI_AWARENESS.PROCESS_PER_MONITOR_DPI_AWARE:
                                return InfragisticsDpiAwareness.SystemDpiAware;
                            default:
                                return InfragisticsDpiAwareness.DpiUnaware;
                        }

                    case InfragisticsDpiAwareness.PerMonitorDpiAware:
                        switch (processDpiAwareness)
                        {
                            case NativeWindowMethods.PROCESS_DPI_AWARENESS.PROCESS_PER_MONITOR_DPI_AWARE:
                                return InfragisticsDpiAwareness.PerMonitorDpiAware;
                            case NativeWindowMethods.PROCESS_DPI_AWARENESS.PROCESS_SYSTEM_DPI_AWARE:
                                return InfragisticsDpiAwareness.SystemDpiAware;
                            default:
                                return InfragisticsDpiAwareness.DpiUnaware;
                        }
                    default:
                        return InfragisticsDpiAwareness.DpiUnaware;
                }
            }
        }

        private static NativeWindowMethods.PROCESS_DPI_AWARENESS ProcessDpiAwareness
        {
            get
            {
                InitializeDpiHelper();
                return processDpiAwareness;
            }
        }
        #endregion // Properties

        #region DpiUtilitiesNativeWindow class
        [SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        sealed private class DpiUtilitiesNativeWindow : NativeWindow
        {
            private System.Collections.Generic.Queue<Message> queue = new System.Collections.Generic.Queue<Message>();

            public DpiUtilitiesNativeWindow(Control control)
            {
                this.control = control;
            }

            private Control control;

            /// <summary>
            /// Library controls recompute their DPI-based layout; any other control is just
            /// repainted.
            /// </summary>
            private void OnDpiChangedAfterParent()
            {
                if (control is UltraControlBase ultraControlBase)
                    ultraControlBase.NotifyDpiChanged();
                else
                    control.Invalidate();
            }
            
            protected override void WndProc(ref Message m)
            {
                switch (m.Msg)
                {
                    // Check for when the Dpi changed after parent message is received, and then handle it.
                    case NativeWindowMethods.WM_DPICHANGED_AFTERPARENT:
                        OnDpiChangedAfterParent();
                        break;

                    // These messages are passed to the base window procedure unchanged; only
                    // WM_DPICHANGED_AFTERPARENT triggers work here.
                    case NativeWindowMethods.WM_DPICHANGED_BEFOREPARENT:
                    case 0x02E1:
                    case NativeWindowMethods.WM_DPICHANGED:
                        break;
                }

                // The base procedure always runs, so default processing still happens after the
                // notification.
                base.WndProc(ref m);
            }
        }
        #endregion // DpiUtilitiesNativeWindow class
    }
}
