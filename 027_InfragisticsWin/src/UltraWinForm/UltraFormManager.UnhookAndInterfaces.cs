namespace Infragistics.Win.UltraWinForm
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using Infragistics.Shared;
    using System.Windows.Forms;
    using System.Drawing;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win.UltraWinDock;
    using Infragistics.Win.UltraWinTabbedMdi;
    using System.Security.Permissions;
    using Infragistics.Shared.Serialization;


    public partial class UltraFormManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, ISupportInitialize, Infragistics.Win.UltraWinToolbars.IToolbarsManager, IHandleUserPreferenceChanged
    {
        private void SetRedraw( bool setRedrawOn )
        {
            if ( null == this.Form )
                return;

            // A SecurityException from the native calls is swallowed, which leaves redraw in
            // whatever state it reached.
            try
            {
                foreach ( Control controlInForm in this.Form.Controls )
                {
                    // Only visible children get WM_SETREDRAW; reading Handle on a child creates
                    // its handle if it has none.
                    if ( controlInForm.Visible )
                        NativeWindowMethods.SendMessageApi( controlInForm.Handle, NativeWindowMethods.WM_SETREDRAW, setRedrawOn ? NativeWindowMethods.TRUE : NativeWindowMethods.FALSE, IntPtr.Zero );
                }

                // The pending flag is set before ProcessPendingInvalidation so that call sees
                // whether redraw is still off; while off, invalidations are held back rather than
                // painted.
                this.setRedrawPending = !setRedrawOn;
                this.ProcessPendingInvalidation( );

                if ( setRedrawOn )
                {
                    // After re-enabling redraw on the children, the whole window, frame and all
                    // children are invalidated and painted at once, since nothing painted while
                    // WM_SETREDRAW was off.
                    NativeWindowMethods.RedrawWindowApi( this.Form.Handle, 
                        IntPtr.Zero, IntPtr.Zero, 
                        NativeWindowMethods.RDW_INVALIDATE | NativeWindowMethods.RDW_INTERNALPAINT | NativeWindowMethods.RDW_ERASE | NativeWindowMethods.RDW_FRAME | NativeWindowMethods.RDW_ALLCHILDREN | NativeWindowMethods.RDW_UPDATENOW | NativeWindowMethods.RDW_ERASENOW );
                }
            }
            catch ( System.Security.SecurityException ) { }
        }

        private void SyncAssociatedObjectsEnabledState()
        {
            if ( null == this.form )
                return;

            // Layout is suspended so each dock area's Enabled change doesn't trigger its own
            // layout pass; ResumeLayout(true) in the finally runs one pass even if a step throws.
            this.form.SuspendLayout();

            try
            {
                for ( int i = 0; i < (int)UltraFormPos.CountOfFormSides; i++ )
                {
                    // dockAreas has one slot per form side and a slot may be empty, so null
                    // entries are skipped.
                    if (this.dockAreas[i] != null)
                        this.dockAreas[i].Enabled = this.Enabled;
                }

                // Every element is dirtied because enabled state changes how the caption and
                // borders are drawn.
                this.DirtyAllElements();
            }
            finally
            {
                this.form.ResumeLayout( true );
            }
        }

        internal void SyncAssociatedObjectsVisibleState()
        {
            if ( null == this.form )
                return;

            // Same suspend/resume pattern as the enabled sync: one layout pass after all dock
            // areas change visibility.
            this.form.SuspendLayout();

            try
            {
                for ( int i = 0; i < (int)UltraFormPos.CountOfFormSides; i++ )
                {
                    if (this.dockAreas[i] != null)
                        this.dockAreas[i].Visible = this.Visible;
                }

            }
            finally
            {
                this.form.ResumeLayout( true );
            }
        }

        private void UnhookActiveMdiChildEvents()
        {
            if ( null == this.hookedActiveMdiChild )
                return;

            this.hookedActiveMdiChild.Resize -= new EventHandler(this.OnActiveMdiChildResize);
            this.hookedActiveMdiChild.Disposed -= new EventHandler(this.OnActiveMdiChildDisposed);
            this.hookedActiveMdiChild.Closed -= new EventHandler(this.OnActiveMdiChildClosed);
            this.hookedActiveMdiChild.TextChanged -= new EventHandler(this.OnActiveMdiChildTextChanged);

            // Cleared so a second call is a no-op and the child can be hooked again later.
            this.hookedActiveMdiChild = null;
        }

        private void UnhookComponentChangeService()
        {
            if ( false == this.hookedIntoComponentChangeService )
                return;

            IComponentChangeService service = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;

            if ( null != service )
            {
                // The flag is cleared only when the service is found; without the service it stays
                // set, so a later call will try to unhook again.
                this.hookedIntoComponentChangeService = false;

                service.ComponentRemoving -= new ComponentEventHandler( this.OnComponentRemoving );
                service.ComponentRename -= new ComponentRenameEventHandler( this.OnComponentRename );
                service.ComponentAdded -= new ComponentEventHandler( this.OnComponentAdded );
                service.ComponentChanged -= new ComponentChangedEventHandler( this.OnComponentChanged );
                service.ComponentChanging -= new ComponentChangingEventHandler( this.OnComponentChanging );
            }
        }


        private void UnhookDesignerEvents()
        {

            this.UnhookComponentChangeService();

        }

        private void UnhookDockAreas()
        {

            for ( int i = 0; i < (int)UltraFormPos.CountOfFormSides; i++ )
            {
                UltraFormDockArea formDockArea = this.dockAreas[i] as UltraFormDockArea;

                if ( null != formDockArea )
                {
                    formDockArea.FormManager = null;
                    // Only slots holding an UltraFormDockArea are cleared; any other dock area in
                    // a slot stays in place.
                    dockAreas[i] = null;
                }
            }


        }

        private void UnhookFormEvents()
        {

            if (this.onParentChangedForm != null)
            {
                this.onParentChangedForm.ParentChanged -= new EventHandler(this.OnFormParentChanged);
                this.onParentChangedForm = null;
            }


            // cache our hooked form
            //
            ContainerControl hookedForm = hookedContainerControl;
			
			this.UnhookMdiParentEvents( );

			if ( null != hookedForm )
			{
				// unhook the resize event
				//
				hookedForm.Layout -= new LayoutEventHandler(this.OnFormLayout);
				hookedForm.Resize -= new EventHandler(this.OnFormResize);
				hookedForm.ParentChanged -= new EventHandler(this.OnFormParentChanged);
                hookedForm.PaddingChanged -= new EventHandler(this.OnFormPaddingChanged);
            }

            Form form = hookedForm as Form;

            if ( null != form )
            {
                // cleanup any hooks in our hooked form
                //
                form.Activated -= new System.EventHandler(this.OnFormActivated);
                form.Closed -= new System.EventHandler(this.OnFormClosed);
                form.Deactivate -= new System.EventHandler(this.OnFormDeactivate);
                form.MdiChildActivate -= new System.EventHandler(this.OnFormMdiChildActivated);
                form.SizeChanged -= new System.EventHandler(this.OnFormSizeChanged);
                form.TextChanged -= new System.EventHandler(this.OnFormTextChanged);

                // Resets the cached state so a form hooked later doesn't compare against this
                // form's last state.
                this.cachedFormWindowState = FormWindowState.Normal;
            }

            hookedContainerControl = null;

		}

		private void UnhookEndInitForm()
		{
			if ( null != this.hookedEndInitForm )
			{
				this.hookedEndInitForm.Load -= new System.EventHandler(this.OnFormLoad);
				this.hookedEndInitForm.HandleCreated -= new System.EventHandler(this.OnFormHandleCreated);
				this.hookedEndInitForm.MdiChildActivate -= new System.EventHandler(this.OnFormMdiChildActivated);

				this.hookedEndInitForm = null;

				// MDI parent events are unhooked together with the end-init form, so they never
				// outlive it.
				this.UnhookMdiParentEvents( );
			}
		}

		private void UnhookEndInitUserControl()
		{
			if ( null != this.hookedUserControl )
			{
				this.hookedUserControl.Load -= new System.EventHandler(this.OnFormLoad);
				this.hookedUserControl.HandleCreated -= new System.EventHandler(this.OnFormHandleCreated);
			}

			this.hookedUserControl = null;
		}

		private void UnhookMdiParentEvents( )
		{
			if ( null != this.hookedMdiParent )
			{
				this.hookedMdiParent.MdiChildActivate -= new EventHandler( this.OnMdiParentFormActivationChanged );
				this.hookedMdiParent.Activated -= new EventHandler( this.OnMdiParentFormActivationChanged );
				this.hookedMdiParent.Deactivate -= new EventHandler( this.OnMdiParentFormActivationChanged );

				this.hookedMdiParent = null;
			}
		}

		private void UnregisterForm()
        {

            // if we have a form then we
            // have to unregister it as a
            // parent docking area container
            //
            if (null != this.form)
            {
                try
                {
                    // Unregistering is best effort; any failure is ignored so teardown can
                    // continue.
                    DockingAreaManager.UnregisterDockingAreaParent( this.form );
                }
                catch { }
            }


        }

        /// <summary>
        /// This internal routine just encapsulates the call
        /// to UpdateFormRegionImpl to protect the method
        /// against reentrancy.
        /// </summary>
        internal void UpdateFormRegion()
        {
            // When preventSettingRoundedFormRegion is set, the region must not be
            // reset back to a rounded corner since that would overwrite the
            // setting of the glass region.
            if (this.preventSettingRoundedFormRegion)
                return;

            // protect against reentrancy
            //
            bool oldSetting = this.updatingFormRegion;

            try
            {
                this.updatingFormRegion = true;
                this.UpdateFormRegionImpl();
            }
            finally
            {
                this.updatingFormRegion = oldSetting;
            }
        }

        /// <summary>
        /// This private routine is used to actually set the
        /// form's region property to simulate rounded corners
        /// on the form
        /// </summary>
        private void UpdateFormRegionImpl()
        {
            // get our hostform
            //
            Form form = this.form;

            // sanity check
            //
            if (null == form)
                return;

            // For a standard display style, a minimized form, a maximized form that
            // isn't toplevel or a form with a glass area, we don't round corners.
            //
            bool removeFormRegion = this.currentFormDisplayStyle == FormDisplayStyle.Standard ||
                FormWindowState.Minimized == form.WindowState ||
				( FormWindowState.Maximized == form.WindowState && ! form.TopLevel ) ||
                this.FormStyleSettings.HasGlassArea;

            // NonThemed borders always get a region set below, even in the cases that would
            // otherwise remove it.
            bool isNonThemed = this.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.NonThemed;

            // if we're supposed to remove the form
            // region specified on the form
            //
            if (removeFormRegion && !isNonThemed)
            {
                // mark the region as being removed
                //
                if (this.regionSet)
                {
                    this.regionSet = false;
                    form.Region = null;
                }

                return;
            }

            Size formSize = form.Size;

            // Tabbed MDI children, the Office2013 style and NonThemed borders use a plain
            // rectangle; all other cases get rounded corners.
            if (!this.IsTabbedMdiChild && this.StyleResolved != UltraFormStyle.Office2013 && !isNonThemed)
            {
                // create a rectangle for the bounds
                //
                Rectangle formBounds = new Rectangle(0, 0, formSize.Width, formSize.Height);
                Region region = null;

                // if the form is maximized then just set the region to the entire form
                // being sure to subtract the border width
                //
                if (form.WindowState == FormWindowState.Maximized)
                {
                    int borderWidth = this.RoundedFormBorderWidth;

                    // Maximized forms are clipped by the border width on every side. For example,
                    // an 800x600 form with a 4 pixel border gives a region at (4,4) sized 792x592.
                    formBounds.Inflate(-borderWidth, -borderWidth);

                    region = new Region(formBounds);
                }
                else if (CurrentFormDisplayStyle == FormDisplayStyle.StandardWithRibbon)
                {

                    // With a ribbon, only the top corners are rounded.
                    region = CreateRoundedRegion(formBounds, Corners.Top, false);

                }
                // otherwise, the form is normal so create a rounded region
                else
                {
					region = CreateRoundedRegion(formBounds, Corners.All, false);
                }

                // set the form's region
                //
                try
                {
                    form.Region = region;
                    regionSet = true;
                }
                catch (System.Security.SecurityException) { }
            }
            else
            {
                // use a rectangular region
                //
                Rectangle formBounds = new Rectangle(Point.Empty, formSize);
                Region region = null;

                if (form.WindowState == FormWindowState.Maximized)
                {
                    int borderWidth = this.RoundedFormBorderWidth;

                    formBounds.Inflate(-borderWidth, -borderWidth);

                    region = new Region(formBounds);
                }
                else
                {
                    region = new Region(formBounds);
                }

                // set the form's region
                //
                try
                {
                    form.Region = region;
                    regionSet = true;
                }
                catch (System.Security.SecurityException) { }
            }
        }

        /// <summary>
        /// Ensures that the manager's system menu image (icon) is
        /// valid and returns it.
        /// </summary>
        private void VerifyControlBoxImage()
        {
            // verify the system menu image
            //
            FormWindowState currentFormWindowState = this.FormWindowState;
            // The image is rebuilt when it is missing, when the window state has changed since the
            // last build, or when it has been marked dirty.
            if (  this.controlBoxImage == null || 
                  this.systemMenuCachedWindowState != currentFormWindowState ||
				  this.isSystemMenuDirty )
            {
				this.isSystemMenuDirty = false;

                // if we have a new state, set it
                //
                if (this.systemMenuCachedWindowState != currentFormWindowState)
                {
                    this.systemMenuCachedWindowState = currentFormWindowState;
                }
                
                Form form = this.Form;

                // The dirty flag and cached state are already updated here, so with no form the
                // image stays stale until the next change.
                if ( null == form )
                    return;

                System.Drawing.Icon icon = form.Icon;

                if ( null != icon )
                {
                    // The old image is disposed only when a new icon is there to replace it;
                    // without an icon the previous image is kept.
                    this.DisposeControlBoxImage();
                    UltraFormUtilities.GetImageFromIcon(icon, this.imageSizeSmall, out this.controlBoxImage, out this.controlBoxImageStream);
                }
            }
        }

        /// <summary>
        /// Ensures that the mdi parent control box image is not loaded.
        /// </summary>
        private void VerifyMdiChildControlBoxImage()
        {
            // clear out the mdi child control box image
            this.DisposeMdiChildControlBoxImage();

            // make sure we're an mdi parent
            //
            Form form = this.Form;
            if (null == form || false == form.IsMdiContainer)
                return;

            // make sure our an mdi child form
            //
            Form activeMdiChild = form.ActiveMdiChild;
            if (null == activeMdiChild || activeMdiChild.WindowState != FormWindowState.Maximized)
                return;

            // load the icon in the manager
            //
            System.Drawing.Icon icon = form.Icon;
            if (null != icon)
            {
                UltraFormUtilities.GetImageFromIcon(icon, this.imageSizeSmall, out this.mdiChildControlBoxImage, out this.mdiChildControlBoxImageStream);
            }
        }

        /// <summary>
        /// Called when we need to update the window's non-client area
        /// </summary>
        private void UpdateMdiParentInvalidationFlags( WmPaintEvents paintEvent )
        {
            // Flags accumulate with OR until they are processed, so repeated requests combine
            // instead of replacing each other.
            this.mdiParentInvalidateFlags |= paintEvent;
        }

        /// <summary>
        /// Verevies whether the passed-in Form already has another UltraFormManager that manages 
        /// it and throws an exception if it does.
        /// </summary>
        /// <param name="form"></param>
        private void VerifyNotAlreadyManaged(Form form)
        {
            bool foundComponent = false;
            // Loop thru all the components in the container that aren't
            // in the current UltraFormManager instance to see if any of
            // them are set to the same form that we plan to set to this
            // instance . . if they are, we need to show the developer
            // an exception as we don't support this scenario. If a 
            // developer wants this, they should be using two different
            // managers, one for each view.

			IToolbarsManager ultraTm;
            

			if ( null != this.container )
			{
				// Any component in the container that exposes IToolbarsManager counts, not just
				// UltraFormManager, so any two toolbar managers on one form clash.
				foreach ( IComponent c in this.container.Components )
				{
					ultraTm = c as IToolbarsManager;

					if (ultraTm != null && !object.ReferenceEquals(ultraTm, this) &&
						 object.ReferenceEquals(ultraTm.DockWithinContainer, form))
					{
						foundComponent = true;
						break;
					}
				}
			}

			if ( ! foundComponent )
			{
				IDesignerHost designerHost = this.DesignerHost;

				if ( null != designerHost )
				{
					for ( int i = 0; i < designerHost.Container.Components.Count; i++ )
					{
						// Design-time check: only other UltraFormManagers in the designer host are
						// considered.
						ultraTm = designerHost.Container.Components[i] as UltraFormManager;

						if (ultraTm != null && 
							 !object.ReferenceEquals(ultraTm, this) &&
							 object.ReferenceEquals(ultraTm.DockWithinContainer, form))
						{
							foundComponent = true;
							break;
						}
					}
				}
            }

            if (foundComponent)
                throw new NotSupportedException(SR.GetString("LE_V2_Exception_110"));
        }

		/// <summary>
        /// Ensures that the redraw is off and turns it on.
        /// </summary>
		private void VerifyRedrawOn()
        {
			// Does nothing unless SetRedraw(false) left redraw pending.
			if ( this.setRedrawPending )
			{
				this.SetRedraw( true );

				if ( null != this.ActiveMdiChildManager )
				{
				    Form mdiChildForm = this.ActiveMdiChildManager.Form;
				    if ( null != mdiChildForm && FormWindowState.Maximized == mdiChildForm.WindowState )
				    {
				        // A maximized active MDI child gets its layout resumed once redraw is back
				        // on.
				        mdiChildForm.ResumeLayout( true );
				    }
				}
			}
        }
        #region Version 3.0

        #region SubObjectPropChangeHandler

        /// <summary>
        /// Returns a default event handler that subclasses may
        /// use when hooking up to objects that supports the 
        /// <see cref="SupportPropChangeHandler"/> event mechanism.
        /// </summary>
        protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
                // Created lazily and cached, so the same delegate is returned each time and can be
                // used to both hook and unhook.
                if (null == this.subObjectPropChangeHandler)
                    this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

                return this.subObjectPropChangeHandler;
            }
        }

        /// <summary>
        /// This method is called when a prop change is called on a 
        /// sub-object of this control manager.
        /// </summary>
        /// <param name="propChangeInfo"></param>
        protected virtual void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            // Before initialization completes, sub-object changes are ignored entirely, including
            // notifications.
            if (this.Initialized)
            {
                // Don't dirty the child elements while loading or while
                // the active mdi child manager is being set.
                // 
                if ( !this.Loading &&
                    !this.isActiveMdiChildManagerChanging )
                    this.DirtyChildElements( );

                if (object.ReferenceEquals(propChangeInfo.Source, this.appearances))
                {
                    this.NotifyPropChange(UltraFormManagerPropertyIds.Appearances, propChangeInfo);
                }
                else if (object.ReferenceEquals(propChangeInfo.Source, this.formStyleSettings))
                {
                    // Do to the implicit color style, if the style changes we need to
                    // dirty the metrics cache.
                    //
                    FormStyleSettingsPropertyIds propId = (FormStyleSettingsPropertyIds)propChangeInfo.PropId;
                    // A Style change dirties every cached metric, since the resolved colours and
                    // sizes depend on the style.
                    if ( FormStyleSettingsPropertyIds.Style == propId )
                        this.FormStyleSettings.DirtyAllMetrics( );

                    this.NotifyPropChange(UltraFormManagerPropertyIds.FormStyleSettings, propChangeInfo);
                }
            }
        }

        #endregion //SubObjectPropChangeHandler

        #region IToolbarsManager Implementation

        Infragistics.Win.UltraWinToolbars.FormDisplayStyle IToolbarsManager.FormDisplayStyle
        {
            get { return this.CurrentFormDisplayStyle; }
        }

        bool IToolbarsManager.IsFormActive
        {
            get { return this.DrawCaptionAsActive; }
        }

        Infragistics.Win.UltraWinToolbars.FormDisplayStyle IToolbarsManager.GetFormDisplayStyle(Form mdiCildForm)
        {
            UltraFormManager formManager = UltraFormManager.FromForm(mdiCildForm);
            // A form with no manager is reported as Standard.
            if (null == formManager)
                return Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard;

            return formManager.FormStyleSettings.FormDisplayStyleResolved;
        }

        #region IToolbarsManager Events Implementation

        event System.EventHandler IToolbarsManager.Disposed
        {
            add{ Events.AddHandler( EVENT_DISPOSED, value); }
            remove{ Events.RemoveHandler( EVENT_DISPOSED, value); }
        }

        event System.EventHandler IToolbarsManager.FormDisplayStyleChanged
        {
            add{ Events.AddHandler( EVENT_FORMDISPLAYSTYLECHANGED, value); }
            remove{ Events.RemoveHandler( EVENT_FORMDISPLAYSTYLECHANGED, value); }
        }

        event System.EventHandler IToolbarsManager.FormActivationChanged
        {
            add{ Events.AddHandler( EVENT_FORMACTIVATIONCHANGED, value); }
            remove{ Events.RemoveHandler( EVENT_FORMACTIVATIONCHANGED, value); }
        }
        #endregion //IToolbarsManager Events Implementation

        void IToolbarsManager.ResolveFormBorderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            Infragistics.Win.AppStyling.ResolutionOrderInfo order;
            Infragistics.Win.AppStyling.UIRole role = UltraFormStyleUtils.GetRole(this, UltraFormStyleUtils.Role.UltraFormBorder, out order);

            // Style settings can be applied before and/or after the control's own appearances, as
            // the resolution order says. Active state is resolved before Normal so it takes
            // priority.
            if (null != role && order.UseStyleBefore)
            {
                if (this.DrawCaptionAsActive)
                    role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Active);

                role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);
            }

            if (null != role && order.UseControlInfo && null != this.formStyleSettings)
            {
                // Merge the border appearance first, then the active caption area
                // appearance and then the non-active caption area appearance.
                // 
                if (this.FormStyleSettings.HasFormBorderAppearance)
                    this.FormStyleSettings.FormBorderAppearance.MergeData(ref appearance, ref requestedProps);
                if (this.DrawCaptionAsActive && this.FormStyleSettings.HasCaptionAreaActiveAppearance)
                    this.FormStyleSettings.CaptionAreaActiveAppearance.MergeData(ref appearance, ref requestedProps);
                if (this.FormStyleSettings.HasCaptionAreaAppearance)
                    this.FormStyleSettings.CaptionAreaAppearance.MergeData(ref appearance, ref requestedProps);
            }

            if (null != role && order.UseStyleAfter)
            {
                if (this.DrawCaptionAsActive)
                    role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Active);

                role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);
            }

            // Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle.Office2007
            if (this.CurrentToolbarFormBorderStyle == Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle.Office2007)
            {
                bool isActive = this.DrawCaptionAsActive;

                // Each colour is filled only if still requested, and its flag is then cleared with
                // XOR. Because the flag is known to be set, XOR only removes it, and later
                // resolution won't overwrite the value.
                if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
                {
                    if (isActive)
                        appearance.BackColor = Office2007ColorTable.Colors.RoundedFormBorderInnermost;
                    else
                        appearance.BackColor = Office2007ColorTable.Colors.RoundedFormBorderInnermostInactive;
                    requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
                {
                    if (isActive)
                        appearance.BorderColor = Office2007ColorTable.Colors.RoundedFormBorderOuter;
                    else
                        appearance.BorderColor = Office2007ColorTable.Colors.RoundedFormBorderOuterInactive;
                    requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
                }

                if ((requestedProps & AppearancePropFlags.BorderColor2) == AppearancePropFlags.BorderColor2)
                {
                    if (isActive)
                        appearance.BorderColor2 = Office2007ColorTable.Colors.RoundedFormBorderMiddle;
                    else
                        appearance.BorderColor2 = Office2007ColorTable.Colors.RoundedFormBorderMiddleInactive;
                    requestedProps = requestedProps ^ AppearancePropFlags.BorderColor2;
                }

                if ((requestedProps & AppearancePropFlags.BorderColor3DBase) == AppearancePropFlags.BorderColor3DBase)
                {
                    if (isActive)
                        appearance.BorderColor3DBase = Office2007ColorTable.Colors.RoundedFormBorderInner;
                    else
                        appearance.BorderColor3DBase = Office2007ColorTable.Colors.RoundedFormBorderInnerInactive;
                    requestedProps = requestedProps ^ AppearancePropFlags.BorderColor3DBase;
                }
            }
            // Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle.Office2010
            else if (this.CurrentToolbarFormBorderStyle == Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle.Office2010)
            {
                bool isActive = this.DrawCaptionAsActive;

                if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
                {
                    if (isActive)
                        appearance.BackColor = Office2010ColorTable.Colors.RibbonCaptionAreaActiveBackColor2;
                    else
                        appearance.BackColor = Office2010ColorTable.Colors.RibbonCaptionAreaInactiveBackColor;
                    requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
                {
                    if (isActive)
                        appearance.BorderColor = Office2010ColorTable.Colors.RoundedFormBorderOuter;
                    else
                        appearance.BorderColor = Office2010ColorTable.Colors.RoundedFormBorderOuterInactive;
                    requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
                }

                if ((requestedProps & AppearancePropFlags.BorderColor2) == AppearancePropFlags.BorderColor2)
                {
                    if (isActive)
                        appearance.BorderColor2 = Office2010ColorTable.Colors.RoundedFormBorderInner;
                    else
                        appearance.BorderColor2 = Office2010ColorTable.Colors.RibbonCaptionAreaInactiveBackColor;
                    requestedProps = requestedProps ^ AppearancePropFlags.BorderColor2;
                }

                if ((requestedProps & AppearancePropFlags.BorderColor3DBase) == AppearancePropFlags.BorderColor3DBase)
                {
                    if (isActive)
                        appearance.BorderColor3DBase = Office2010ColorTable.Colors.RibbonCaptionAreaActiveBackColor2;
                    else
                        appearance.BorderColor3DBase = Office2010ColorTable.Colors.RibbonCaptionAreaInactiveBackColor;
                    requestedProps = requestedProps ^ AppearancePropFlags.BorderColor3DBase;
                }
            }
            // Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle.Office2013
            else if (this.CurrentToolbarFormBorderStyle == Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle.Office2013)
            {
                bool isActive = this.DrawCaptionAsActive;

                if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
                {
                    if (isActive)
                        appearance.BackColor = Office2013ColorTable.Colors.RibbonCaptionAreaActiveBackColor2;
                    else
                        appearance.BackColor = Office2013ColorTable.Colors.RibbonCaptionAreaInactiveBackColor;
                    requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
                {
                    if (isActive)
                        appearance.BorderColor = Office2013ColorTable.Colors.RoundedFormBorderOuter;
                    else
                        appearance.BorderColor = Office2013ColorTable.Colors.RoundedFormBorderOuterInactive;
                    requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
                }
            }
            else if (this.CurrentToolbarFormBorderStyle == Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle.NonThemed && (requestedProps & AppearancePropFlags.BorderColor3DBase) == AppearancePropFlags.BorderColor3DBase)
            {
                if (this.Form != null)
                {
                    appearance.BorderColor3DBase = this.Form.BackColor;
                    requestedProps = requestedProps ^ AppearancePropFlags.BorderColor3DBase;
                }
            }
        }

        Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle IToolbarsManager.ToolbarFormBorderStyle
        {
            get { return this.CurrentToolbarFormBorderStyle; }
        }

        event System.EventHandler IToolbarsManager.ToolbarFormBorderStyleChanged
        {
            add{ Events.AddHandler(EVENT_TOOLBARFORMBORDERSTYLECHANGED, value); }
            remove { Events.RemoveHandler(EVENT_TOOLBARFORMBORDERSTYLECHANGED, value); }
        }

        Control IToolbarsManager.DockWithinContainer
        {
            get { return this.Form; }
        }

        /// <summary>
        /// Always returns false: this manager never consumes pre-filtered messages.
        /// </summary>
        bool IToolbarsManager.ProcessPreFilterMessage(ref System.Windows.Forms.Message msg)
        {
            // Not being handled on 3.0, but we do need to support it on the managers
            return false;
        }

        bool IToolbarsManager.IsGlassSupported
        {
            get
            {
                return this.FormStyleSettings.IsGlassSupportedResolved;
            }
        }

        #endregion //IToolbarsManager Implementation

        #region ToolbarFormBorderStyle

        /// <summary>
        /// This method is called when the CurrentToolbarFormBorderStyle is
        /// changed.  It raises the <see cref="UltraFormManager.ToolbarFormBorderStyleChanged"/> event
        /// </summary>
        protected virtual void OnToolbarFormBorderStyleChanged()
        {
            EventHandler eventHandler = (EventHandler)Events[EVENT_TOOLBARFORMBORDERSTYLECHANGED];
            if (eventHandler != null)
                eventHandler(this, EventArgs.Empty);
        }

        internal void SynchronizeToolbarFormBorderStyle()
        {
            // Without a handle the style is left unresolved; the check runs again once the handle
            // exists.
            if (null == this.Form || !this.Form.IsHandleCreated)
                return;

            ToolbarFormBorderStyle newFormBorderStyle = this.GetResolvedToolbarFormBorderStyle();

            // No region update or event is raised when the resolved style is unchanged.
            if (this.currentToolbarFormBorderStyle == newFormBorderStyle)
                return;

            this.currentToolbarFormBorderStyle = newFormBorderStyle;

            // whenever we change the style, we need to update the form region
            this.UpdateFormRegion();

            this.OnToolbarFormBorderStyleChanged();
        }

        internal ToolbarFormBorderStyle CurrentToolbarFormBorderStyle
        {
            get
            {
                return this.currentToolbarFormBorderStyle;
            }
        }

        /// <summary>
        /// Gets the ToolbarFormBorderStyle that the control is currently resolved to
        /// based on the style settings
        /// </summary>
        /// <returns></returns>
        internal ToolbarFormBorderStyle GetResolvedToolbarFormBorderStyle()
        {
            // Glass overrides everything else: the style maps straight to a border style, and any
            // unlisted style falls back to Office2007.
            if ( this.FormStyleSettings.HasGlassArea )
            {
                UltraFormStyle frameStyle = this.StyleResolved;

                switch ( frameStyle )
                {
                    case UltraFormStyle.ScenicRibbon:
                        return ToolbarFormBorderStyle.ScenicRibbon;
                    case UltraFormStyle.Office2010:
                        return ToolbarFormBorderStyle.Office2010;
                    case UltraFormStyle.Office2013:
                        return ToolbarFormBorderStyle.Office2013;
                    default:
                        return ToolbarFormBorderStyle.Office2007;
                }
            }

            // If formdisplaystyle=StandardWithRibbon, regardless of the windows
            // version or glass support, we don't want to swap the form out all rounded.
            switch ( this.StyleResolved )
            {
                case UltraFormStyle.Office2007:
                    if ( this.FormStyleSettings.FormDisplayStyleResolved != FormDisplayStyle.StandardWithRibbon )
                        return ToolbarFormBorderStyle.Office2007;
                    break;
                case UltraFormStyle.Office2010:
                    if ( this.FormStyleSettings.FormDisplayStyleResolved != FormDisplayStyle.StandardWithRibbon )
                        return ToolbarFormBorderStyle.Office2010;
                    break;
                case UltraFormStyle.Office2013:
                    if ( this.FormStyleSettings.FormDisplayStyleResolved != FormDisplayStyle.StandardWithRibbon )
                        return ToolbarFormBorderStyle.Office2013;
                    break;
            }

            // After the style checks, a form that isn't rounded gets no custom border, and a
            // rounded one is Themed or NonThemed depending on whether themes are active.
            if (!this.IsFormRounded)
                return ToolbarFormBorderStyle.None;

            if (this.ThemesActive)
                return ToolbarFormBorderStyle.Themed;
                    
            return ToolbarFormBorderStyle.NonThemed;
        }

        #endregion //ToolbarFormBorderStyle

        #region ISupportInitialize implementation
        /// <summary>
        /// This method notifies a control that it is being used by the designer or is initializing.
        /// Prepares the control before initialization.
        /// </summary>
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
            // call BeginUpdate to increment updating counter
            //
            this.BeginUpdate();
            // The initializing flag is set after BeginUpdate, and EndInit matches that BeginUpdate
            // with EndUpdate in a finally.
            this.initializing = true;

            if (this.DesignMode &&
                this.designModeBeginInitCalled == false)
            {
                this.DesignModeBeginInitCalled = true;
            }

            // call OnBeginInit
            //
            this.OnBeginInit();
        }

        /// <summary>
        /// This method notifies a control that its initialization is complete.
        /// Completes the form manager initialization and then... If we're 
        /// in the runtime environment, we hook the manager's onparentchanged
        /// event so we're notified when the formmanager gets added to the form. If
        /// we're in the designtime environment, we hook the component change
        /// service and also register the form as a parent of the docking
        /// </summary>
        void System.ComponentModel.ISupportInitialize.EndInit()
        {
            try
            {
                // Graphics caching wraps the whole init and always ends in the finally, even if
                // EndInitImpl throws.
                DrawUtility.BeginGraphicsCaching();
                this.EndInitImpl();
            }
            finally
            {
                DrawUtility.EndGraphicsCaching();

                // call EndUpdate to decrement the updating counter
                //
                this.EndUpdate();
            }
        }

        private void EndInitImpl()
        {
            // if we're in design mode and we have a form..
            //
            if (this.DesignMode && this.form != null)
            {
                // hook the component change service so
                // we cn monitor the deletion of the form
                // to unregister it as a docking container
                //
                this.HookComponentChangeService();

                // and register the form as a parent
                // for docking purposes
                //
                this.RegisterForm();
            }

            // Initializing is cleared before the deserialized objects are hooked up, so that code
            // runs in the initialized state.
            this.initializing = false;

            using (LoadEventWatcher loadEventWatcher = new LoadEventWatcher(this))
            {
                if (this.deserializedObjectsNeedToBeHookedUp)
                {
                    // The flag is cleared before the hookup runs, so a re-entrant EndInit can't
                    // hook up twice.
                    this.deserializedObjectsNeedToBeHookedUp = false;
                    this.HookupDeserializedObjects();
                }

                this.DelayedRefreshGlass();


                // only hook the form load event if we
                // are running at runtime as well as RenderBorderAndCaption
				//
				if (!this.DesignMode)
				{
					// The hook is installed only at run time, and only for non-Standard display
					// styles.
					if (this.FormStyleSettings.FormDisplayStyleResolved != FormDisplayStyle.Standard)
						InstallHook();

					if (!this.formEventsAlreadyHooked)
					{
                        if ( null != this.form )
                        {
                            formEventsAlreadyHooked = true;
							this.onParentChangedForm = this.form;
							// Removed before adding so the handler is never attached twice.
							this.onParentChangedForm.ParentChanged -= new EventHandler(this.OnFormParentChanged);
                            this.onParentChangedForm.ParentChanged += new EventHandler(this.OnFormParentChanged);
                        }

						Form existingForm = this.Form;

						if (existingForm != null)
						{
							formEventsAlreadyHooked = true;
							
							// Hook the End Init form
							//
							this.HookEndInitForm(existingForm);

							// WasLoadFired always returns false, so this call never runs.
							if ( loadEventWatcher.WasLoadFired )
							    this.OnFormLoad( existingForm, EventArgs.Empty );
						}
						else
						{
							UserControl existingUserControl = this.FindContainer() as UserControl;

							if (existingUserControl != null)
							{
								formEventsAlreadyHooked = true;

								// Hook the End Init user control
								//
								this.HookEndInitUserControl(existingUserControl);

								if ( loadEventWatcher.WasLoadFired )
								    this.OnFormLoad( existingUserControl, EventArgs.Empty );
							}
						}
					}
				}

				// Visibility is synced before the enabled state; both resume layout on the form.
				this.SyncAssociatedObjectsVisibleState();
				this.SyncAssociatedObjectsEnabledState();

				this.FormStyleSettings.ResetCachedResolvedStyle( );

				// Sibling managers could be initialized in which case we need to go
				// through the siblings and refresh their preferred view styles.
				// 
				this.RefreshPreferredViewStyleOnSiblingComponents();

				// Call the EndInit virtual method here since we have to call it 
				// after the ParentChanged event hook-up logic.
				//
				this.OnEndInit( );
			}
		}

        /// <summary>
        /// Returns false when there is no form or the install throws; the exception itself is not
        /// passed on.
        /// </summary>
        private bool InstallHook()
        {
            if (null == this.form)
                return false;

            try
            {
                this.InstallHookUnsafe();
                return true;
            }
            catch { return false; }
        }
        #endregion //ISupportInitialize implementation


        #endregion //Version 3.0
    }
}
