using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel.Design.Serialization;
using Infragistics.Win;
using Infragistics.Shared;
using Microsoft.Win32;

using Infragistics.Win.Design;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Security;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinForm
{
    /// <summary>
    /// Component to manage a form.
    /// </summary>
    /// <remarks>
    /// <p class="body">Use the UltraFormManager to customize the appearance of the form's caption area.</p>
    /// </remarks>
    public partial class UltraFormManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, IToolbarsManager, IHandleUserPreferenceChanged
    {
		#region Application/System Menu

		internal void ShowSystemMenu(Point screenPoint, bool controlBox, Form form, Rectangle exclusionRect, bool showMenuUp)
		{				
			ShowSystemMenuInfo info = new ShowSystemMenuInfo(screenPoint, controlBox, form, exclusionRect, showMenuUp, false);
			ShowSystemMenu(info);
		}

		internal void ShowSystemMenu(ShowSystemMenuInfo info)
		{
			try
			{
				if (null != info.form && info.form.IsHandleCreated)
				{
					// This is to take care of situation when user double clicks on SM/CB
					// in which case ShowSystemMenu would be called twice simultaneously.
					//
					if (info.controlBox && null != controlBoxTimer && controlBoxTimer.Enabled)
					{
						controlBoxTimer.Stop();
						return;
					}

					// A minimized MDI child defers the menu by one double-click interval so the
					// down and double-click messages can both run first; the timer tick re-enters
					// with force set to skip this branch.
					if (!info.force && info.form.IsMdiChild && info.form.WindowState == FormWindowState.Minimized)
					{
						// This is to take care of situation when user double clicks in 
						// the title bar of the minimized form in which case both 
						// WM_LBUTTONDOWN and WM_LBUTTONDBLCLK messages will be posted.
						// The form will then receive these message in that order and will
						// minimize itself initially and then try to restore on the WM_LBUTTONDBLCLK
						// message. Ofcourse we are intercepting both these messages but they still
						// get processed in the right order. And in the window proc if we decide to 
						// show the system menu then we would restore and then show the system menu.
						// To take care of this, we have to delay showing the system menu on 
						// WM_LBUTTONDOWN message.
						if (null != this.minimizedMdiChildTimer && this.minimizedMdiChildTimer.Enabled)
							return;

						this.cachedShowSystemMenuInfo = info;
						this.StartMinimizedMdiChildDoubleClickTimer();
						return;
					}

					IntPtr hwnd = info.form.Handle;
					IntPtr menu = NativeWindowMethods.GetSystemMenuApi( hwnd, false );
					uint flags = NativeWindowMethods.TPM_LEFTALIGN | NativeWindowMethods.TPM_RETURNCMD;

					if ( info.showMenuUp )
						flags |= NativeWindowMethods.TPM_BOTTOMALIGN;

					uint result;
					if ( info.exclusionRect.IsEmpty )
						result = NativeWindowMethods.TrackPopupMenuExApi( menu, flags, info.screenPoint.X, info.screenPoint.Y, hwnd, new IntPtr( 0 ) );
					else
					{
						NativeWindowMethods.TPMPARAMS param = new NativeWindowMethods.TPMPARAMS( );
						param.rcExclude = new NativeWindowMethods.RECT( info.exclusionRect );
						param.cbSize = Marshal.SizeOf( typeof( NativeWindowMethods.TPMPARAMS ) );
						// The exclusion rectangle is passed through unmanaged memory, which is
						// freed in the finally block even when the popup call throws.
						IntPtr pParam = Marshal.AllocHGlobal( param.cbSize );

						try
						{
							Marshal.StructureToPtr( param, pParam, false );
							result = NativeWindowMethods.TrackPopupMenuExApi( menu, flags, info.screenPoint.X, info.screenPoint.Y, hwnd, pParam );
						}
						finally
						{
							if ( pParam != IntPtr.Zero )
								Marshal.FreeHGlobal( pParam );
						}
					}

					// Cached so a later minimized-child timer tick can replay the same request.
					this.cachedShowSystemMenuInfo = info;

					if (info.controlBox)
						this.StartControlBoxDoubleClickTimer();

					// TPM_RETURNCMD makes TrackPopupMenuEx return the chosen command instead of
					// posting it, so the command is sent as WM_SYSCOMMAND here; zero means the
					// menu was dismissed without a choice.
					if ( result != 0 )
						NativeWindowMethods.SendMessageApi( hwnd, NativeWindowMethods.WM_SYSCOMMAND, new IntPtr( result ), IntPtr.Zero );
				}
			}
			catch( System.Security.SecurityException )
			{
			}
		}

		/// <summary>
		/// The timer is created once and reused; its interval equals the system double-click time,
		/// so a second click inside that window counts as a double click.
		/// </summary>
		private void StartControlBoxDoubleClickTimer()
		{
			if ( null == this.controlBoxTimer )
			{
				this.controlBoxTimer = Utilities.CreateTimer( this.container );
				this.controlBoxTimer.Interval = SystemInformation.DoubleClickTime;
				this.controlBoxTimer.Tick += new EventHandler( this.controlBoxTimer_Tick );
			}

			this.controlBoxTimer.Start();
		}

		private void controlBoxTimer_Tick( object sender, System.EventArgs e )
		{
			this.controlBoxTimer.Stop();
		}

		private void StartMinimizedMdiChildDoubleClickTimer()
		{
			if ( null == this.minimizedMdiChildTimer )
			{
				this.minimizedMdiChildTimer = Utilities.CreateTimer( this.container );
				this.minimizedMdiChildTimer.Interval = SystemInformation.DoubleClickTime;
				this.minimizedMdiChildTimer.Tick += new EventHandler( this.minimizedMdiChildTimer_Tick );
			}

			this.minimizedMdiChildTimer.Start( );
		}

		private void minimizedMdiChildTimer_Tick( object sender, System.EventArgs e )
		{
			this.minimizedMdiChildTimer.Stop( );

			// The replay happens only if the child is still a minimized MDI child when the
			// interval ends; otherwise the cached request is dropped.
			if ( null != this.cachedShowSystemMenuInfo )
			{
				if ( this.cachedShowSystemMenuInfo.form.IsMdiChild && this.cachedShowSystemMenuInfo.form.WindowState == FormWindowState.Minimized )
				{
					this.cachedShowSystemMenuInfo.force = true;
					this.ShowSystemMenu( this.cachedShowSystemMenuInfo );
				}
				else
				{
					this.cachedShowSystemMenuInfo = null;
				}
			}
		}

		#endregion //Application/System Menu

		#region SynchronizeFormBorderStyle

		internal void SynchronizeFormBorderStyle( bool initializing )
		{
			if ( null != this.form )
			{
				if (!this.CanInitializeRoundedForm)
					return;

				// This method gets invoked on initializing the form manager, on
				// HandleCreate of the form, on window pos changed of the form
				// and on style change of the form.

				Infragistics.Win.UltraWinToolbars.FormDisplayStyle resolvedValue = this.FormStyleSettings.FormDisplayStyleResolved;

				// No work is done when the resolved style already matches the current one; this
				// also ends repeated calls from handle creation, position changes and style
				// changes.
				if ( resolvedValue == this.currentFormDisplayStyle )
					return;

				// Need to reference back to the form vs. the cached currentFormDisplayStyle
				// Even in standard to standard transitions when we are resizing the form (fixed to sizable) we don't
				// call this code anyway because we do not use a subclasser in standard to standard transitions.  However, when
				// we have previously subclassed and are now resizing the form to fixed (sailing into port...two transitions)
				// then we need to use the 'Form' internal flag as well in the compare.  Once we have finished the transitions
				// and move back to a standard to standard transition...then the fix wont matter as we have no subclasser so we
				// wont even enter into this method.  The 'Form' internal flag only really matters when we are about to rub
				// up against the wall which is when we use the subclasser, so we need to indentify the state against the Form flag.
				//
				Form form;
				// The standard case reads the form saved by an earlier rounded transition through
				// a weak reference, so it can be null here when no such transition happened; the
				// handle check below returns in that case.
				if ( Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard != resolvedValue )
					form = this.form;
				else
					form = null != this.formDisplayStyleForm ? this.formDisplayStyleForm.Target as Form : null;

				if ( form == null || form.IsHandleCreated == false )
					return;

				// True only for a rounded-to-rounded transition outside design mode; in that case
				// the saved client size is not written back.
				bool resizeResolved = !this.IsDesignMode && currentFormDisplayStyle != Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard &&
					!(resolvedValue == Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard);
				
				// Need to save off the client size of the form as the IFormWindow::set_FormBorderStyle method 
				// seems to resize the form to match the new sizes (replication the appearance of 
				// call suspend/resume layout).
				Size clientSize = form.ClientSize;

                // Suspend the layout while we're toggling
                // the FormBorderStyle since this whole operation
                // causes the form to be resized twice and causes
                // some weird flicker in certain scenarios, especially
                // if the form is sized while we're in this state
                form.SuspendLayout();

				// Implement the code using our resolved value.
				switch ( resolvedValue )
				{
					case Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedSizable:
					case Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedFixed:
                    case Infragistics.Win.UltraWinToolbars.FormDisplayStyle.StandardWithRibbon:
                    
                        {
						try
						{
							PermissionSet requestGranted = new PermissionSet(null);
							requestGranted.AddPermission(new SecurityPermission(SecurityPermissionFlag.UnmanagedCode));
							requestGranted.AddPermission(new UIPermission(UIPermissionWindow.AllWindows));
							FormManagerUtilities.VerifyPermission(requestGranted);
							
							// Make sure the sub classers are up-to-date.
                            this.CheckIfFormSubclasserNeeded(FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea(resolvedValue));
							// The subclasser is checked again after the style is applied, this
							// time with activation, after the first check skipped activation when
							// custom glass is rendered.
							if ( this.formSubClasser != null)
							{
								// Restore the padding of the form.
								form.Padding = Padding.Empty;

								// Kept as a weak reference so a later switch back to Standard can
								// reach this form without keeping it alive.
								this.formDisplayStyleForm = new WeakReference(form);
								this.SetCurrentFormDisplayStyle(resolvedValue);
										
								this.UpdateFormRegion();
								this.DirtyAllElements();
								this.RefreshStatusBar();
								this.RefreshPreferredViewStyleOnSiblingComponents();
                                this.CheckIfFormSubclasserNeeded();
							}
						}
						catch
						{	
						}
                        }
                        break;
					case Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard:

                        // We have to do this only when it is not initializing.
                        if (!initializing)
                        {
							PermissionSet requestGranted = new PermissionSet(null);
							requestGranted.AddPermission(new SecurityPermission(SecurityPermissionFlag.UnmanagedCode));
							requestGranted.AddPermission(new UIPermission(UIPermissionWindow.AllWindows));
							
                            try
                            {
								requestGranted.Assert();	
								requestGranted.Demand();

                                // Make sure that the subclasses are up-to-date.
                                this.CheckIfFormSubclasserNeeded();

                                this.formDisplayStyleForm = null;
                                this.SetCurrentFormDisplayStyle(resolvedValue);

                                this.UpdateFormRegion();
                                this.DirtyAllElements();
                                this.RefreshStatusBar();

                                this.RemoveGlass(form.Handle);
                            }
                            catch
                            {
                            }
                        }
                        
						break;
				}

				// Restore the size of the form.

                // Only adjust the size if we're displaying in the correct form style,
                // otherwise this code will cause needless flicker.
                if (this.currentFormDisplayStyle == resolvedValue)
                {
                    if (!resizeResolved)
                    {
                        // Standard has an issue with this sizing performed AFTER the border style is 
                        // set. For Standard, we need to set the ClientSize vs. the Size which was a 
                        // design of how we allow the WndProc to convert to the ClientSize
                        if (resolvedValue == Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard)
                            form.ClientSize = clientSize;
                        else
                            form.Size = clientSize;
                    }
                }

                form.ResumeLayout(true);

				this.SynchronizeToolbarFormBorderStyle();

                HookGlowManager();

				// Make sure we invalidate the overlap control as well if there's one.
				//
				this.InvalidateOverlayControl();
			}
		}

		#endregion // SynchronizeFormBorderStyle

		#region ResolveAppearance

		/// <summary>
		/// Helper method for resolving appearance defaults.
		/// </summary>
		/// <param name="appearance">Appearance object to be set using default values for properties that are not set and that have been requested
		/// to be resolved (are in requestedProps). Any property resolved will be removed from the requestedProps collection.</param>
		/// <param name="requestedProps">On entering this method, it contains list of properties that are required to be resolved. On exit, properties
		/// that get resolved are removed from this list. If resolved property is same as resolving property, then ResolvedAppearance will be 
		/// modified as well, in addition to the fact that the property will be retyrned in ResolvedAppearance.</param>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveAppearance( null, ref appearance, ref requestedProps );
		}

		internal void ResolveAppearance(UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// ----------------------------------------------------------------------------------
			ResolutionOrderInfo orderInfo = UltraFormStyleUtils.GetResolutionOrder( this );

			// ApplyStyleAsDefaults
			// 
			if ( null != role && orderInfo.UseStyleBefore )
			{
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
			}

			// No point in checking the UseControlInfo because we don't resolve anything from
			// control info in this method. UltraFormManager doesn't have control info related
			// to overall form.
			//
			
			if ( null != role && orderInfo.UseStyleAfter )
			{
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
			}
			// ----------------------------------------------------------------------------------

			// ----------------------------------------------------------------------------------
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
			{
				appearance.BackColor = this.DefaultBackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) )
			{
				appearance.ForeColor = this.DefaultForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
			// ----------------------------------------------------------------------------------
		}

		internal void ResolveControlBoxAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				if (!appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				{
					appearanceData.BackColor = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
			}

			if ((requestedProps & AppearancePropFlags.ImageBackground) != 0)
			{
				if (!appearanceData.HasPropertyBeenSet(AppearancePropFlags.ImageBackground))
				{
					appearanceData.ImageBackground = this.ControlBoxImage;
					requestedProps &= ~AppearancePropFlags.ImageBackground;
				}
			}
		}

		internal void ResolveDockAreaAppearance(UltraFormDockArea dockArea, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		 
			UIRole uiRole = dockArea.UIRole;            


			this.ResolveDockAreaAppearanceHelper(uiRole, dockArea.DockedPosition, ref appearance, ref requestedProps);
		}

		private void ResolveDockAreaAppearanceHelper(UIRole role, DockedPosition dockedPosition, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// ----------------------------------------------------------------------------------
			ResolutionOrderInfo orderInfo = UltraFormStyleUtils.GetResolutionOrder( this );

			// ApplyStyleAsDefaults
			// 
			if ( orderInfo.UseStyleBefore )
			{
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
				// We don't return here because we want to give ultraform manager 
				// control info appearance (APPEARANCE INHERITANCE) a chance to turn off
				// the defaults by setting their BackColor proerty for example.
			}

			if ( orderInfo.UseControlInfo )
			{
				// Only the background properties take part in the inheritance merge; they are
				// taken out of the request and merged into a separate flag set, then the ones
				// still unresolved are added back.
				AppearancePropFlags MASK =
					AppearancePropFlags.BackColor |
					AppearancePropFlags.BackColor2 |
					AppearancePropFlags.BackGradientStyle |
					AppearancePropFlags.BackHatchStyle;

				AppearancePropFlags requested = MASK & requestedProps;
				requestedProps &= ~MASK;

				// We should not be resolving into the passed in appearance. We should merge into a new appearance and
				// then merge that appearance with the passed in appearance.
				if (this.FormStyleSettings.HasFormBorderAppearance)
					this.FormStyleSettings.FormBorderAppearance.MergeData(ref appearance, ref requested);

				// The active caption appearance is merged before the plain caption appearance, so
				// it wins while the caption is drawn as active.
				if (this.DrawCaptionAsActive && this.FormStyleSettings.HasCaptionAreaActiveAppearance)
					this.FormStyleSettings.CaptionAreaActiveAppearance.MergeData(ref appearance, ref requested);

				if (this.FormStyleSettings.HasCaptionAreaAppearance)
					this.FormStyleSettings.CaptionAreaAppearance.MergeData(ref appearance, ref requested);

				requestedProps |= requested;
			}

			if ( orderInfo.UseStyleAfter )
			{
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
				// We don't return here because we want to return default colors because 
				// they are needed to do 3D border in the dock areas.
			}
			// ----------------------------------------------------------------------------------
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
				this.MSColors != null)
			{
				appearance.BackColor = this.MSColors.DockAreaGradientDark;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) &&
				this.MSColors != null)
			{
				appearance.BackColor2 = this.MSColors.DockAreaGradientLight;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
				this.MSColors != null)
			{
				appearance.BackGradientStyle = GradientStyle.Horizontal;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			if ((requestedProps & AppearancePropFlags.BackGradientAlignment) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientAlignment) &&
				this.MSColors != null)
			{
				appearance.BackGradientAlignment = GradientAlignment.Form;
				requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
			}
			// ----------------------------------------------------------------------------------

			// ----------------------------------------------------------------------------------
			// Apply the appearance defaults.
			//
			ResolveAppearance( role, ref appearance, ref requestedProps );
			// ----------------------------------------------------------------------------------		
		}

		internal void ResolveCaptionButtonAppearance(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			UIRole role,
			bool drawAsActive,
			bool drawAsPressed,
			bool isActiveTool,
			bool isMaximizedMdiChild,
			UIElementButtonStyle buttonStyle,
			int menuID, object context )
		{
			// Nothing is requested, so no phase runs.
			if ( requestedProps == 0 )
				return;
			
			if ( null == role )
			{
				ResolutionOrderInfo orderInfo;
				role = StyleUtilities.GetRole( this.ComponentRole, "Base", out orderInfo );
			}

			// ----------------------------------------------------------------------------
			UIRole toolRole = null;
			// ----------------------------------------------------------------------------

			ResolveAppearancePhaseInfo info = new ResolveAppearancePhaseInfo( role, toolRole, drawAsActive, drawAsPressed, isActiveTool, isMaximizedMdiChild, (SystemButtonId)menuID, buttonStyle, context );

			// Added support for FormManager.CaptionButtonAppearance.FontSizeDelta.
			//
			AppearancePropFlags genericsChild = requestedProps & AppearancePropFlags.FontSize;
			requestedProps &= ~AppearancePropFlags.FontSize;

			// Each phase runs only while properties are still unresolved, in the order Initial,
			// Pressed, HotTrack, Tool, ToolOwner, Final; earlier phases take priority.
			if ( requestedProps != 0 )
			{
				// Initial
				//
				info.SetPhase( AppearanceResolutionPhase.Initial );
				this.ResolveCaptionButtonAppearancePhase( ref info, ref appearance, ref requestedProps );
			}

			if ( drawAsPressed && requestedProps != 0 )
			{
				// Pressed
				//
				info.SetPhase( AppearanceResolutionPhase.Pressed );
				this.ResolveCaptionButtonAppearancePhase( ref info, ref appearance, ref requestedProps );
			}

			if ( drawAsActive && requestedProps != 0 )
			{
				// HotTrack
				//
				info.SetPhase( AppearanceResolutionPhase.HotTrack );	
				this.ResolveCaptionButtonAppearancePhase( ref info, ref appearance, ref requestedProps );
			}

			if ( requestedProps != 0 )
			{
				// Tool Phase
				//
				info.SetPhase( AppearanceResolutionPhase.Tool );				
				this.ResolveCaptionButtonAppearancePhase( ref info, ref appearance, ref requestedProps );
			}

			// Reset the FontSize requested so we use those resolved values style it.
			//
			requestedProps |= genericsChild;

			if ( requestedProps != 0 )
			{
				// Tool Owner Phase
				//

				info.SetPhase( AppearanceResolutionPhase.ToolOwner );				
				this.ResolveCaptionButtonAppearancePhase( ref info, ref appearance, ref requestedProps );
			}			

			if ( requestedProps != 0 )
			{
				// Final
				//
				info.SetPhase( AppearanceResolutionPhase.Final );				
				this.ResolveCaptionButtonAppearancePhase( ref info, ref appearance, ref requestedProps );
			}
        }

		#endregion ResolveAppearance

        #region RestoreMenus

        internal void RestoreMenus()
        {
            // The cached menu is cleared even if SetMenu throws, so it is never restored twice.
            if ( IntPtr.Zero != this.cachedParentMenu )
            {
                try
                {
                    this.lastRestoredParentMenu = this.cachedParentMenu;
                    NativeWindowMethods.SetMenuApi( this.FindContainer( ).Handle, this.cachedParentMenu );
                    this.DirtyChildElements( );
                }
                catch
                {
                }

                this.cachedParentMenu = IntPtr.Zero;
            }

            // The cached MDI child window state is reset on every call, even when there was no
            // menu to restore.
            this.cachedMdiChildWindowState = default( FormWindowState );
        }
        #endregion RestoreMenus

        #region ShouldIncludeResizeArea

        internal bool ShouldIncludeResizeArea(DockedPosition position)
        {
            #region Minimize Window

            // We don't want to show the resize border in the forms non-client area if the form is maximized. If
            // the form is maximized and the form is fullscreen, showing the resize border in the non-client
            // border causes the form to be smaller than the screen, so we want
            // to prevent showing the resize border when the form is maximized and full-screen.

            if (position == DockedPosition.Bottom &&
                this.FormWindowState == FormWindowState.Maximized)
            {
                Form form = this.Form;

                if (form != null &&
                    form.IsMdiChild == false &&
                    IsFullScreen(form.Bounds))
                {
                    return false;
                }
            }

            #endregion // Minimize Window

            return true;
        } 

        #endregion // ShouldIncludeResizeArea

        #region RefreshGlass

        /// <summary>
        /// Refreshes the glass area if it is supported.
        /// </summary>
        internal void RefreshGlass()
        {
			// During initialization or loading the refresh is only flagged, to be done later.
			if (this.Initializing || this.Loading)
                this.delayedRefreshGlassRequired = true;
            else
            {
                Form form = this.Form;
                if (form != null && form.IsHandleCreated)
                {
                    // Glass is removed whenever custom glass rendering doesn't apply, for example
                    // when a ribbon form is switched to Standard.
                    if (this.FormStyleSettings.IsGlassSupportedResolved)
                    {
                        if ( FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea(this.FormStyleSettings.FormDisplayStyleResolved) )
                        {
                            this.ExtendGlassIntoCaption(form.Handle);
                        }
                        else
                        {
                            // The developers can change the FormDisplayStyle to Standard if they are using the ribbon.
                            this.RemoveGlass(form.Handle);
                        }
                    }
                    else
                        this.RemoveGlass(form.Handle); 

                    this.UpdateFormRegion();
                }
            }
        }
        #endregion RegreshGlass     
   
        #region CloseForm()

        internal void CloseForm( )
        {
            if ( null != this.Form )
                this.Form.Close( );
        } 
		#endregion CloseForm()

		#region ResolveMdiParentMainMenuBarAppearance

		/// <summary>
		/// Called to resolve the appearance of the main menu bar when the <i>mdiParentMainMenuBar</i> property
		/// is true and the parent form is an MDI container and its main menu is the same as the UltraToolbarsManager's
		/// main menu.
		/// </summary>
		/// <param name="appearance">Appearance instance to resolve properties on.</param>
		/// <param name="requestedProps">Specifies one or more properties on the <i>appearance</i> instance to resolve.</param>
		public void ResolveMdiParentMainMenuBarAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// ----------------------------------------------------------------------------------
			ResolutionOrderInfo orderInfo = UltraFormStyleUtils.GetResolutionOrder( this );

			UIRole role = UltraFormStyleUtils.GetRole( this, UltraFormStyleUtils.Role.UltraFormMdiParentMenuBar );

			// ApplyStyleAsDefaults
			// 
			if ( orderInfo.UseStyleBefore )
			{
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
			}

			// The style role is consulted twice under UseStyleBefore; the second call can only
			// fill what the first left unresolved.
			if ( orderInfo.UseStyleBefore )
			{
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
			}

			// We already have the order info structure retrieved from above so use it rather
			// than getting it again.
			// 
			if ( orderInfo.UseControlInfo )
			{
				#region Appearance Inheritance

                // We need to also check the FormStyleSettings.HasXXX
                // property, otherwise the appearance won't exist.
                if (this.HasFormStyleSettings &&
                    this.FormStyleSettings.HasMaximizedMdiChildFormCaptionAreaAppearance)
                {
					this.FormStyleSettings.MaximizedMdiChildFormCaptionAreaAppearance.MergeData( ref appearance, ref requestedProps );
                }

				this.ResolveToolbarAppearanceManagerSettings(ref appearance, ref requestedProps);		
				#endregion // Appearance Inheritance
			}

			// Handle the looking at the style after
			if ( orderInfo.UseStyleAfter )
			{
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
			}
			// ----------------------------------------------------------------------------------			
			ResolveToolbarAppearanceDefaults( ref appearance, ref requestedProps );
			// ----------------------------------------------------------------------------------
		}

		internal void ResolveToolbarAppearanceManagerSettings(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// All toolbars controlled via the form manager receive
			// their formatting from their relevant roles.
		}

		internal void ResolveToolbarAppearanceDefaults( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraFormStyle currentStyle = this.StyleResolved;

			bool useControlInfo = UltraFormStyleUtils.GetResolutionOrder( this ).UseControlInfo;

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
			{	
				// Without MSColors only BackColor and ForeColor get defaults; the gradient
				// properties stay unresolved.
				if (this.MSColors != null)
				{
					if (currentStyle == UltraFormStyle.ScenicRibbon)
						appearance.BackColor = this.MSColors.MainMenuBarGradientLight;
					else
						appearance.BackColor = this.MSColors.MainMenuBarGradientDark;
				}
				else
				{
					appearance.BackColor = this.DefaultBackColor;
				}

				requestedProps &= ~AppearancePropFlags.BackColor;

				// BorderColor3DBase gets a default only when BackColor was defaulted in the same
				// call.
				if ( ( requestedProps & AppearancePropFlags.BorderColor3DBase ) != 0 
					&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
				{
					appearance.BorderColor3DBase = this.DefaultBackColor;	
					requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
				}
			}

			if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && this.MSColors != null)
			{				
				if (currentStyle == UltraFormStyle.ScenicRibbon)
					appearance.BackColor2 = this.MSColors.MainMenuBarGradientDark;
				else
					appearance.BackColor2 = this.MSColors.MainMenuBarGradientLight;

				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && this.MSColors != null)
			{
				if (currentStyle == UltraFormStyle.WindowsVista)
					appearance.BackGradientStyle = GradientStyle.GlassTop37Bright;
				else if (currentStyle == UltraFormStyle.ScenicRibbon)
					appearance.BackGradientStyle = GradientStyle.Vertical;
				else if (currentStyle == UltraFormStyle.Office2013)
					appearance.BackGradientStyle = GradientStyle.None;
				else
					appearance.BackGradientStyle = GradientStyle.Horizontal;

				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			if ( ( requestedProps & AppearancePropFlags.BackGradientAlignment ) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientAlignment) && this.MSColors != null)
			{
				if (currentStyle == UltraFormStyle.WindowsVista || currentStyle == UltraFormStyle.ScenicRibbon)
					appearance.BackGradientAlignment = GradientAlignment.Element;
				else
					appearance.BackGradientAlignment = GradientAlignment.Client;

				requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				if (currentStyle == UltraFormStyle.WindowsVista)
					appearance.ForeColor = Color.White;
				else
					appearance.ForeColor = this.DefaultForeColor;

				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		#endregion // ResolveMdiParentMainMenuBarAppearance

		#region Private Methods

		internal void VerifyActiveMdiChildHasChanged(Form previousActiveMdiChild)
		{
			Form f = this.Form;

			if (f != null && f.IsMdiContainer)
			{
				Form currentActiveMdiChild = f.ActiveMdiChild;

				// There is a bug( maybe by design) in .NET where you can set the MdiChild to Maximized and it will
				// never fully maximize the form.  The real issue is that after you design this behavior the control
				// is never brought to the front, which means it is likely to have the .Click event stolen when the
				// use attempts to press a button or some other control on a maximized child.
				if ( previousActiveMdiChild != null && 
					// For some reason this seems to get called when the control is being disposed
					!previousActiveMdiChild.IsDisposed && !previousActiveMdiChild.Disposing && 
					f.ActiveMdiChild == previousActiveMdiChild)
				{
					// The ActiveMdiChild is the same as last time, yet the window state has changed
					this.CheckMdiChildWindowState();
					return;
				}

				if (currentActiveMdiChild == null)
				{
					// The child is maximized / restored
					this.CheckMdiChildWindowState();
				}
			}
		}

        #endregion Private Methods

        #region Protected Methods

        #region CreateAccessibilityInstance
		/// <summary>
		/// Used to create accessibility object for an elements of the form manager.
		/// </summary>
		/// <param name="relatedObject">Const object that can be <b>UltraFormDockArea</b> object, <b>FormStyleSettings</b> object, or an object array. <br />
		/// Each of the elements of the object array are explained here:
		/// Element 1 can be one of the following values:
		/// <list type="bullet">
		///	    <item> 
		///     FormStyleSettings.UltraFormAccessibleObjectContext.CaptionArea
		///		</item> 
		///	    <item> 
		///     FormStyleSettings.UltraFormAccessibleObjectContext.CaptionButton
		///		</item> 
		/// </list>
		/// Element 2 is the UltraFormManager instance.<br />
		/// Element 3 is FormStyleSettings.UltraFormAccessibleObjectContext.CaptionButton only and that is the SystemButtonId.
		/// </param>
		/// <returns>Returns the corresponding accessibility object for the relatedObject.</returns>
		protected internal virtual AccessibleObject CreateAccessibilityInstance(object relatedObject)
		{
			if (relatedObject is UltraFormDockArea)
			{
				return new DockAreaAccessibleObject(relatedObject as UltraFormDockArea); 				
			}
			else if (relatedObject is FormStyleSettings)
			{
				return (new FormStyleSettings.UltraFormAreaAccessibleObject(relatedObject as FormStyleSettings)).AccessibleObject;
				
			}
			else if (relatedObject is object[])
			{
				object []objects = relatedObject as object[];
				// Array layout: the context first, then the FormStyleSettings, then the system
				// button id as an int for caption buttons only; other inputs return null.
				if (objects[0] is FormStyleSettings.UltraFormAccessibleObjectContext)
				{
					switch ((FormStyleSettings.UltraFormAccessibleObjectContext)(objects[0]))
					{
						case FormStyleSettings.UltraFormAccessibleObjectContext.CaptionArea:
								return (new FormStyleSettings.UltraFormCaptionAreaAccessibleObject(objects[1] as FormStyleSettings)).AccessibleObject;							
						case FormStyleSettings.UltraFormAccessibleObjectContext.CaptionButton:
								return (new FormStyleSettings.UltraFormCaptionButtonAccessibleObject(objects[1] as FormStyleSettings, (int)objects[2])).AccessibleObject;
					}
				}
			}

			return null;
		} 
		#endregion CreateAccessibilityInstance

		internal protected virtual FormWindowState FormWindowState
		{
			get
			{
				if (this.form == null) 
					return FormWindowState.Normal;
				return this.form.WindowState;
			}
		}

		#endregion Protected Methods

		#region OnBeginInit

		/// <summary>
		/// Invoked after <see cref="ISupportInitialize.BeginInit"/> was invoked
		/// </summary>
		protected virtual void OnBeginInit()
        {
        }

        #endregion OnBeginInit

        #region OnEndInit

        /// <summary>
        /// Invoked after <see cref="ISupportInitialize.EndInit"/> was invoked
        /// </summary>
        protected virtual void OnEndInit()
        {
        }

        #endregion OnEndInit

        #region CheckForFillControl
		/// <summary>
		/// Lets the form manager designer check for a fill control in design mode.
		/// </summary>
		/// <param name="containerControl">The control whose child controls are checked.</param>
		private void CheckForFillControl(Control containerControl)
		{
			if (this.DesignMode == false || this.Initialized == false)
				return;

			IDesignerHost dh = this.DesignerHost;

            if (dh == null)
                return;

			IFormManagerDesigner designer = dh.GetDesigner(this) as IFormManagerDesigner;

            if (designer == null)
                return;

			designer.CheckForFillControl(containerControl);
		} 
		#endregion CheckForFillControl

        #region CheckIfMdiClientSubclasserNeeded

		private void CheckIfMdiClientSubclasserNeeded(Form form)
		{
			bool needed = false;

			if ( null != form && form == this.form &&
				form.IsMdiContainer &&
				! form.Disposing && ! form.IsDisposed && form.IsHandleCreated &&
				! this.DesignMode )
			{
				needed = true;
			}

			// Creates or removes the MDI client subclasser only when its presence differs from
			// what is needed, so repeated calls do nothing.
			if ( ! needed )
			{
				if ( null == this.mdiClientSubClasser )
					return;
			}
			else
			{
				if ( null != this.mdiClientSubClasser )
					return;
			}
	
			try
			{
				PermissionSet ps = new PermissionSet( null );
				ps.AddPermission( new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ) );
				ps.AddPermission( new UIPermission( UIPermissionWindow.AllWindows ) );
				// The assertion is made only when allowed; any failure, including in creation, is
				// swallowed.
				if ( Utilities.CanAssert )
					ps.Assert( );

				if ( ! needed )
				{
					this.DeactivateMdiSubClassers( );
				}
				else
				{
					this.CreateMdiSubClassers( form );
				}

				PermissionSet.RevertAssert( );
			}
			catch
			{
			}
		}
        #endregion CheckIfMdiClientSubclasserNeeded

        #region CheckIfFormSubclasserNeeded

		private void CheckIfFormSubclasserNeeded( )
		{
			this.CheckIfFormSubclasserNeeded( false );
		}

		internal void CheckIfFormSubclasserNeeded(bool skipActivation)
		{
			bool needed = false;

            if ( null != this.form &&
                (this.FormStyleSettings.FormDisplayStyleResolved != Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard) )
                needed = true;

			if ( ! needed )
			{
				if (this.formSubClasser == null)
					return;
			}
			else
			{
				// An existing FormSubClasser is reused and only activated, unless activation is
				// skipped.
				if (this.formSubClasser is FormSubClasser)
				{
					if (!skipActivation)
						(this.formSubClasser as FormSubClasser).Activate();
					return;
				}
			}

			try
			{
				PermissionSet ps = new PermissionSet(null);
				ps.AddPermission(new SecurityPermission(SecurityPermissionFlag.UnmanagedCode));
				ps.AddPermission(new UIPermission(UIPermissionWindow.AllWindows));

                // Any exception skips RevertAssert and is swallowed, leaving the subclasser state
                // unchanged.
                ps.Assert();

				if ( ! needed )
				{
					this.DeactivateFormSubClasser();
				}
				else
				{
					this.CreateFormSubClasser();
				}

				PermissionSet.RevertAssert();
			}
			catch
			{
			}
		}
		#endregion CheckIfFormSubclasserNeeded
    }
}
