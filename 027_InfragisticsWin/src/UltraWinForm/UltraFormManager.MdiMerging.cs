using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Win32;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;

namespace Infragistics.Win.UltraWinForm
{
    #region UltraFormManager

    /// <summary>
    /// A component that provides extended behaviors on winforms forms like changing their appearance by drawing custom borders.
    /// </summary>
    public partial class UltraFormManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, IToolbarsManager, IHandleUserPreferenceChanged
    {
        #region Internal Methods 

        #region InvalidateOverlayControl

        /// <summary>
        /// Only does work in design mode, where the form's glyphs have to be refreshed after its
        /// border style changes.
        /// </summary>
        private void InvalidateOverlayControl()
        {
            if (!this.IsDesignMode)
                return;

            try
            {
                // To get the selection services working after the form is switched into a 
                // borderless form, we have to force the invalidaltion of the glyphs on the
                // form in design mode.
                //
                Type selectionUIServiceType = Type.GetType("System.Windows.Forms.Design.ISelectionUIService, System.Design");
                if (selectionUIServiceType == null)
                    return;

                // our designer host may be undefined here so let's try using our service provider
                Object selectionUIService = this.GetService(selectionUIServiceType);
                if (selectionUIService != null)
                {
                    try
                    {
                        MethodInfo methodInfo = selectionUIServiceType.GetMethod("SyncSelection");
                        if (methodInfo != null)
                            methodInfo.Invoke(selectionUIService, new Object[] { });
                    }
                    catch
                    {
                        // do nothing here
                    }
                }
            }
            finally
            {
                // The reselect runs in finally, so it happens even when the selection UI service
                // is not found or SyncSelection fails.
                ISelectionService selSvc = this.GetService(typeof(ISelectionService)) as ISelectionService;
                if (selSvc != null && selSvc.GetComponentSelected(this.Form))
                {
                    // Essentially reselect the form so the selection ui service updates.
                    // 
                    Object[] objs = new Object[] { this.Form };
                    bool isPrimarySelection = selSvc.PrimarySelection == this.Form;

                    // Removing and then re-adding the form makes the selection service raise its
                    // change events again, so the glyphs get redrawn for the new border.
                    selSvc.SetSelectedComponents(objs, SelectionTypes.Remove);
                    selSvc.SetSelectedComponents(objs, SelectionTypes.Add);

                    // The Add call alone does not restore primary status, so a Click selection is
                    // issued again only when the form was primary before.
                    if (isPrimarySelection)
                        selSvc.SetSelectedComponents(objs, SelectionTypes.Click);
                }
            }
        }
        #endregion InvalidateOverlayControl

        /// <summary>
        /// Returns false for a null, foreign or disposed dock area. A valid dock area that is not
        /// yet a child of parent is reparented onto it as a side effect.
        /// </summary>
        private bool IsDockAreaValid(UltraFormDockArea dockArea, Control parent)
        {
            if (dockArea == null)
                return false;

            // Don't allow having a dock area from another FormManager. 
            if (dockArea.FormManager != this)
                return false;

            if (dockArea.IsDisposed)
                return false;

            if (false == parent.Controls.Contains(dockArea))
                dockArea.Parent = parent;

            return true;
        }


        #region IsFullScreen

        /// <summary>
        /// A rectangle counts as full screen when its overlap with its screen is as tall as that
        /// screen. Only the height is compared, so a window 600 wide and 1080 tall on a 1920 by
        /// 1080 screen counts.
        /// </summary>
        private static bool IsFullScreen(Rectangle clientRect)
        {
            Screen screenForClientRect = Utilities.ScreenFromRectangle(clientRect);
            Rectangle intersect = Rectangle.Intersect(screenForClientRect.Bounds, clientRect);
            return (intersect.Height == screenForClientRect.Bounds.Height);
        }
        #endregion // IsFullScreen

        #region MergeMdiChild

        /// <summary>
        /// Saves and restores both the update state and the merging flag, so nested calls neither
        /// end an outer update early nor clear the flag an outer call still needs.
        /// </summary>
        private void MergeMdiChild(UltraFormManager childFormManager)
        {
            bool isUpdating = this.IsUpdating;

            if (isUpdating == false)
                this.BeginUpdate();

            bool isMergingMdiChildBefore = this.isMergingMdiChild;
            this.isMergingMdiChild = true;

            try
            {
                // Make sure we don't needlessly call this otherwise we'll end up creating
                // form style settings when they are not necessary.
                // 
                if (this.HasFormStyleSettings || childFormManager.HasFormStyleSettings)
                    this.FormStyleSettings.MergeMdiChild();
            }
            finally
            {
                this.isMergingMdiChild = isMergingMdiChildBefore;

                if (isUpdating == false)
                    this.EndUpdate();
            }
        }
        #endregion // MergeMdiChild

        private void NotifyDesignEnvironmentOfComponentChanging(object changingValue)
        {
            IComponentChangeService changeService = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;

            if (changeService != null)
                changeService.OnComponentChanging(changingValue, null);
        }

        private void NotifyDesignEnvironmentOfComponentChanged(object changedValue)
        {
            IComponentChangeService changeService = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;

            if (changeService != null)
                changeService.OnComponentChanged(changedValue, null, null, null);
        }

        private void OnActiveMdiChildResize(object sender, System.EventArgs e)
        {
            // A MdiChild form is resized. Figure out the window state of the child.
            // 
            this.CheckMdiChildWindowState();
        }

        private void OnActiveMdiChildClosed(object sender, System.EventArgs e)
        {
            if (null != this.formStyleSettings && this.cachedMdiChildWindowState == FormWindowState.Maximized)
                this.formStyleSettings.OnMdiChildMaximizedStateChanged();
        }

        private void OnActiveMdiChildDisposed(object sender, System.EventArgs e)
        {
            this.InternalSetActiveMdiChildManager(null, true);
        }

        private void OnActiveMdiChildTextChanged(object sender, System.EventArgs e)
        {
            if (null != this.formStyleSettings && this.cachedMdiChildWindowState == FormWindowState.Maximized)
                this.formStyleSettings.OnFormCaptionChanged();
        }

        private void OnComponentAdded(object sender, ComponentEventArgs e)
        {
            // If an IStatusBar component has just been added, the preferred view style of the
            // sibling components may need to change. The component has not been initialized yet,
            // so the refresh is posted to the form.
            if (e.Component is IStatusBar &&
                this.form != null &&
                this.form.IsHandleCreated)
            {
                this.form.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.RefreshPreferredViewStyleOnSiblingComponents));
            }
        }

        private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            if (e.Component == this.Form)
            {
                if (this.Form != null)
                {
                    if (e.Member == null || e.Member.Name == "Text")
                    {
                        if (null != this.formStyleSettings)
                            this.formStyleSettings.OnFormCaptionChanged();
                    }
                }
            }
        }

        private void OnComponentChanging(object sender, ComponentChangingEventArgs e)
        {
            // Only property changes are of interest here. Changes made through properties
            // whose component type is related to the UltraFormManager type are ignored.
            // 
            PropertyDescriptor memberPropertyDescriptor = e.Member as PropertyDescriptor;

            // Raises the change notification only for properties this manager owns, and skips
            // members declared on types related to UltraFormManager.
            if (e.Component == this &&
                null != memberPropertyDescriptor &&            
                !typeof(UltraFormManager).IsAssignableFrom(memberPropertyDescriptor.ComponentType) &&
                !memberPropertyDescriptor.ComponentType.IsAssignableFrom(typeof(UltraFormManager)))
            {
                // Raise the designer event
                //
                this.NotifyDesignEnvironmentOfChange();	
            }
        }

        private void OnComponentRemoving(object sender, ComponentEventArgs e)
        {
            if (e.Component != this)
                return;

            // Events are unhooked first so that tearing down the dock areas and the form border
            // does not call back into this manager.
            this.UnhookDesignerEvents();
            this.UnhookFormEvents();

            // Use reflection to get the Enabled member of the undo engine. While an undo is
            // in progress the dock areas are only unhooked instead of destroyed.
            // 
            bool isUndoing = false;
            // The undo engine is reached through reflection, and any failure counts as not
            // undoing, which means the dock areas get destroyed.
            try
            {
                // Use the second argument to specify not to throw. Because the type won't be found at all
                // when the assembly is not loaded.
                // 
                Type undoEngineType = Type.GetType( "System.ComponentModel.Design.UndoEngine, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false );
                if ( null != undoEngineType )
                {
                    object undoEngine = this.GetService( undoEngineType );
                    if ( null != undoEngine )
                    {
                        System.Reflection.PropertyInfo enabledProperty = undoEngineType.GetProperty( "Enabled" );
                        // The undo engine turns Enabled off while it replays an undo or redo. Only
                        // then are the dock areas unhooked instead of destroyed, so the undo can
                        // bring them back.
                        if ( null != enabledProperty && ! (bool)enabledProperty.GetValue( undoEngine, null ) )
                            isUndoing = true;
                    }
                }
            }
            catch ( Exception ) { }

            if ( isUndoing )
            {
                this.UnhookDockAreas();
            }
            else
            {
                this.DestroyDockingAreas();
            }

            this.UnregisterForm();

            // Rounded forms have their border style put back while the handle is still usable. The
            // flag is restored in finally, so a failure does not leave the standard style forced.
            if (this.IsFormRounded && null != this.Form && this.Form.IsHandleCreated && !this.Form.Disposing && null != this.Form)
            {
                // Temporarily force the standard display style so the form gets its
                // standard border back.
                bool forceStandardDisplayStylePrevious = this.forceStandardDisplayStyle;
                this.forceStandardDisplayStyle = true;
                try
                {
                    this.SynchronizeFormBorderStyle(false);
                }
                finally
                {
                    this.forceStandardDisplayStyle = forceStandardDisplayStylePrevious;
                }
            }

            // The form reference is cleared last, because the steps above still need it.
            form = null;
        }

        private void OnComponentRename(object sender, ComponentRenameEventArgs e)
        {
            if (e.Component != this.form)
                return;

            if (null == this.dockAreas)
                return;

            // We need to adjust the names of the dock areas to match the
            // new form name
            for (int i = 0; i < 4; i++)
            {
                string dockAreaName = string.Format("_{0}{1}{2}", this.form.Name, UltraFormManager.DOCK_AREA_NAME_SUFFIX, this.dockAreas[i].Dock.ToString());
                Debug.Assert(null != this.dockAreas[i].Site);
                this.dockAreas[i].Site.Name = dockAreaName;
            }
        }

        private void OnFormActivated(object sender, System.EventArgs e)
        {
            // Invalidate the non client area right away so the form caption is updated immediately.
            // 
            this.InvalidateNonClientAreas();
        }

        private void OnFormSizeChanged(object sender, EventArgs e)
        {
            Form form = sender as Form;
            // Style settings are told only about a real change of window state. Size changes that
            // keep the same state are ignored.
            if (form != null && this.cachedFormWindowState != form.WindowState)
            {
                this.cachedFormWindowState = form.WindowState;

                if ( null != this.formStyleSettings )
                    this.formStyleSettings.OnFormWindowStateChanged();
            }
        }

        private void OnFormClosed(object sender, System.EventArgs e)
        {
            // Closing an unmanaged active MDI child only clears that reference. Any other closing
            // child makes the MDI parent manager restore its merged menus.
            if (sender == this.nonManagedActiveMdiChildForm)
                this.SetNonManagedActiveMdiChildForm(null);
            else
            {
                // If we own an mdi parent and a mdi child is closing then we
                // need to restore the menus
                //
                if (null != this.MdiParentManagerInternal)
                    this.MdiParentManagerInternal.RestoreMenus();

            }
        }

        private void OnFormDeactivate(object sender, EventArgs e)
        {
            this.InvalidateNonClientAreas();
        }

        private void OnFormHandleCreated(object sender, EventArgs e)
        {
            // Prevent the rounded form region from being set while the border style
            // is synchronized.
            bool preventSettingRoundedFormRegionPrevious = this.preventSettingRoundedFormRegion;
            this.preventSettingRoundedFormRegion = true;
            try
            {
                this.SynchronizeFormBorderStyle(true);
            }
            finally
            {
                this.preventSettingRoundedFormRegion = preventSettingRoundedFormRegionPrevious;
            }

            // Invalidate style settings resolved cache so it's fresh.
            //
            this.FormStyleSettings.ResetCachedResolvedStyle();

            // Refresh the preferred view style of the sibling components, which also takes
            // IStatusBar components into account.
            // 
            this.RefreshPreferredViewStyleOnSiblingComponents();

            this.SynchronizeToolbarFormBorderStyle();
        }

        private void OnFormHandleCreatedAfterParentChange(object sender, EventArgs e)
        {
            // This is a one-shot handler. It unhooks itself, so the border is synchronized only
            // once after a parent change.
            Form form = sender as Form;
            if (null != form)
                form.HandleCreated -= new EventHandler(this.OnFormHandleCreatedAfterParentChange);

            this.SynchronizeFormBorderStyle(false);
        }

        private void OnFormLayout(object sender, LayoutEventArgs e)
        {
            // if we support MDI then we need to handle winform quirks
            //
            if (sender == this.nonManagedActiveMdiChildForm)
            {
                this.CheckMdiChildWindowState();
            }
            else
            {
                if (null != this.mdiParentManager)
                {
                    // The parent rechecks the child window state only when no new child is
                    // initializing and this manager is the active child. A child that is still
                    // initializing makes it restore menus.
                    if (null == this.mdiParentManager.NewMdiChildInitializing &&
                        this.mdiParentManager.ActiveMdiChildManager == this)
                        this.mdiParentManager.CheckMdiChildWindowState();
                    else if (this.mdiParentManager.NewMdiChildInitializing == this)
                        this.mdiParentManager.RestoreMenus();
                }
            }
        }


        private void OnFormLoad(object sender, System.EventArgs e)
        {
            // When the form is loaded, the dock areas are laid out which causes a lot of
            // painting. Graphics caching batches the drawing until the end of this method.
            try
            {
                DrawUtility.BeginGraphicsCaching();

                // We need to check if the form is loaded with a UserControl
                //
                Form form = sender as Form;
                if (sender is Form)
                {
                    this.UnhookEndInitForm();

                    // Invalidate style settings resolved cache so it's fresh.
                    //
                    this.FormStyleSettings.ResetCachedResolvedStyle();

                    // Refresh the preferred view style of the sibling components, which also takes
                    // IStatusBar components into account.
                    // 
                    this.RefreshPreferredViewStyleOnSiblingComponents();

                    // call this after the toolbars form has been realized
                    //
                    this.SynchronizeFormBorderStyle(true);
                }
                else if (sender is UserControl)
                {
                    this.UnhookEndInitUserControl();
                }

                // When the sender is not a Form, for example a UserControl, the managed form is
                // used. The MDI client subclasser is checked only for an actual Form sender.
                if (null == form)
                    form = this.Form;
                else
                {
                    this.CheckIfMdiClientSubclasserNeeded(form);
                }

                this.HookFormEvents();

                this.DirtyAllElements();

                for (int i = 0; i < 4; i++)
                {
                    UltraFormDockArea dockArea = this.dockAreas[i];

                    if (dockArea != null)
                        dockArea.CachePaint();
                }

                this.RefreshGlass();
            }
            finally
            {
                DrawUtility.EndGraphicsCaching();

                this.formLoadProcessingDone = true;
            }
        }




        private void OnFormMdiChildActivated(object sender, System.EventArgs e)
        {
            if (this.form == null)
                return;

            // Suspend the layout of the form while the active mdi child is processed.
            // 
            Control parent = this.form;
            // Layout is suspended while the flag is set. ResumeLayout is outside finally, so an
            // exception here would leave the layout suspended.
            parent.SuspendLayout();
            this.isInMdiChildActivate = true;

            try
            {
                this.CorrectMaximizedMdiChildSize(this.form);
                this.InternalSetActiveMdiChildManager(null, true, true);
                // Setting the cached state to Normal forces CheckMdiChildWindowState to notice a
                // change and reapply the maximized handling for the newly active child.
                if (this.cachedMdiChildWindowState == FormWindowState.Maximized)
                {
                    this.cachedMdiChildWindowState = FormWindowState.Normal;
                    this.CheckMdiChildWindowState();
                }
            }
            finally
            {
                this.isInMdiChildActivate = false;

                // Process the pending invalidation here because the form is now done going
                // through its activation logic.
                // 
                this.ProcessPendingInvalidation();
            }

            parent.ResumeLayout(true);
        }

        private void OnFormPaddingChanged(object sender, EventArgs e)
        {
            // Custom display styles draw their own border, so any padding set on the form is
            // cleared again. The Standard and Default styles keep the padding.
            if (this.CurrentFormDisplayStyle == FormDisplayStyle.Standard || this.CurrentFormDisplayStyle == FormDisplayStyle.Default)
                return;

            if (this.Form == null)
                return;

            this.Form.Padding = Padding.Empty;
        }

        private void OnFormParentChanged(object sender, EventArgs e)
        {
            Form form = sender as Form;

            if (null != form)
            {
                try
                {
                    UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);

                    if (Utilities.CanAssert)
                        perm.Assert();

                    // When an MDI parent manager is already known, this returns early inside try.
                    // The border synchronization in finally still runs.
                    if (this.mdiParentManager != null)
                        return;

                    // if the child's parent is an mdi client then we need
                    // to attempt to get the mdi parent. we only know about forms
                    // with UltraFormManagers
                    Form mdiParentForm = form.MdiParent;
                    this.HookMdiParentEvents(mdiParentForm);

                    if ((form.Parent is MdiClient && form.Parent.IsHandleCreated) && mdiParentForm != null)
                    {
                        UltraFormManager manager2 = FromForm(mdiParentForm);

                        if (manager2 != null)
                            manager2.OnNewMdiChildInitializing(this, form.Parent.Handle);
                    }
                }
                catch
                {
                }
                finally
                {
                    // Skipped while the form is waiting on EndInit, because the load path
                    // synchronizes the border then. Without a handle, the synchronization is
                    // deferred until the handle is created.
                    if (null == this.hookedEndInitForm)
                    {
                        // Set the form border style here, or once the handle of the form
                        // has been created.
                        // 
                        if (form.IsHandleCreated)
                            this.SynchronizeFormBorderStyle(false);
                        else
                            form.HandleCreated += new EventHandler(this.OnFormHandleCreatedAfterParentChange);
                    }
                }
            }
        }

        private void OnFormResize(object sender, EventArgs e)
        {
            this.UpdateFormRegion();

            this.RefreshGlass();
        }

        private void OnFormTextChanged(object sender, EventArgs e)
        {
            if (null != this.formStyleSettings)
                this.formStyleSettings.OnFormCaptionChanged();
        }

        private void OnManagerAddedAfterLoad()
        {
            // Only a manager that has not been bound yet, and that is sited, attaches itself to
            // the first Form found in the container after the designer has finished loading.
            if (this.form != null)
                return;

            if (null == this.Site)
                return;

            System.Windows.Forms.Form f = null;
            System.ComponentModel.Design.IDesignerHost dh = this.DesignerHost;

            if (dh != null && !dh.Loading)
            {
                for (int i = 0; i < dh.Container.Components.Count; i++)
                {
                    f = dh.Container.Components[i] as System.Windows.Forms.Form;
                    if (f != null)
                        break;
                }
                if (f == null)
                    return;

                // Do not allow a FormManager to be added after a ToolbarsManager
                bool formHasToolbarsManager = false;
                // The first form is rejected if it already has a toolbars manager or another form
                // manager. This manager is then destroyed.
                formHasToolbarsManager = GetIToolbarsManagerFromForm(f) != null;

                if (false == formHasToolbarsManager)
                {
                    if (UltraFormManager.FromForm(f) != null)
                        formHasToolbarsManager = true;
                }

                // Show a UltraMessageBox and cleanup
                if (formHasToolbarsManager)
                {
                    // "UltraFormManager cannot be added to a form that is already being managed by another Form/Menu/Toolbars Manager");
                    UltraMessageBoxManager.Show(SR.GetString("UltraFormManager_Cannot_Be_Added"));
                    dh.DestroyComponent(this);
                    return;
                }

                DesignerTransaction dt = dh.CreateTransaction();
                PropertyDescriptor myPropDesc = (PropertyDescriptor)TypeDescriptor.GetProperties(f)["Controls"];
                IComponentChangeService iccs = dh.GetService(typeof(IComponentChangeService)) as IComponentChangeService;

                // The changes to Controls are wrapped in changing and changed notifications inside
                // a transaction, so creating the dock areas can be undone as one step.
                if (null != iccs && null != myPropDesc)
                    iccs.OnComponentChanging(f, myPropDesc);

                try
                {
                    // Check for controls that already have the dock property set to fill.
                    //
                    this.CheckForFillControl(f);

                    if ( this.ShouldCreateDockingAreas )
                        this.CreateDockingAreas( f );

                    this.InitializeForm(f);
                    this.SynchronizeFormBorderStyle(false);
                }
                finally
                {
                    if (null != iccs && null != myPropDesc)
                        iccs.OnComponentChanged(f, myPropDesc, null, null);
                }

                if (dt != null)
                    dt.Commit();
            }
        }

        private void OnMaximizedMdiChildFormDisposed( object sender, EventArgs e )
        {
            this.RemoveMaximizedMdiChildForm( sender as Form );
        }


        private void OnMdiChildFormClosed(object sender, System.EventArgs e)
        {
            if (sender == this.nonManagedActiveMdiChildForm)
                this.SetNonManagedActiveMdiChildForm(null);
        }

        private void OnMdiParentFormActivationChanged(object sender, System.EventArgs e)
        {
            if ( this.currentFormDisplayStyle != FormDisplayStyle.Standard )
                this.InvalidateNonClientAreas( );
            
            // If this manager is an MDI child merged with the MDI parent, let the parent
            // manager deal with it.
            if (this.MdiParentManagerInternal != null)
                return;

            Form form = this.Form;
            if (form == null || form.MdiParent == null)
                return;

            // Dirty the caption area element so the caption gets redrawn with the
            // current activation state.
            //
            if (this.HasFormStyleSettings)
                this.FormStyleSettings.DirtyUltraFormCaptionAreaElement();
        }

        private void OnNewMdiChildInitializing(UltraFormManager childManager, System.IntPtr mdiClientHandle)
        {
            this.newMdiChildInitializing = childManager;

            // Turn off redrawing until the new mdi child is completely loaded.
            // 
            this.SetRedraw(false);

            // Make sure to subclass the MdiClient.
            // 
            if ( null == this.mdiClientSubClasser )
                this.CheckIfMdiClientSubclasserNeeded( this.Form );

            // redraw off/on needs to be delayed until the new mdi form is completely
            // loaded. Start the check to fire off after a bit.
            //
            if (null != this.form && !this.form.IsDisposed && !this.form.Disposing)
            {
                if (!this.form.IsHandleCreated)
                {
                    // Just get the window handle which'll create the handle.
                    //
                    IntPtr dummy = this.form.Handle;
                }

                this.form.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.VerifyRedrawOn));
            }
        }

        private void OnOffice2007ColorSchemeChanged(object sender, EventArgs e)
        {
            Control parent = this.Form;
            // Color scheme events can arrive on another thread, so they are marshalled to the
            // form's thread. A failed Invoke, for example on a disposed form, is ignored.
            if (null != parent && parent.InvokeRequired)
            {
                try
                {
                    parent.Invoke(new EventHandler(this.OnOffice2007ColorSchemeChanged));
                }
                catch
                {
                }

                return;
            }

            if (this.StyleResolved == UltraFormStyle.Office2007 || this.StyleResolved == UltraFormStyle.WindowsVista)
                this.DirtyAllElements();
        }

        private void OnOffice2010ColorSchemeChanged(object sender, EventArgs e)
        {
            Control parent = this.Form;
            if (null != parent && parent.InvokeRequired)
            {
                try
                {
                    parent.Invoke(new EventHandler(this.OnOffice2010ColorSchemeChanged));
                }
                catch
                {
                }

                return;
            }

            if (this.StyleResolved == UltraFormStyle.Office2010)
                this.DirtyAllElements();
        }

        private void OnOffice2013ColorSchemeChanged(object sender, EventArgs e)
        {
            Control parent = this.Form;
            if (null != parent && parent.InvokeRequired)
            {
                try
                {
                    parent.Invoke(new EventHandler(this.OnOffice2013ColorSchemeChanged));
                }
                catch
                {
                }

                return;
            }

            if (this.StyleResolved == UltraFormStyle.Office2013)
                this.DirtyAllElements();
        }

        private void OnThemeChanged(object sender, EventArgs e)
        {
            if (this.Form != null && this.Form.InvokeRequired)
            {
                try
                {
                    this.Form.Invoke(new EventHandler(this.OnThemeChanged));
                }
                catch
                {
                }

                return;
            }

            if (!DesignMode)
            {
                if (this.FormStyleSettings.IsGlassSupportedResolved && FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea(this.CurrentFormDisplayStyle))
                {
                    // ForceRecreateHandle does not work on MDI child forms. So do not call it
                    // on them.
                    // 
                    if (null != this.form && !this.form.IsMdiChild)
                        ForceRecreateHandle(this.form);
                }
            }
        }

        private void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            // Only Window category changes affect the metrics used here.
            if (e.Category != UserPreferenceCategory.Window)
                return;

            Control parent = this.Form;
            if (null != parent)
            {
                // Marshal to GUI thread
                if (parent.InvokeRequired)
                {
                    try
                    {
                        UserPreferenceChangedEventHandler handler = new UserPreferenceChangedEventHandler(this.OnUserPreferenceChanged);
                        parent.Invoke(handler, new object[] { sender, e });
                    }
                    catch
                    {
                        Debug.Assert(false);
                        return;
                    }
                    return;
                }

                // Clearing the font and dirtying the metrics must happen before
                // SynchronizeToolbarFormBorderStyle, which reads the metrics.
                this.menuFont = null;
                if (null != this.formStyleSettings)
                    this.formStyleSettings.Metrics.Dirty(FormStyleSettings.UltraFormMetricsFlags.UserPreferenceChanged);

                // Since we are calling SynchronizeToolbarFormBorderStyle which uses the Metrics,
                // we need to make sure the Metrics is Dirtied here.
                // 
                this.DirtyAllElements();

                this.SynchronizeToolbarFormBorderStyle();
            }
            else
                this.menuFont = System.Windows.Forms.SystemInformation.MenuFont;
        }

        private void ProcessPendingInvalidation()
        {
            if (this.mdiParentInvalidateFlags != WmPaintEvents.None && false == this.PreventMdiParentPaintProcessing)
            {
                WmPaintEvents invalidateFlags = this.mdiParentInvalidateFlags;
                // The flags are cleared before the redraw, so a redraw that fails is not retried.
                this.mdiParentInvalidateFlags = WmPaintEvents.None;

                if (this.mdiClientSubClasser != null && this.Form != null)
                {
                    try
                    {
                        IntPtr handle = this.MdiParentHandle;

                        if (System.IntPtr.Zero != handle)
                        {
                            // The value 1 is the base flag that the frame and erase bits are added
                            // to. Each pending event adds its bit, so WM_NCPAINT adds RDW_FRAME.
                            uint trueFlags = 1;

                            if ((invalidateFlags & WmPaintEvents.WM_NCPAINT) == WmPaintEvents.WM_NCPAINT)
                                trueFlags |= NativeWindowMethods.RDW_FRAME;

                            if ((invalidateFlags & WmPaintEvents.WM_ERASEBKGND) == WmPaintEvents.WM_ERASEBKGND)
                                trueFlags |= NativeWindowMethods.RDW_ERASE;

                            NativeWindowMethods.RedrawWindowApi(handle, System.IntPtr.Zero, System.IntPtr.Zero, trueFlags);
                        }
                    }
                    catch (System.Security.SecurityException)
                    {
                    }

                }
            }
        }

        private void RegisterForm()
        {
            if (this.form != null)
                Infragistics.Win.UltraWinDock.DockingAreaManager.RegisterDockingAreaParent(this.form);
        }
        #region RemoveGlass


        internal void RemoveGlass(IntPtr handle)
        {
            if (!this.haveExtendedGlass || handle == System.IntPtr.Zero || DesignMode)
                return;

            // Zero margins undo the glass extension. Setting the height to -1 makes the next
            // extension apply no matter what height was used before.
            NativeWindowMethods.MARGINS glassMargins = new NativeWindowMethods.MARGINS(0, 0, 0, 0);
            NativeWindowMethods.DwmExtendFrameIntoClientAreaApi(handle, ref glassMargins);

            this.haveExtendedGlass = false;
            this.lastGlassExtensionHeight = -1;
        }
        #endregion // RemoveGlass

        private void RemoveMaximizedMdiChildForm( Form form )
        {
            if (null == form || null == this.maximizedMdiChildren)
                return;

            // Unhooking Disposed along with the removal keeps the list from holding a form that
            // has already been disposed.
            form.Disposed -= new EventHandler( this.OnMaximizedMdiChildFormDisposed );
            this.maximizedMdiChildren.Remove( form );
        }

        private void ResetDockContainerRedrawState()
        {
            this.SetRedraw(true);
        }
        #endregion  // Internal Methods

    }
    #endregion UltraFormManager
}
