/*
 * Subclasses the native windows behind an MDI layout so the form manager can intercept their
 * Windows messages. MdiClientSubClasser watches the MDI client for child activation and
 * destruction. While the managed form is rounded, it wraps default processing in
 * ProcessingSysCommand and RestoreMenus, then forces the parent form to redraw.
 * MdiParentSubClasser swallows paint messages on the MDI parent while the manager asks for that,
 * and records which ones arrived. FormSubClasser attaches to a managed form and can force its
 * frame to be recalculated. Each subclasser reattaches through HandleCreated after its window's
 * handle is recreated. A thread-local call-window-procedure hook, serialized by a static lock,
 * waits for the managed form's WM_NCCALCSIZE with wParam zero, resynchronizes its border style,
 * and then removes itself.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinForm {
    /// <summary>
    /// Manages the borders and captions for an MDI form as well as any of its child forms.
    /// </summary>
    public partial class UltraFormManager : Infragistics.Win.UltraWinForm.UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, Infragistics.Win.UltraWinToolbars.IToolbarsManager, Infragistics.Win.UltraWinForm.IHandleUserPreferenceChanged
{
        #region MemberVariables

        /// <summary>
        /// Each key is a distinct object instance compared by reference, so these four fields can
        /// never be confused with one another.
        /// </summary>
        private static readonly object EVENT_FORMACTIVATIONCHANGED       = new object();
        private static readonly object EVENT_FORMDISPLAYSTYLECHANGED     = new object();
        private static readonly object EVENT_DISPOSED                    = new object();
        private static readonly object EVENT_TOOLBARFORMBORDERSTYLECHANGED = new object();

        /// <summary>
        /// Looked up from string resources once, when the type is first initialized, and shared by
        /// every instance.
        /// </summary>
        internal static readonly string DOCK_AREA_NAME_SUFFIX = Shared.SR.GetString("DockAreaNameSuffix");

        /// <summary>
        /// Static and not readonly, so this 16 by 16 size is shared by every manager, and any
        /// assignment changes it for all of them.
        /// </summary>
        internal static Size MdiParentMainMenuBarControlBoxToolSize = new Size(16, 16);

        #endregion // MemberVariables

        #region MdiClientSubClasser

        /// <summary>
        /// Subclasses an MdiClient through NativeWindow. Between construction and Deactivate it
        /// intercepts MDI child activation and destruction; it passes every other message to the
        /// default procedure unchanged.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.Security.SecurityCritical]
        private class MdiClientSubClasser : System.Windows.Forms.NativeWindow
        {
            private const int WM_MDIDESTROY = 0x0221;
            private const int WM_MDIACTIVATE = 0x0222;

            // RDW_INVALIDATE | RDW_INTERNALPAINT | RDW_ERASE | RDW_ALLCHILDREN | RDW_UPDATENOW | RDW_ERASENOW | RDW_FRAME
            private const uint RedrawFlags = 0x0687u;

            private UltraFormManager formManager;
            private bool     active;
            private System.Windows.Forms.MdiClient mdiClient;
            /// <summary>
            /// Set only while default processing of WM_MDIDESTROY runs inside WndProc, and restored
            /// to its prior value afterwards even if that processing throws.
            /// </summary>
            private bool isInMdiDestroy;

            /// <summary>
            /// Attaches to the client's handle immediately; reading mdiClient.Handle creates the
            /// handle if it does not exist yet.
            /// </summary>
            internal MdiClientSubClasser(UltraFormManager formManager, System.Windows.Forms.MdiClient mdiClient )
            {
                this.formManager = formManager;
                this.mdiClient = mdiClient;
                this.AssignHandle( mdiClient.Handle );
                this.active = true;
            }

            /// <summary>
            /// Stops interception but leaves the subclasser attached, so messages still reach the
            /// default procedure through the final base call in WndProc.
            /// </summary>
            internal void Deactivate()
            {
                this.active = false;

                this.UnhookControlEvents();
            }
            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode =true) ]
            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                // When inactive, the switch is skipped and every message falls through to
                // base.WndProc at the end.
                if (this.active)
                {
                    int nMessage = m.Msg;

                    switch ( nMessage )
                    {
                        case WM_MDIDESTROY:
                        case WM_MDIACTIVATE:
                
                            // Special handling runs only for rounded forms, and never while
                            // ProcessingSysCommand is set. A nested activate or destroy message
                            // arriving during the work below therefore takes the plain path.
                            if ( !this.formManager.ProcessingSysCommand && this.formManager.IsFormRounded && this.formManager.form != null )
                            {
                                try
                                {
                                    // The MDI client's parent is the MDI parent form, captured now
                                    // so it can be redrawn after default processing.
                                    IntPtr formHandle = NativeWindowMethods.GetParentApi( m.HWnd );

                                    // Activating the child that is already active needs no special processing.
                                    //
                                    if ( m.Msg == WM_MDIACTIVATE &&
                                        null != this.formManager.ActiveMdiChildForm &&
                                        this.formManager.ActiveMdiChildForm.Handle == m.WParam )
                                        break;

                                    // Only the destruction of the active child needs special processing.
                                    // 
                                    if ( WM_MDIDESTROY == m.Msg &&
                                        null != this.formManager.ActiveMdiChildForm && 
                                        (IntPtr)this.formManager.ActiveMdiChildForm.Handle != m.WParam )
                                    {
                                        // Breaking out skips the menu and redraw work. The finally
                                        // still runs, and the message then gets normal processing
                                        // through base.WndProc after the switch.
                                        break;
                                    }

                                    // Set before RestoreMenus and default processing, so
                                    // re-entrant MDI messages triggered by them are not handled
                                    // specially a second time.
                                    this.formManager.ProcessingSysCommand = true;
                                    this.formManager.RestoreMenus();
                                    // Saving and restoring the old value, rather than resetting it
                                    // to false, keeps the flag correct if one destroy message is
                                    // processed inside another.
                                    bool oldIsInMdiDestoryValue = this.isInMdiDestroy;

                                    if ( nMessage == WM_MDIDESTROY )
                                        this.isInMdiDestroy = true;

                                    try
                                    {                                
                                        // The message is handled here exactly once; the return
                                        // below keeps it from reaching base.WndProc again.
                                        base.WndProc( ref m );
                                    }
                                    finally
                                    {
                                        this.isInMdiDestroy = oldIsInMdiDestoryValue;
                                    }

                                    this.formManager.ProcessingSysCommand = false;

                                    // We cannot gurantee that the menu will get put back.
                                    // We need to do this so the bottom border under the menu renders.
                                    NativeWindowMethods.SendMessageApi( formHandle, NativeWindowMethods.WM_SETREDRAW, NativeWindowMethods.TRUE, IntPtr.Zero );
                                    // Redraw is re-enabled on the parent first, so this
                                    // RedrawWindow call actually repaints it, including the border
                                    // beneath the menu.
                                    NativeWindowMethods.RedrawWindowApi( formHandle, IntPtr.Zero, IntPtr.Zero, RedrawFlags );
                                    return;
                                }
                                catch
                                {
                                    // do nothing. We need to catch any exceptions because of post handle destroy
                                }
                                finally
                                {
                                    // Runs on every exit from the try, including the early breaks
                                    // and a swallowed exception, so the flag is never left set.
                                    this.formManager.ProcessingSysCommand = false;
                                }
                            }
                            break;
                    }
                }

                base.WndProc(ref m);
            }

            /// <summary>
            /// NativeWindow calls this when its handle is assigned or released. If the client still
            /// exists but has no handle, the subclasser subscribes to HandleCreated so it can
            /// attach to the next handle.
            /// </summary>
            protected override void OnHandleChange()
            {
                if ( this.active && this.mdiClient != null && ! this.mdiClient.IsDisposed && 
                    ! this.mdiClient.IsHandleCreated )
                {
                    this.mdiClient.HandleCreated += new EventHandler( OnControlHandleCreated );
                    // MdiClient doesn't get disposed automatically when the form gets disposed, so
                    // remove our event handlers from the mdi client when it gets disposed.
                    //
                    this.mdiClient.Disposed += new EventHandler( this.OnControlDisposed ); 
                }

                base.OnHandleChange();
            }

            /// <summary>
            /// Removing a handler that was never added has no effect, so this can run from every
            /// teardown path without tracking which handlers are attached.
            /// </summary>
            private void UnhookControlEvents( )
            {
                this.mdiClient.HandleCreated  -= new EventHandler( OnControlHandleCreated );
                this.mdiClient.Disposed -= new EventHandler( this.OnControlDisposed );
                this.mdiClient.Disposed -= new EventHandler( this.OnMdiClientDisposed );
                this.mdiClient.ControlRemoved -= new ControlEventHandler( this.OnMdiClientControlRemoved );
            }

            private void OnControlDisposed( object sender, EventArgs e )
            {
                this.UnhookControlEvents( );
            }

            /// <summary>
            /// Handlers come off first. AssignHandle then calls OnHandleChange, which does not
            /// resubscribe because the client now has a handle.
            /// </summary>
            private void OnControlHandleCreated( object sender, EventArgs e )
            {
                this.UnhookControlEvents( );

                this.AssignHandle( this.mdiClient.Handle );
            }

            /// <summary>
            /// Each call adds another Disposed and ControlRemoved pair; they are removed in
            /// UnhookControlEvents.
            /// </summary>
            internal void OnMaximizedMdiChildrenCollectionCreated( )
            {
                this.mdiClient.Disposed += new EventHandler( this.OnMdiClientDisposed ); 
                this.mdiClient.ControlRemoved += new ControlEventHandler( this.OnMdiClientControlRemoved ); 
            }

            private void OnMdiClientControlRemoved( object sender, ControlEventArgs e )
            {
                // The as cast yields null when the removed control is not a Form, and that null is
                // passed on to RemoveMaximizedMdiChildForm.
                this.formManager.RemoveMaximizedMdiChildForm( e.Control as Form );
            }

            private void OnMdiClientDisposed( object sender, EventArgs e )
            {
                // Detaches every handler, including the recreation ones, and then empties the
                // manager's list of maximized children.
                this.UnhookControlEvents( );
                
                this.formManager.ClearMaximizedMdiChildren( );
            }
        }

        #endregion // MdiClientSubClasser

        #region MdiParentSubClasser

        /// <summary>
        /// Subclasses the MDI parent form. While the manager sets PreventMdiParentPaintProcessing,
        /// the form's non-client paint, erase and paint messages are swallowed and recorded through
        /// UpdateMdiParentInvalidationFlags.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.Security.SecurityCritical]
        private class MdiParentSubClasser : System.Windows.Forms.NativeWindow
        {
            internal MdiParentSubClasser(UltraFormManager formManager, Form form )
            {
                // Reading Handle creates it if needed, so the form has a handle before
                // AssignHandle runs.
                IntPtr handle = form.Handle;

                this.form = form;
                this.formManager = formManager;
                this.AssignHandle( handle );
                this.active = true;
            }

            internal void Deactivate()
            {
                this.active = false;

                this.UnhookControlEvents();

                // Clearing form after unhooking means a later OnHandleChange cannot resubscribe,
                // because that method requires a non-null form.
                this.form = null;
            }
            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode =true) ]
            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                if ( this.active )
                {
                    switch ( m.Msg )
                    {
                        case  NativeWindowMethods.WM_NCPAINT:
                        case  NativeWindowMethods.WM_ERASEBKGND:
                        case  NativeWindowMethods.WM_PAINT:
                            if ( this.formManager.PreventMdiParentPaintProcessing )
                            {
                                if ( NativeWindowMethods.WM_NCPAINT == m.Msg )
                                {
                                    this.formManager.UpdateMdiParentInvalidationFlags( WmPaintEvents.WM_NCPAINT );

                                    // With desktop composition enabled, non-client painting still
                                    // gets default processing; without it, the frame is left
                                    // unpainted and only the flag is recorded.
                                    if ( NativeWindowMethods.IsDWMCompositionEnabled )
                                        base.WndProc( ref m );
                                }
                                else if ( NativeWindowMethods.WM_ERASEBKGND == m.Msg )
                                    this.formManager.UpdateMdiParentInvalidationFlags( WmPaintEvents.WM_ERASEBKGND );
                                else if ( NativeWindowMethods.WM_PAINT == m.Msg && m.WParam == IntPtr.Zero )
                                {
                                    // Validate the update region without painting anything.
                                    //
                                    NativeWindowMethods.PAINTSTRUCT paintStruct = new NativeWindowMethods.PAINTSTRUCT( );
                                    // BeginPaint and EndPaint validate the update region, which
                                    // stops Windows from resending WM_PAINT for it. This is done
                                    // only when WParam is zero; a WM_PAINT that carries a device
                                    // context just returns without painting.
                                    NativeWindowMethods.BeginPaint( m.HWnd, out paintStruct );
                                    NativeWindowMethods.EndPaint( m.HWnd, ref paintStruct );
                                }

                                // Zero is returned for all three messages, overwriting any result
                                // that base.WndProc set for WM_NCPAINT.
                                m.Result = IntPtr.Zero;
                                return;
                            }
                            break;
                    }
                }

                base.WndProc(ref m);
            }

            protected override void OnHandleChange()
            {
                // A live form without a handle is waiting for recreation; subscribing lets
                // OnControlHandleCreated attach to the new handle.
                if ( this.active && form != null && ! form.IsDisposed && ! form.IsHandleCreated )
                {
                    form.HandleCreated += new EventHandler( OnControlHandleCreated );
                    form.Disposed += new EventHandler( this.OnControlDisposed ); 
                }

                base.OnHandleChange();
            }

            private void UnhookControlEvents( )
            {
                form.HandleCreated -= new EventHandler( OnControlHandleCreated );
                form.Disposed -= new EventHandler( this.OnControlDisposed ); 
            }

            private void OnControlDisposed( object sender, EventArgs e )
            {
                this.UnhookControlEvents( );

            }

            private void OnControlHandleCreated( object sender, EventArgs e )
            {
                this.UnhookControlEvents( );

                // AssignHandle calls OnHandleChange, which skips resubscribing now that the form
                // has a handle.
                this.AssignHandle( this.form.Handle );
            }
            #region Private vars
            private UltraFormManager formManager;
            private bool     active;        
            private System.Windows.Forms.Form form;

            #endregion // Private vars
        }
        #endregion // MdiParentSubClasser

        #region FormSubClasser

        [System.Security.SuppressUnmanagedCodeSecurity()]
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.Security.SecurityCritical]
        private partial class FormSubClasser : System.Windows.Forms.NativeWindow
        {
            /// <summary>
            /// Takes the handle separately from the form and attaches to it at once. A form that is
            /// minimized at this point is flagged as needing layout once it is restored.
            /// </summary>
            internal FormSubClasser(UltraFormManager formManager, Form form, IntPtr handle )
            {
                this.formManager = formManager;

                this.form = form;
                this.AssignHandle( handle );
                this.active = true;
                this.needsLayoutWhenRestored = form.WindowState == FormWindowState.Minimized;

                System.ComponentModel.Design.IComponentChangeService changeService = this.ComponentChangeService;
                // The change service may be absent, in which case no component-changing
                // notifications are received.
                if ( null != changeService )
                    changeService.ComponentChanging += new System.ComponentModel.Design.ComponentChangingEventHandler( this.OnComponentChanging );
            }

            internal void Activate()
            {
                this.active = true;

                // A pending reattach happens only once the form has a handle; otherwise
                // assignHandleNeeded stays set for a later call.
                if ( this.assignHandleNeeded && this.form.IsHandleCreated )
                {                    
                    this.assignHandleNeeded = false;
                    this.AssignHandle( this.form.Handle );
                }

                // The frame is refreshed on every activation, so the non-client area is
                // recalculated while the subclasser is active.
                this.UpdateWindowFrame();                
            }

            internal void Deactivate(bool delayUntilDestroyed)
            {
                // When the form that we are managing gets disposed, it shows a hidden image of the form.
                // 
                if ( delayUntilDestroyed )
                {
                    // In the delayed case active stays true and the frame is not refreshed; only
                    // the flag records that deactivation was requested.
                    this.delayDeactiveUntilDestroyed = true;
                    return;
                }

                this.active = false;

                this.UpdateWindowFrame();

                this.delayDeactiveUntilDestroyed = false;
            }

            private void UpdateWindowFrame()
            {
                // The frame refresh is skipped when there is no live form handle, or when the form
                // or the manager is being torn down.
                if ( this.form == null || this.form.Disposing || formManager.isDisposing ||
                    !this.form.IsHandleCreated )
                    return;

                // Also skipped while inWMCreate is set; that field is internal, so code outside
                // this class can set it.
                if (this.inWMCreate)
                    return;

				// FRAMECHANGED combined with the no-move, no-size, no-zorder and no-activate flags
				// makes Windows send WM_NCCALCSIZE and redraw the frame, without moving, resizing,
				// reordering or activating the window.
				NativeWindowMethods.SetWindowPosApi(this.Handle, IntPtr.Zero, 0, 0, 0, 0,
					SWP.NOSIZE | SWP.NOMOVE | SWP.NOZORDER | SWP.NOREPOSITION | SWP.FRAMECHANGED | SWP.NOACTIVATE
                );
            }
            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode =true) ]
            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                // All message handling for the managed form goes through WndProcImpl.
                this.WndProcImpl(ref m);
            }
            #region Private vars
            private UltraFormManager formManager;
            private Form form;
            private bool     active;

            /// <summary>
            /// Read by Activate, which clears it after reattaching to the form's current handle.
            /// </summary>
            private bool assignHandleNeeded = false;
            /// <summary>
            /// Starts true only when the form was minimized at construction.
            /// </summary>
            private bool needsLayoutWhenRestored = false;

            private bool  correctFormSizeInNCCalcSize = true;
            private bool  correctFormSizeInWindowPosChanging = false;
            private int  performAutoScaleBaseSizeCheckCount = 0;
            private int  correctFormSizeInWindowPosChangingCount = 0;
            private FormWindowState  lastWindowStateInWM_WINDOWPOSCHANGING = FormWindowState.Normal;
            private bool nextSizeChangeIndicatesFormRestoringWindowBounds;
            private int windowHeightCorrectionAfterRestore = 0;
            private bool isCaptionBitStrippedFromStyle = false;
            private bool areStyleBitsBeingRemoved = false;
            private bool areStyleBitsBeingReAdded = false;

            internal bool inWMCreate;

            private bool restoringFromMinimizedState = false;

            // Indicates if we are processing WM_WINDOWPOSCHANGED.
            //
            private bool processingWM_WINDOWPOSCHANGED = false;

            // When the form that we are managing gets disposed, it shows a hidden image of the form.
            // 
            private bool delayDeactiveUntilDestroyed = false;
            #endregion // Private vars
        }

        #endregion // FormSubClasser


        #region HookCallback

        /// <summary>
        /// Static, so hook installs and removals are serialized across every manager instance and
        /// every thread.
        /// </summary>
        private static readonly object HookSyncObject = new object();

        /// <summary>
        /// Wraps RemoveHookUnsafe and swallows any exception, so the hook callback and the
        /// thread-exit handler can call it without throwing.
        /// </summary>
        private void RemoveHook()
        {
            try
            {
                this.RemoveHookUnsafe();
            }
            catch ( Exception )
            {
                // Ignore any exceptions.
            }
        }

        private void InstallHookUnsafe()
        {
            // Use a lock to serialize installing and uninstalling of the hook.
            // 
            System.Threading.Monitor.Enter( HookSyncObject );

            try
            {
                // Removing an existing hook first keeps each manager at one hook. Monitor is
                // reentrant for the same thread, so the nested Enter in RemoveHookUnsafe does not
                // block.
                if ( this.hookHandle != IntPtr.Zero )
                    this.RemoveHookUnsafe();

                // The delegate is created once and kept in a field, so it stays reachable while
                // native code holds a pointer to it.
                if ( this.hookCallBack == null )
                    this.hookCallBack = new NativeWindowMethods.HookProc( this.HookProc );

                // When a live hook existed, the removal above already unsubscribed this handler,
                // so reinstalling does not stack handlers.
                Application.ThreadExit += new EventHandler( this.OnApplicationThreadExit );

                // With no module handle and the current thread id, the WH_CALLWNDPROC hook sees
                // only messages sent to this thread's windows, before their window procedures run.
                this.hookHandle = NativeWindowMethods.SetWindowsHookExApi( WM.WH_CALLWNDPROC,
                    this.hookCallBack, IntPtr.Zero, NativeWindowMethods.GetCurrentThreadIdApi() );
            }
            finally
            {
                System.Threading.Monitor.Exit( HookSyncObject );
            }
        }

        private void RemoveHookUnsafe()
        {
            System.Threading.Monitor.Enter( HookSyncObject );

            try
            {
                // Returning here still releases the lock through the finally.
                if ( this.hookHandle == IntPtr.Zero )
                    return;

                Application.ThreadExit -= new EventHandler( this.OnApplicationThreadExit );

                NativeWindowMethods.UnhookWindowsHookExApi( this.hookHandle );
                this.hookHandle = IntPtr.Zero;
            }
            finally
            {
                System.Threading.Monitor.Exit( HookSyncObject );
            }
        }

        private IntPtr HookProc( int ncode, IntPtr wParam, IntPtr lParam )
        {
            // For WH_CALLWNDPROC, lParam points to the sent message's parameters; they are copied
            // here into a CWPSTRUCT.
            NativeWindowMethods.CWPSTRUCT cwp = (NativeWindowMethods.CWPSTRUCT)Marshal.PtrToStructure(
                lParam, typeof( NativeWindowMethods.CWPSTRUCT) );
            
            // Only WM_NCCALCSIZE with wParam zero, the variant that supplies a single rectangle,
            // is examined; every other message goes straight to the next hook.
            if ( cwp.message == NativeWindowMethods.WM_NCCALCSIZE && IntPtr.Zero == cwp.wParam )
            {
                // Handles that belong to no Form, or to a form other than this manager's, are
                // passed on unchanged.
                Form formIterator = FormManagerUtilities.ControlFromHandle( cwp.hwnd ) as Form;

                if ( null != formIterator )
                {
                    if ( formIterator == this.form )
                    {
						// Item 1 is only processed when not in standard mode; item 2 is always processed.
						// 
						if (this.FormStyleSettings.FormDisplayStyleResolved != Win.UltraWinToolbars.FormDisplayStyle.Standard)
						{
							// 1) Recheck whether the form subclasser is needed and resynchronize
							//    the form border style once the current message has been processed.
							// 
							this.CheckIfFormSubclasserNeeded();

							// BeginInvoke posts the call to the form's thread, so
							// SynchronizeFormBorderStyle runs with false after the current message
							// has been handled, not inside the hook.
							this.form.BeginInvoke(new SynchronizeFormDisplayStyleDelegate(this.SynchronizeFormBorderStyle), new object[] { false });
						}

						// 2) Call the next hook in the chain and remove the hook when 
						//    we've reached our form.
						// 
						IntPtr ret = NativeWindowMethods.CallNextHookExApi(this.hookHandle, ncode, wParam, lParam);
						// The next hook is called before removal so the chain still receives this
						// message; after removal the hook does not fire again until it is
						// reinstalled.
						this.RemoveHook();
						return ret;
                    }
                }
            }

            return NativeWindowMethods.CallNextHookExApi(this.hookHandle, ncode, wParam, lParam);
        }

        private void OnApplicationThreadExit( object sender, EventArgs e )
        {
            // Removes the hook when the thread exits, so the hook does not outlive the thread that
            // installed it.
            this.RemoveHook();
        }

        #endregion // HookCallback

        /// <summary>
        /// Explicit interface implementation that forwards the notification unchanged to
        /// OnUserPreferenceChanged.
        /// </summary>
        void IHandleUserPreferenceChanged.OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
        {
            this.OnUserPreferenceChanged(sender, e);
        }
    }
}
