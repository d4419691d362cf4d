using Infragistics.Shared;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Configuration;
using System.Drawing;
using System.Drawing.Design;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars.Serialization;

using Infragistics.Win.Notifications;
using Infragistics.Win.Serialization;


namespace Infragistics.Win.UltraWinToolbars
{
	#region UltraToolbarsManager

	public partial class UltraToolbarsManager : UltraComponentControlManagerBase, 
		IUltraLicensedComponent,
		ISupportInitialize,
		IToolsCollectionOwner,
		IExtenderProvider,
		IMessageFilter,
		IImageListProvider,
		IPopupItemProvider,
		IToolbarsManager,
		ICodeDomSerializableEX,
		IValidatorClient,
		IPersistComponentSettings,
		IHandleUserPreferenceChanged,
		INotificationBadgeSettingsOwner,
		IUltraToolbarsManagerDesignerInfo
	{
		#region DockAreaAppearance

		/// <summary>
		/// Returns or sets the value of the dock area appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the <see cref="Infragistics.Win.Appearance"/> that will be applied to the area occupied by the docked toolbars. See <see cref="AppearanceBase"/> for all of the resolvable properties.</p>
		/// </remarks>
		[LocalizedDescriptionAttribute("LD_UltraToolbarsManager_P_DockAreaAppearance")]
		[LocalizedCategoryAttribute("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase DockAreaAppearance
		{
			get
			{
				// The holder is created lazily and hooked to SubObjectPropChangeHandler. Later
				// changes to the appearance's own properties are then reported as changes on this
				// manager.
				if ( dockAreaAppearanceHolder == null )
				{
					dockAreaAppearanceHolder = new AppearanceHolder();
                    dockAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The holder is re-associated with this manager's appearances collection on every
				// read, in case that collection has changed since the holder was created.
				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.dockAreaAppearanceHolder, this);

				return this.dockAreaAppearanceHolder.Appearance;
			}
			set
			{
				// The assignment also runs when the holder has no appearance yet, even if value
				// equals the current Appearance, so a first assignment is always recorded and
				// announced.
				if ( this.dockAreaAppearanceHolder == null ||
					!this.dockAreaAppearanceHolder.HasAppearance ||
					value != this.dockAreaAppearanceHolder.Appearance )
				{
					if ( this.dockAreaAppearanceHolder == null )
					{
						this.dockAreaAppearanceHolder = new AppearanceHolder();
                        dockAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.dockAreaAppearanceHolder, this);

					//Add a reference with Infragistics' AppearanceReferenceCounter
					this.dockAreaAppearanceHolder.Appearance = value;

					//Notify the property change, to draw the controls again
					NotifyPropChange( PropertyIds.DockAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the object has an Appearance.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasDockAreaAppearance
		{
			get
			{
				return ( this.dockAreaAppearanceHolder != null && this.dockAreaAppearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Returns whether the DockAreaAppearance should be serialized.
		/// </summary>
		protected bool ShouldSerializeDockAreaAppearance()
		{
			return ( this.HasDockAreaAppearance && this.dockAreaAppearanceHolder.ShouldSerialize() );
		}

		/// <summary>
		/// Resets the DockAreaAppearance property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDockAreaAppearance()
		{
			if (this.HasDockAreaAppearance)
			{
				// The appearance is reset, and a repaint raised, only when one exists. Calling
				// this with no appearance does nothing.
				this.dockAreaAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.DockAreaAppearance );
			}
		}

		#endregion //DockAreaAppearance

		#region DockAreaVerticalAppearance

		/// <summary>
		/// Returns or sets the value of the appearance used for the area occupied by the docked vertical toolbars.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the <see cref="Infragistics.Win.Appearance"/> that will be applied to the area occupied by the vertically docked toolbars. See <see cref="AppearanceBase"/> for all of the resolvable properties.</p>
		/// </remarks>
		[LocalizedDescriptionAttribute("LD_UltraToolbarsManager_P_DockAreaVerticalAppearance")]
		[LocalizedCategoryAttribute("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase DockAreaVerticalAppearance
		{
			get
			{
				// The vertical dock areas use a separate lazy holder that is hooked and
				// re-associated the same way as DockAreaAppearance.
				if ( dockAreaVerticalAppearanceHolder == null )
				{
					dockAreaVerticalAppearanceHolder = new AppearanceHolder();
                    dockAreaVerticalAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.dockAreaVerticalAppearanceHolder, this);

				return this.dockAreaVerticalAppearanceHolder.Appearance;
			}
			set
			{
				// As with DockAreaAppearance, a missing or empty holder always lets the assignment
				// through, even for an equal value.
				if ( dockAreaVerticalAppearanceHolder == null ||
					!this.dockAreaVerticalAppearanceHolder.HasAppearance ||
					value != this.dockAreaVerticalAppearanceHolder.Appearance )
				{
					if ( dockAreaVerticalAppearanceHolder == null )
					{
						dockAreaVerticalAppearanceHolder = new AppearanceHolder();
                        dockAreaVerticalAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.dockAreaVerticalAppearanceHolder, this);

					//Add a reference with Infragistics' AppearanceReferenceCounter
					this.dockAreaVerticalAppearanceHolder.Appearance = value;

					//Notify the property change, to draw the controls again
					NotifyPropChange( PropertyIds.DockAreaVerticalAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the object has an Appearance.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasDockAreaVerticalAppearance
		{
			get
			{
				return ( dockAreaVerticalAppearanceHolder != null && dockAreaVerticalAppearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Returns whether the DockAreaVerticalAppearance should be serialized.
		/// </summary>
		protected bool ShouldSerializeDockAreaVerticalAppearance()
		{
			return ( this.HasDockAreaVerticalAppearance && this.dockAreaVerticalAppearanceHolder.ShouldSerialize() );
		}

		/// <summary>
		/// Resets the DockAreaVerticalAppearance property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDockAreaVerticalAppearance()
		{
			if (this.HasDockAreaVerticalAppearance)
			{
				this.dockAreaVerticalAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.DockAreaVerticalAppearance );
			}
		}

		#endregion //DockAreaVerticalAppearance

		#region DockWithinContainer
        
		/// <summary>
		/// Returns or sets the container control wihin which the UltraToolbarsManager will dock it's toolbars. 
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting this property to a form or control (eg. usercontrol) is what will enable the UltraToolbarsManager to dock it's toolbars by adding docking areas to the container.</p>
		/// <p class="body">When the container is already managed by another UltraToolbarsManager, an exception is thrown at run-time.</p>
		/// </remarks>
		[TypeConverter(typeof(Infragistics.Win.UltraWinToolbars.Design.DockWithinContainerConverter))]
		[LocalizedDescriptionAttribute("LD_UltraToolbarsManager_P_DockWithinContainer")]
		[LocalizedCategoryAttribute("LC_Behavior")]
		public Control DockWithinContainer
		{
			get
			{
				return this.dockWithinContainer;
			}
			set
			{
				if ( value != this.dockWithinContainer )
				{
					// Once the container has been set on an ancestor form, it cannot be replaced
					// here, so any change is rejected before touching hooks or dock areas.
					if (this.containerSetOnAncestorForm)
						throw new NotSupportedException(Shared.SR.GetString("LE_V2_Exception_112"));

					// If the container doesnt support the necessary behavior, throw 
					// an exception otherwise we could leave the manager in a bad state
					// where we've hooked the container but haven't removed an old container.
					//
					if (null != value)
					{
						try
						{
							// Validation happens before any teardown. A rejected container
							// therefore leaves the old container, hooks and dock areas exactly as
							// they were.
							VerifyNotAlreadyManaged(value);
						}
						catch
						{
							// If we are in design mode then just 
							// return. Otherwise, rethrow the exception.
							if (DesignMode == true)
								return;
							throw;
						}

						// When Office 2007 resolution is enforced, the container must be a Form.
						// At run time it must also be top level; a non-top-level form is accepted
						// only in design mode.
						if (this.EnforceOffice2007Resolution)
						{
							Form form = value as Form;

							if (form == null || (this.IsDesignMode == false && form.TopLevel == false))
								throw new InvalidOperationException(Shared.SR.GetString("DockWithinContainerNotTopLevelForm"));
						}
					}

					// Both the old container and the old hidden-controls parent are captured
					// before teardown. Afterwards, the controls that were parked in the hidden
					// parent can be moved back into a real container.
					Control oldContainer = this.FindContainer();
					Control oldHiddenParent = this.GetParentForHiddenContainedControls();

					// If the hidden parent is the container itself, there is nothing separate to
					// empty or dispose, so it is dropped. Otherwise it is detached from its parent
					// so it no longer sits inside the old container while the swap happens.
					if (oldHiddenParent == oldContainer)
						oldHiddenParent = null;
					else
						oldHiddenParent.Parent = null;

					if (this.dockWithinContainer != null)
					{
						// Any tool still in edit mode is closed before the form events are
						// unhooked and the dock areas destroyed. At design time this step is
						// skipped.
						if (!this.DesignMode)
							this.ForceExitEditMode();

						this.UnhookFormEvents();
						this.DestroyDockingAreas();
						this.UnregisterDockWithinContainer();

						// A rounded form is put back to the standard border style while
						// forceStandardDisplayStyle is temporarily true. The flag is restored in
						// finally, so an exception here cannot leave it stuck on.
						if (this.IsFormRounded)
						{
							bool oldForceStandardDisplayStyle = this.forceStandardDisplayStyle;
							this.forceStandardDisplayStyle = true;

							try
							{
								this.SynchronizeFormBorderStyle(false);
							}
							finally
							{
								this.forceStandardDisplayStyle = oldForceStandardDisplayStyle;
							}
						}

						this.dockWithinContainer = null;
					}
					else if (!this.initializing)
						this.DestroyDockingAreas();

					// The four entries of dockAreas are checked; any entry may still be null if
					// this runs before the dock areas exist. Areas whose hidden-controls parent is
					// the one being removed drop that reference, so they do not hold a parent that
					// is about to be disposed.
					for (int i = 0; i < 4; i++)
					{
						// Add null check in case this is called before the dock areas have been 
						// initialized.
						//
						if (null != this.dockAreas[i])
						{
							Control containedControlsParent = dockAreas[i].GetParentForHiddenContainedControls(false);

							if (containedControlsParent == oldHiddenParent)
								this.dockAreas[i].ClearParentForHiddenContainedControls();
						}
					}

					// Hook this up *before* we create the docking areas in case the dock area
					// depends upon the RestorePoint property
					//
					this.InitializeDockWithinContainer(value);

					// Dock areas and toolbars are built only after initialization. While
					// initializing, only the container is recorded, and the old container is
					// re-resolved with FindContainer for restoring hidden controls.
					if ( this.Initialized && value != null )
					{
						this.CheckForFillControl(value);

						// Create the new Docking Areas
						if (this.ShouldCreateDockingAreas)
						{
							this.CreateDockingAreas( value );
						}

						//Create and Initialize the toolbars, if they are dockable and visible, they'll be docked and shown
						this.InitializeDockAreaToolbars();

						// oldContainer is re-pointed at the new container's hidden-controls
						// parent. The controls parked under the old hidden parent therefore end up
						// under the new container, not the one being left.
						oldContainer = this.GetParentForHiddenContainedControls();

						System.Windows.Forms.Form form = value as System.Windows.Forms.Form;

						// If the form has no handle yet, the end of its initialization is hooked
						// so the rest of the setup can finish once the form is ready.
						if (null != form && !form.IsHandleCreated)
							this.HookEndInitForm(form);
					}
					else if ( value != null )
						oldContainer = this.FindContainer();

					//Remove the hidden container objects
					if ( oldHiddenParent != null )
					{
						// The controls are moved back in reverse index order, because re-parenting
						// a control removes it from oldHiddenParent.Controls. Counting down keeps
						// the remaining indices valid. Layout is suspended so the moves cause a
						// single layout pass.
						if ( oldContainer != null )
						{
							oldContainer.SuspendLayout();

							for ( int i = oldHiddenParent.Controls.Count - 1; i >= 0; i-- )
							{
								Control control = oldHiddenParent.Controls[i];
								control.Parent = oldContainer;
							}

							oldContainer.ResumeLayout( false );
						}

						// The old hidden parent is disposed even when there is no container to
						// receive its controls.
						oldHiddenParent.Dispose();
					}

					this.CheckIfMdiClientSubclasserNeeded(this.FindForm());

                    // The ribbon caches metrics that depend on the container, so they are marked
                    // dirty before the border style is synchronized.
                    if (null != this.ribbon)
                        this.ribbon.Metrics.Dirty(RibbonMetricsFlags.DockWithinContainer);

					//Synchronize Form BorderStyle on design-time and run-time initialization
					//
					this.SynchronizeFormBorderStyle(false);

                    SyncAssociatedObjectsEnabledState();

                    SyncAssociatedObjectsVisibleState();

					//Install or remove the hook depending on whether there is a container
					if ( value != null )
					{
						// The hook is installed only while the container has no handle yet.
						// Clearing the container always removes it.
						if ( !value.IsHandleCreated )
							this.InstallHook();
					}
					else
						this.RemoveHook();

					// The change is announced before the message filter is added or removed. The
					// filter exists only while there is a container.
					this.NotifyPropChange( PropertyIds.DockWithinContainer );

					if ( value != null )
						this.AddMessageFilter();
					else
						this.RemoveMessageFilter();
				}
			}
		}

		/// <summary>
		/// Indicates if the DockWithinContainer should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDockWithinContainer()
		{
			return this.dockWithinContainer != null;
		}

		/// <summary>
		/// Resets the DockWithinContainer property to its default value.
		/// </summary>

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDockWithinContainer()
		{
			// This goes through the setter, so all teardown (hooks, dock areas, hidden controls,
			// message filter) runs exactly as for an explicit null assignment.
			if ( this.dockWithinContainer != null )
				this.DockWithinContainer = null;
		}

		#endregion //DockWithinContainer

		#region DockWithinContainerBaseType

		/// <summary>
		/// Returns or sets the type object that represents the dock within container base type.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public Type DockWithinContainerBaseType
		{
			get
			{
				return dockWithinContainerBaseType;
			}
			set
			{
				this.dockWithinContainerBaseType = value;
			}
		}

		/// <summary>
		/// Indicates if the DockWithinContainerBaseType should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDockWithinContainerBaseType()
		{
			// Only persist the base type if it is a form type
			//
			return this.dockWithinContainerBaseType != null && typeof(Form).IsAssignableFrom(this.dockWithinContainerBaseType);
		}

		#endregion //DockWithinContainerBaseType

		#region EventManager

		/// <summary>
		/// Returns the event manager of the toolbars manager.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolbarsEventManager EventManager
		{
			get
			{
				if (this.eventManager == null)
					this.eventManager = new ToolbarsEventManager(this);

				return this.eventManager;
			}
		}

		#endregion //EventManager

		#region FormDisplayStyle

		/// <summary>
		/// Returns or sets the form display style.
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>FormDisplayStyle</b> specifies the style of title bar displayed on a <see cref="DockWithinContainer"/> that is a <see cref="Form"/>.</p>
		/// </remarks>
		/// <seealso cref="FormDisplayStyle"/>
		[LocalizedDescriptionAttribute("LD_MouseHookEventArgs_P_FormDisplayStyle")]
		[LocalizedCategoryAttribute("LC_Appearance")]
		public FormDisplayStyle FormDisplayStyle
		{
			get
			{
				return this.formDisplayStyle;
			}
			set
			{
				if (value != this.formDisplayStyle)
				{
					// The glass state is read before the style changes, so the code can detect a
					// switch from no glass area to a glass area.
					bool oldRounded = this.HasGlassArea;

					this.formDisplayStyle = value;

                    if (null != this.ribbon)
                    {
                        this.ribbon.Metrics.Dirty(RibbonMetricsFlags.QatBottomAreaWidthAvailable);
                        // The ribbon caption metrics are dirtied only when Caption or
                        // CaptionInactive is null. The text shown in the caption may then depend
                        // on the display style.
                        if (this.ribbon.Caption == null || this.ribbon.CaptionInactive == null)
                            this.ribbon.Metrics.Dirty(RibbonMetricsFlags.RibbonCaptionChanged);
                    }

					this.ResetCachedResolvedStyle();

					this.SynchronizeFormBorderStyle(false);

					Form form = this.dockWithinContainer as Form;

					// When a form that already has a handle gains a glass area, the existing glass
					// is removed and the handle is recreated. The new frame then takes effect; a
					// form without a handle picks it up on creation.
					if (null != form && form.IsHandleCreated && !oldRounded && this.HasGlassArea)
					{
						RemoveGlass(form.Handle);

						ForceRecreateHandle(form);
					}

					this.HookGlowManager();

					this.NotifyPropChange( PropertyIds.FormDisplayStyle );
				}
			}
		}

		/// <summary>
		/// Indicates if the FormDisplayStyle should be serialized.
		/// </summary>
		public bool ShouldSerializeFormDisplayStyle()
		{
			// Standard is the default style, so only other styles are persisted.
			// ResetFormDisplayStyle uses the setter, so the border and glass state are
			// resynchronized.
			return this.formDisplayStyle != FormDisplayStyle.Standard;
		}

		/// <summary>
		/// Resets the FormDisplayStyle property to its default value.
		/// </summary>
		public void ResetFormDisplayStyle()
		{
			this.FormDisplayStyle = FormDisplayStyle.Standard;
		}

		#endregion //FormDisplayStyle

		#region FloatingToolbarFadeDelay
		         
		/// <summary>
		/// Returns or sets the fade delay (in milliseconds) of the floating toolbars.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property gets or sets the delay before a floating toolbar fades out, specified in milliseconds.</p>
		/// <p class="body">As a value of 0 is entirely legal, valid values are anything that is 0 or higher.</p>
		/// </remarks>
		[LocalizedDescriptionAttribute("LD_UltraToolbarsManager_P_FloatingToolbarFadeDelay")]
		[LocalizedCategoryAttribute("LC_Appearance")]
		public int FloatingToolbarFadeDelay
		{
			get
			{
				return this.floatingToolbarFadeDelay;
			}
			set
			{
				// The negative check runs only after the equality check. Assigning the current
				// value never throws, and 0 is valid.
				if (value != this.floatingToolbarFadeDelay)
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException(Shared.SR.GetString("LE_V2_Exception_97"), Shared.SR.GetString("LE_V2_Exception_98"));

					this.floatingToolbarFadeDelay = value;
					this.NotifyPropChange( PropertyIds.FloatingToolbarFadeDelay );

					// The timer interval also must be changed if the controller is already
					// initialized and tracking.
					this.CheckFloatingToolbarFadeTimerState();
				}
			}
		}

		/// <summary>
		/// Returns whether the FloatingToolbarFadeDelay should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeFloatingToolbarFadeDelay()
		{
			// A fade delay of 0 is the default and is not serialized. The reset goes through the
			// setter, so the timer state is rechecked.
			return this.floatingToolbarFadeDelay != 0;
		}

		/// <summary>
		/// Resets the FloatingToolbarFadeDelay property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetFloatingToolbarFadeDelay()
		{
			this.FloatingToolbarFadeDelay = 0;
		}

		#endregion //FloatingToolbarFadeDelay

		#region HasRestorePoint

		/// <summary>
		/// Indicates if this toolbars manager has a restore point to which the tools can be restored.
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>HasRestorePoint</b> indicates whether the toolbars have a restore point preserved in memory. If a restore point is present and the toolbars are customized, the <see cref="UltraToolbarsManager.Reset"/> method may be used to revert the toolbar and menu layout to the state retained in the restore point.</p>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager.Reset"/>
		/// <seealso cref="UltraToolbarsManager.DisposeRestorePoint"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRestorePoint
		{
			get
			{
				return this.restorePointStream != null;
			}
		}

		#endregion HasRestorePoint

		#region HideToolbars

		/// <summary>
		/// Returns or sets a value indicating whether the toolbars are hidden.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to hide the toolbars in the designer.</p>
		/// </remarks>
		[LocalizedDescriptionAttribute("LD_UltraToolbarsManager_P_HideToolbars")]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool HideToolbars
		{
			get
			{
				return hideToolbars;
			}
			set
			{
				// This is ignored outside design mode. In design mode the designer is told through
				// IComponentChangeService, so the change is marked as a modification and
				// persisted.
				if ( value != this.hideToolbars && this.DesignMode )
				{
					this.hideToolbars = value;

					// Handle any visibility changes required.
					//
					this.EvaluateToolbarVisibility();

					IComponentChangeService changeService = this.GetService( typeof( IComponentChangeService) ) as IComponentChangeService;

					if ( null != changeService )
						changeService.OnComponentChanged( this, null, null, null );
				}
			}
		}

		/// <summary>
		/// Indicates if the HideToolbars should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeHideToolbars()
		{
			return this.hideToolbars;
		}

		/// <summary>
		/// Resets the HideToolbars property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetHideToolbars()
		{
			// This sets the field directly, unlike the setter. Toolbar visibility is not
			// re-evaluated and no component change is raised.
			this.hideToolbars = false;
		}

		#endregion //HideToolbars

		#region HorizontalToolbarGrabHandleAppearance

		/// <summary>
		/// Returns or sets the value of the appearance used for the grab handle area for horizontally docked toolbars.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the <see cref="Infragistics.Win.Appearance"/> that will be applied to the grab handle area occupied by the horizontally docked toolbars. See <see cref="AppearanceBase"/> for all of the resolvable properties.</p>
		/// </remarks>
		[LocalizedDescriptionAttribute("LD_UltraToolbarsManager_P_HorizontalToolbarGrabHandleAppearance")]
		[LocalizedCategoryAttribute("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HorizontalToolbarGrabHandleAppearance
		{
			get
			{
				// The grab-handle holder follows the same lazy create-hook-associate pattern as
				// the dock area appearances.
				if ( this.horizontalToolbarGrabHandleAppearanceHolder == null )
				{
					this.horizontalToolbarGrabHandleAppearanceHolder = new AppearanceHolder();
                    this.horizontalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.horizontalToolbarGrabHandleAppearanceHolder, this);

				return this.horizontalToolbarGrabHandleAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.horizontalToolbarGrabHandleAppearanceHolder == null ||
					!this.horizontalToolbarGrabHandleAppearanceHolder.HasAppearance ||
					value != this.horizontalToolbarGrabHandleAppearanceHolder.Appearance )
				{
					if ( this.horizontalToolbarGrabHandleAppearanceHolder == null )
					{
						this.horizontalToolbarGrabHandleAppearanceHolder = new AppearanceHolder();
                        this.horizontalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.horizontalToolbarGrabHandleAppearanceHolder, this);

					//Add a reference with Infragistics' AppearanceReferenceCounter
					this.horizontalToolbarGrabHandleAppearanceHolder.Appearance = value;

					//Notify the property change, to draw the controls again
					NotifyPropChange( PropertyIds.HorizontalToolbarGrabHandleAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the object has an Appearance.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasHorizontalToolbarGrabHandleAppearance
		{
			get
			{
				return ( this.horizontalToolbarGrabHandleAppearanceHolder != null && this.horizontalToolbarGrabHandleAppearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Returns whether the HorizontalToolbarGrabHandleAppearance should be serialized.
		/// </summary>
		protected bool ShouldSerializeHorizontalToolbarGrabHandleAppearance()
		{
			return ( this.HasHorizontalToolbarGrabHandleAppearance && this.horizontalToolbarGrabHandleAppearanceHolder.ShouldSerialize() );
		}

		/// <summary>
		/// Resets the HorizontalToolbarGrabHandleAppearance property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHorizontalToolbarGrabHandleAppearance()
		{
			if (this.HasHorizontalToolbarGrabHandleAppearance)
			{
				this.horizontalToolbarGrabHandleAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.HorizontalToolbarGrabHandleAppearance );
			}
		}
    
		#endregion //HorizontalToolbarGrabHandleAppearance

		#region HorizontalToolbarGrabHandleWidth

		/// <summary>
		/// Returns or sets the width of the hoz toolbar grab handle area, in pixels.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the width of the area that users grab to drag a horizontally docked toolbar.</p>
		/// </remarks>
		[LocalizedDescriptionAttribute("LD_UltraToolbarsManager_P_HorizontalToolbarGrabHandleWidth")]
		[LocalizedCategoryAttribute("LC_Appearance")]
		public int HorizontalToolbarGrabHandleWidth
		{
			get
			{
				return this.horizontalToolbarGrabHandleWidth;
			}
			set
			{
				if ( value != this.horizontalToolbarGrabHandleWidth )
				{
					// Negative widths are rejected; 0 is the default and is not serialized. The
					// resolved width comes from GetResolvedHorizontalToolbarGrabHandleWidth, not
					// from this raw value.
					if ( value < 0 )
						throw new ArgumentOutOfRangeException("HorizontalToolbarGrabHandleWidth can not be negative");

					this.horizontalToolbarGrabHandleWidth = value;
					this.NotifyPropChange( PropertyIds.HorizontalToolbarGrabHandleWidth );
				}
			}
		}

		/// <summary>
		/// Returns whether the HorizontalToolbarGrabHandleWidth should be serialized.
		/// </summary>
		protected bool ShouldSerializeHorizontalToolbarGrabHandleWidth()
		{
			return this.horizontalToolbarGrabHandleWidth != 0;
		}

		/// <summary>
		/// Resets the HorizontalToolbarGrabHandleWidth property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHorizontalToolbarGrabHandleWidth()
		{
			this.HorizontalToolbarGrabHandleWidth = 0;
		}

		/// <summary>
		/// Returns the resolved width of the horizontal toolbar grab handle area, in pixels.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int HorizontalToolbarGrabHandleWidthResolved
		{
			get
			{
				return this.GetResolvedHorizontalToolbarGrabHandleWidth(null);
			}
		}

		#endregion //HorizontalToolbarGrabHandleWidth

		#region IgnoreDuplicateKeydownMessages

		/// <summary>
		/// Indicates whether keydown messages received more than once are ignored.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property effects how the UltraToolbarsManager behaves with regards to processing duplicate keydown messages received from the operating system. If this property is set to <b><i>True</i></b> and the UltraToolbarsManager receives a duplicate message, the second message will be ignored. If set to <b><i>False</i></b> and the UltraToolbarsManager receives a duplicate message, the second message will be processed.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static bool IgnoreDuplicateKeydownMessages
		{
			get
			{
				// This is static, so it applies to every toolbars manager in the process, not just
				// this instance.
				return UltraToolbarsManager.ignoreDuplicateKeydownMessages;
			}
			set
			{
				UltraToolbarsManager.ignoreDuplicateKeydownMessages = value;
			}
		}

		#endregion //IgnoreDuplicateKeydownMessages

		#region ImageListSmall

		/// <summary>
		/// Returns or sets the ImageList containing small sized images used by the tools.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the <see cref="System.Windows.Forms.ImageList"/> that supplies small images to the toolbars and popup menus. The width and height of the images in the specified ImageList is determined by <see cref="ImageSizeSmall"/> property.</p>
		/// </remarks>
		[LocalizedDescriptionAttribute("LD_UltraToolbarsManager_P_ImageListSmall")]
		[LocalizedCategoryAttribute("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public ImageList ImageListSmall
		{
			get
			{
				return imageListSmall;
			}
			set
			{
				if ( value != imageListSmall )
				{
					imageListSmall = value;
					NotifyPropChange( PropertyIds.ImageListSmall );
				}
			}
		}

		/// <summary>
		/// Indicates if the ImageListSmall should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeImageListSmall()
		{
			return this.ImageListSmall != null;
		}

		/// <summary>
		/// Resets the ImageListSmall property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetImageListSmall()
		{
			this.ImageListSmall = null;
		}

		#endregion //ImageListSmall

		#region ImageListLarge

		/// <summary>
		/// Returns or sets the ImageList containing the large sized images used by the tools.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the <see cref="System.Windows.Forms.ImageList"/> that supplies large images to the toolbars and popup menus. The width and height of the images in the specified ImageList is determined by the <see cref="ImageSizeLarge"/> property.</p>
		/// </remarks>
		[LocalizedDescriptionAttribute("LD_UltraToolbarsManager_P_ImageListLarge")]
		[LocalizedCategoryAttribute("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public ImageList ImageListLarge
		{
			get
			{
				return imageListLarge;
			}
			set
			{
				if ( value != imageListLarge )
				{
					imageListLarge = value;
					NotifyPropChange( PropertyIds.ImageListLarge );
				}
			}
		}

		/// <summary>
		/// Indicates if the ImageListLarge should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeImageListLarge()
		{
			return this.ImageListLarge != null;
		}

		/// <summary>
		/// Resets the ImageListLarge property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetImageListLarge()
		{
			this.ImageListLarge = null;
		}

		#endregion //ImageListLarge

		#region ImageListTouchSmall
		/// <summary>
		/// Returns or sets the ImageList containing the small sized images used by the tools in touch mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the <see cref="System.Windows.Forms.ImageList"/> that supplies small images to the toolbars and popup menus in touch mode.</p>
		/// </remarks>
		[LocalizedDescriptionAttribute("LD_UltraToolbarsManager_P_ImageListTouchSmall")]
		[LocalizedCategoryAttribute("LC_Behavior")]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public ImageList ImageListTouchSmall
		{
			get
			{
				return imageListTouchSmall;
			}
			set
			{
				if (value != imageListTouchSmall)
				{
					imageListTouchSmall = value;
					NotifyPropChange(PropertyIds.ImageListTouchSmall);
				}
			}
		}
		/// <summary>
		/// Checks if the ImageListTouchSmall should be serialized
		/// </summary>
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected bool ShouldSerializeImageListTouchSmall()
		{
			return this.ImageListTouchSmall != null;
		}
		/// <summary>
		/// Resets the ImageListTouchSmall Property to its default value
		/// </summary>
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void ResetImageListTouchSmall()
		{
			this.ImageListTouchSmall = null;
		}
		#endregion

		#region ImageListTouchLarge
		/// <summary>
		/// Returns or sets the ImageList containing the large sized images used by the tools in touch mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the <see cref="System.Windows.Forms.ImageList"/> that supplies large images to the toolbars and popup menus in touch mode. The width and height of the images in the specified ImageList is determined by the <see cref="ImageSizeTouchLarge"/> property.</p>
		/// </remarks>
		[LocalizedDescriptionAttribute("LD_UltraToolbarsManager_P_ImageListTouchLarge")]
		[LocalizedCategoryAttribute("LC_Behavior")]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public ImageList ImageListTouchLarge
		{
			get
			{
				return imageListTouchLarge;
			}
			set
			{
				if (value != imageListTouchLarge)
				{
					imageListTouchLarge = value;
					NotifyPropChange(PropertyIds.ImageListTouchLarge);
				}
			}
		}
		/// <summary>
		/// Checks if ImageListTouchLarge should be serialized.
		/// </summary>
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected bool ShouldSerializeImageListTouchLarge()
		{
			return this.ImageListTouchLarge != null;
		}
		/// <summary>
		/// Resets the ImageListTouchLarge Property to its default value
		/// </summary>
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void ResetImageListTouchLarge()
		{
			this.ImageListTouchLarge = null;
		}
		#endregion

		#region ImageListSmallResolved

		/// <summary>
		/// Returns the resolved small image list.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageList ImageListSmallResolved
		{
			get
			{
				// The touch list is used only when touch metrics are on and the list actually
				// contains images. A touch list that is null or empty falls back to the small
				// list, which may itself be null.
				if (this.TouchMetricsEnabledResolved && this.imageListTouchSmall != null && this.imageListTouchSmall.Images.Count > 0)
					return this.imageListTouchSmall;

				return this.imageListSmall;
			}
		}

		#endregion //ImageListSmallResolved

		#region ImageListLargeResolved

		/// <summary>
		/// Returns the resolved large image list.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageList ImageListLargeResolved
		{
			get
			{
				// This uses the same fallback as the small list. An empty touch list never
				// replaces ImageListLarge.
				if (this.TouchMetricsEnabledResolved && this.imageListTouchLarge != null && this.imageListTouchLarge.Images.Count > 0)
					return this.imageListTouchLarge;

				return this.imageListLarge;
			}
		}

		#endregion //ImageListLargeResolved

		#region ImageListMenuResolved

		/// <summary>
		/// Returns the resolved Image list that will be used for a Menu.
		/// </summary>
		/// <remarks>
		/// <para class="body">Returns this.GetImageList(this.UseLargeImagesOnMenuResolved).</para>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageList ImageListMenuResolved
		{
			get
			{
				// Menus and toolbars resolve their large/small choice independently, so the menu
				// can use one list while the toolbars use the other.
				return this.GetImageList(this.UseLargeImagesOnMenuResolved);
			}
		}

		#endregion //ImageListMenuResolved

		#region ImageListToolbarResolved

		/// <summary>
		/// Returns the resolved Image list that will be used for a Toolbar.
		/// </summary>
		/// <remarks>
		/// <para class="body">Returns this.GetImageList(this.UseLargeImagesOnToolbarResolved).</para>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageList ImageListToolbarResolved
		{
			get
			{
				return this.GetImageList(this.UseLargeImagesOnToolbarResolved);
			}
		}

		#endregion //ImageListToolbarResolved

		#region ImageSizeLarge
	 
		/// <summary>
		///  Returns or sets the size of images within the large sized ImageList.
		///  
		/// </summary> 
		/// <remarks>
		/// <p class="body">This property determines the size of the images retrieved from the <see cref="ImageListLarge"/> that are displayed within the toolbar tools and popup menus.</p>
		/// </remarks>
		[LocalizedDescriptionAttribute( "LD_UltraToolbarsManager_P_ImageSizeLarge")]
		[LocalizedCategoryAttribute("LC_Appearance")]
		public Size ImageSizeLarge
		{
			get
			{
				return imageSizeLarge;
			}
			set
			{
				//If the value are difference...
				if ( value != imageSizeLarge )
				{
					imageSizeLarge = value;
					NotifyPropChange( PropertyIds.ImageSizeLarge );
				}
			}
		}

		/// <summary>
		/// Returns whether the ImageSizeLarge should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeImageSizeLarge()
		{
			// Only sizes that differ from DefaultImageSizeLarge are written by the designer.
			// Resetting assigns that default through the setter, so a change is still announced.
			return imageSizeLarge != DefaultImageSizeLarge;
		}

		/// <summary>
		/// Resets the ImageSizeLarge property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetImageSizeLarge()
		{
			ImageSizeLarge = DefaultImageSizeLarge;
		}
 
		#endregion //ImageSizeLarge

		#region ImageSizeSmall

		/// <summary>
		/// Returns or sets the size of images within the small sized ImageList.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the size of images retrieved from the <see cref="ImageListSmall"/> that are displayed within the toolbar tools and popup menus.</p>
		/// </remarks>
		[LocalizedDescriptionAttribute("LD_UltraToolbarsManager_P_ImageSizeSmall")]
		[LocalizedCategoryAttribute("LC_Appearance")]
		public Size ImageSizeSmall
		{
			get
			{
				return imageSizeSmall;
			}
			set
			{
				//If the value are difference...
				if ( value != imageSizeSmall )
				{
					imageSizeSmall = value;
					NotifyPropChange( PropertyIds.ImageSizeSmall );
				}
			}
		}

		/// <summary>
		/// Returns whether the ImageSizeSmall should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeImageSizeSmall()
		{
			// Only sizes that differ from DefaultImageSizeSmall are serialized. Reset goes through
			// the setter, which raises the change only if the size actually differs.
			return imageSizeSmall != DefaultImageSizeSmall;
		}

		/// <summary>
		/// Resets the ImageSizeSmall property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetImageSizeSmall()
		{
			ImageSizeSmall = DefaultImageSizeSmall;
		}
 
		#endregion //ImageSizeSmall

		#region ImageSizeTouchLarge

		/// <summary>
		///  Returns or sets the size of images within the large sized ImageListTouch.
		/// 
		/// </summary> 
		/// <remarks>
		/// <p class="body">This property determines the size of the images retrieved from the <see cref="ImageListTouchLarge"/> that are displayed within the toolbar tools and popup menus for the touch mode.</p>
		/// </remarks>
		[LocalizedDescriptionAttribute("LD_UltraToolbarsManager_P_ImageSizeTouchLarge")]
		[LocalizedCategoryAttribute("LC_Appearance")]
		public Size ImageSizeTouchLarge
		{
			get
			{
				return imageSizeTouchLarge;
			}
			set
			{
				//If the value are difference...
				if (value != imageSizeTouchLarge)
				{
					imageSizeTouchLarge = value;
					// Clear the cached resolved value
					this.resolvedImageTouchSizeLarge = Size.Empty;
					NotifyPropChange(PropertyIds.ImageSizeTouchLarge);
				}
			}
		}
		/// <summary>
		/// Returns whether the ImageSizeTouchLarge should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeImageSizeTouchLarge()
		{
			return imageSizeTouchLarge != DefaultImageSizeTouchLarge;
		}

		/// <summary>
		/// Resets the ImageSizeTouchLarge property to its default value.
		/// </summary>
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetImageSizeTouchLarge()
		{
			ImageSizeTouchLarge = DefaultImageSizeTouchLarge;
		}
		#endregion
	}

	#endregion //UltraToolbarsManager
}
