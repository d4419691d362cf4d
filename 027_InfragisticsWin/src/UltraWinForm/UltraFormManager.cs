using System;
using Infragistics.Win.UltraWinToolbars;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Design;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Security;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// Object that provides visual enhancements for Windows Forms.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// When a UltraFormManager is added to a form a variety of changes are made to the form. The
	/// changes in appearance and behavior are based on the UltraFormManager's DisplayStyle
	/// property.
	/// </para>
	/// </remarks>
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[UltraLicense("UltraFormManager")]
	[ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraFormManager.png")]
	[ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)]
	[Designer("Infragistics.Win.UltraWinForm.Design.UltraFormManagerDesigner, Infragistics.Win.v26.1.Design, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[DefaultProperty("FormDisplayStyle")]
	[LocalizedDescription("LD_UltraFormManager")]
	[DesignerSerializer("Infragistics.Win.UltraWinForm.UltraFormManagerCodeDomSerializer, Infragistics.Win.v26.1.Design, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public partial class UltraFormManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, IToolbarsManager, IHandleUserPreferenceChanged
	{
		#region Member Variables

		// Preserved across the life of the manager
		private System.Windows.Forms.FormWindowState cachedFormWindowState;
		// Preserved across the life of the manager
		private System.Windows.Forms.FormWindowState cachedMdiChildWindowState;

		private UltraLicense license;
		private bool initializing;
		private bool hookedIntoComponentChangeService;
		private bool processingSysCommand;
		private bool formEventsAlreadyHooked;
		private bool loading;
		private IContainer container;
		private System.Windows.Forms.Form form;
		private UltraFormManager mdiParentManager;
		private UltraFormManager activeMdiChildManager;
		private UltraFormManager newMdiChildInitializing;
		private object mdiClientSubClasser;
		private object formSubClasser;
		private bool regionSet;
		private bool isApplicationActive;
		private object mdiParentSubClasser;
		private bool setRedrawPending;
		private ToolTip toolTip;
		private System.Windows.Forms.Form nonManagedActiveMdiChildForm;
		private Font menuFont;
		private UserPreferenceChangedTracker userPreferenceChangedTracker;
		private System.Windows.Forms.Form onParentChangedForm;
		private bool containerSetOnAncestorForm;
		private bool designModeBeginInitCalled;
		private bool formLoadProcessingDone;
		private System.Windows.Forms.Form hookedActiveMdiChild;
		private bool isInMdiChildActivate;
		internal const ControlStyles DoubleBufferControlStyle = ControlStyles.OptimizedDoubleBuffer;
		private Blend gradientBlend;
		private bool isMergingMdiChild;
		private ContainerControl hookedContainerControl;
		private System.Windows.Forms.Form hookedMdiParent;
		private UserControl hookedUserControl;
		private System.Windows.Forms.Form hookedEndInitForm;
		private WmPaintEvents mdiParentInvalidateFlags;
		private bool isDisposed;
		private FormStyleSettings formStyleSettings;
		private int lastNCHitTestCode;
		private WeakReference formDisplayStyleForm;
		private Infragistics.Win.UltraWinTabs.ITabbedMdiManager tabbedMdiManager;
		private bool lastIsFormActive;
		private bool forceDrawCaptionAsActive;
		private bool isSystemMenuDirty;
		private ToolbarFormBorderStyle currentToolbarFormBorderStyle;
		internal bool forceStandardDisplayStyle;
		private bool haveExtendedGlass;
		private bool isInResize;
		private Type formBaseType;
		private bool deserializedObjectsNeedToBeHookedUp;
		private Dictionary<System.Windows.Forms.Form, object> maximizedMdiChildren;
		private bool delayedRefreshGlassRequired;
		private bool preventSettingRoundedFormRegion;
		private System.Windows.Forms.FormWindowState systemMenuCachedWindowState;
		private bool isActiveMdiChildManagerChanging;
		private Image controlBoxImage;
		private Stream controlBoxImageStream;
		private Image mdiChildControlBoxImage;
		private Stream mdiChildControlBoxImageStream;
		private Dictionary<SystemButtonId, bool> suppressGlowDictionary;
		private FormGlowManager glowManager;
		internal const AppearancePropFlags BackgroundProps = AppearancePropFlags.BackColor | AppearancePropFlags.BackColorAlpha | AppearancePropFlags.BackColorDisabled | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackColorDisabled2 | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackHatchStyle | AppearancePropFlags.BackGradientAlignment;
		internal const AppearancePropFlags ImageBackgroundProps = AppearancePropFlags.AllImageBackgroundProps;
		private System.Windows.Forms.Timer controlBoxTimer;
		private ShowSystemMenuInfo cachedShowSystemMenuInfo;
		private System.Windows.Forms.Timer minimizedMdiChildTimer;
		private bool updatingFormRegion;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private NativeWindowMethods.HookProc hookCallBack;
		private IntPtr cachedParentMenu = IntPtr.Zero;
		private Image[] cachedBitmaps = new Image[45];
		private Stream[] cachedBitmapStreams = new Stream[45];
		private Size imageSizeSmall = new Size(16, 16);
		private UltraFormDockArea[] dockAreas = new UltraFormDockArea[4];
		private int lastGlassExtensionHeight = -1;
		private IntPtr lastRestoredParentMenu = IntPtr.Zero;
		private IntPtr hookHandle = IntPtr.Zero;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraFormManager"/> class.
		/// </summary>
        public UltraFormManager()
		{
			try
			{
				// This may be null when a FileNotFoundException is raised, which happens while
				// serializing; code that reads the license has to allow for null.
				this.license = LicenseManager.Validate(typeof(UltraFormManager), this) as UltraLicense;
			}
			catch (FileNotFoundException)
			{
				// We will get this when serializing. Since we cant set a property in
				// this constructor - we will have to check whether the license
				// is null in the serialization code
			}

            this.Initialize();

			// These static subscriptions keep the manager alive until Dispose removes them, so
			// every manager needs to be disposed.
			XPThemes.ThemeChanged += new EventHandler(this.OnThemeChanged);
			Office2007ColorSchemeChangedNotifier.ColorSchemeChanged += new EventHandler(this.OnOffice2007ColorSchemeChanged);
			Infragistics.Win.WindowsVistaColorTable.ColorSchemeChanged += new System.EventHandler(this.OnOffice2007ColorSchemeChanged);
			Office2010ColorSchemeChangedNotifier.ColorSchemeChanged += new EventHandler(this.OnOffice2010ColorSchemeChanged);
			Office2013ColorSchemeChangedNotifier.ColorSchemeChanged += new EventHandler(this.OnOffice2013ColorSchemeChanged);
		}
        
		/// <summary>
		/// Constructor with standard IContainer.
		/// </summary>
		/// <param name="container">An object that implements <see cref="System.ComponentModel.IContainer"/>, typically an <see cref="UltraFormManager"/>.</param>
        public UltraFormManager(IContainer container) : this()
        {
            this.container = container;
            // A null container is allowed; in that case the manager is just not added to any
            // container.
            if( this.container != null )
            {
                this.container.Add(this);
            }
        }

		#endregion // Constructors

		#region About

		/// <summary>
		/// Opens the About dialog.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Clicking the Ellipses button in the property grid's value area opens the dialog box.
		/// </p>
		/// </remarks>
		[DesignOnly(true), LocalizedDescription("LD_UltraFormManager_P_About")]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Editor(typeof(AboutDialogEditor),typeof(UITypeEditor))]
		[ParenthesizePropertyName(true)]
		public object About
		{
			get
			{
				return null;
			}
		}
		#endregion //About

		#region License
		
		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion //License

		#region BeginUpdate
		
		/// <summary>
		/// Suspends automatic redrawing of objects managed by the UltraFormManager.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Calling this method prevents objects managed by the UltraFormManager,
		/// such as the <see cref="UltraFormDockArea">UltraFormDockAreas</see>, from updating
		/// whenever events occur. Setting a property value or using a programmatic method are
		/// examples of events that update objects managed by the UltraFormManager control. By default,
		/// updating is not suspended.
		/// </para>
		/// <para class="body">
		/// The <see cref="EndUpdate(bool)"/> method allows normal redrawing activity to resume. Your application should
		/// resume normal drawing operations for the UltraFormManager's objects when the code execution has
		/// completed successfully or if an exception occurs; otherwise it will appear as if the
		/// objects owned by the control have stopped responding. To protect the code from
		/// exceptions it is recommended that you use the try/finally blocks. By wrapping the
		/// BeginUpdate method call in a try statement and
		/// placing the EndUpdate in the finally block, you guarantee that, if there is an
		/// exception, the EndUpdate method will be called before processing exits the method in
		/// which the BeginUpdate is called.
		/// </para>
		/// </remarks>
		public override void BeginUpdate()
		{
			base.BeginUpdate ();

			if (this.dockAreas != null)
			{
				// Empty dock-area slots are skipped; the array always has four entries, but they
				// are filled only when areas are created.
				foreach (UltraFormDockArea area in this.dockAreas)
				{
					if (null != area)
						area.BeginUpdate();
				}
			}
		}
		#endregion BeginUpdate

		#region CreateComponentRole

		/// <summary>
		/// Returns a ControlRole used by the AppStyling framework 
		/// </summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new UltraFormManagerRole(this);		
		}
		#endregion CreateComponentRole

		#region ChangeControlsEnabledState

		/// <summary>
		/// Invoked when the control's Enabled state has changed.
		/// </summary>
		protected override void ChangeControlsEnabledState()
		{
			this.SyncAssociatedObjectsEnabledState();
		}
		#endregion ChangeControlsEnabledState

		#region ChangeControlsVisibleState

		/// <summary>
		/// Invoked when the control's Visible state has changed.
		/// </summary>
		protected override void ChangeControlsVisibleState()
		{
			this.SyncAssociatedObjectsVisibleState();
		}
		#endregion ChangeControlsVisibleState

		#region DirtyChildElements

		private bool isInDirtyChildElements = false;

		/// <summary>
		/// Forces the manager to reposition and refresh the developer's Form when the element is next rendered.
		/// </summary>
		protected override void DirtyChildElements()
		{
			// Prevent reentrant calls
			//
			if (this.isInDirtyChildElements)
				return;

			// The flag is set before ResetCachedResolvedStyle, so a call back into this method
			// from the style reset returns at once instead of recursing.
			this.isInDirtyChildElements = true;
			this.FormStyleSettings.ResetCachedResolvedStyle();


			try
			{
				DrawUtility.BeginGraphicsCaching();

				if (this.form == null || this.IsUpdating)
					// Finally block will reset flag
					//
					return;

				for (int l = 0; l < 4; l++)
					if (this.dockAreas[l] != null)
						this.dockAreas[l].DirtyChildElements();
			}
			finally
			{
				DrawUtility.EndGraphicsCaching();

				this.isInDirtyChildElements = false;
			}
		}
		#endregion DirtyChildElements

		#region Dispose

		private bool isDisposing = false;
		
		/// <summary>
		/// Releases all the resources that are used by the object.
		/// </summary>
		/// <param name="disposing">If true then dispose of any internally managed resources, otherwise just dispose of any unmanaged resources.</param>
		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
                // IsDisposing is set first, so code that runs during the teardown below can tell
                // that disposal is in progress.
                this.isDisposing = true;

                if (null != this.controlBoxTimer)
                {
                    this.controlBoxTimer.Stop();
                    this.controlBoxTimer.Dispose();
                    this.controlBoxTimer = null;
                }

				this.SetNonManagedActiveMdiChildForm( null );

				try 
				{
					// Unmanaged-code permission is asserted only where Utilities.CanAssert allows
					// it; any failure while removing the subclassers is swallowed so that disposal
					// goes on.
					SecurityPermission securityPermission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
					if ( Utilities.CanAssert )
						securityPermission.Assert();

					this.DeactivateMdiSubClassers();
					this.DeactivateFormSubClasser(true);

					SecurityPermission.RevertAssert();
				} 
				catch (Exception) 
				{}

				try
				{
					this.DisposeUserPrefChanged( );
				} 
				catch ( Exception ) { }

				this.ClearBitmapCache(true);

				this.UnhookFormEvents();

				this.UnhookDesignerEvents();

				this.UnhookEndInitForm();

				this.UnhookEndInitUserControl();			

				if ( null != this.form )
				{
					this.UnregisterForm();
					this.form = null;
				}
					
				XPThemes.ThemeChanged -= new EventHandler(this.OnThemeChanged);
				Office2007ColorSchemeChangedNotifier.ColorSchemeChanged -= new EventHandler(this.OnOffice2007ColorSchemeChanged);
				Infragistics.Win.WindowsVistaColorTable.ColorSchemeChanged -= new System.EventHandler(this.OnOffice2007ColorSchemeChanged);
				Office2010ColorSchemeChangedNotifier.ColorSchemeChanged -= new EventHandler(this.OnOffice2010ColorSchemeChanged);
				Office2013ColorSchemeChangedNotifier.ColorSchemeChanged -= new EventHandler(this.OnOffice2013ColorSchemeChanged);

				if ( null != this.suppressGlowDictionary )
				{
					this.suppressGlowDictionary.Clear();
					this.suppressGlowDictionary = null;
				}

				if ( null != this.tabbedMdiManager )
				{
					this.tabbedMdiManager.EnabledChanging -= new EventHandler( this.OnTabbedMdiManagerEnabledChanging );
					this.tabbedMdiManager.EnabledChanged -= new EventHandler( this.OnTabbedMdiManagerEnabledChanged );
					this.tabbedMdiManager = null;
				}

				if ( null != this.formStyleSettings )
					this.formStyleSettings.Metrics.UnhookUserPreferenceChanged();

				this.isDisposed				 = true;

                // The hook is removed whether or not disposing is true, because it is not a
                // managed resource.
                this.RemoveHook();
			}
			else
			{
                this.RemoveHook();
			}

            // The images are always disposed
            //
            this.DisposeControlBoxImage();
            this.DisposeMdiChildControlBoxImage();

			if ( null != this.formStyleSettings )
			{
				this.formStyleSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.formStyleSettings.Dispose();
			}

			// Clean up the glow manager
			//
			if ( this.glowManager != null )
			{
				this.glowManager.Dispose();
				this.glowManager = null;
			}


			base.Dispose (disposing);

			if (disposing)
			{
				// The Disposed event is raised only after base.Dispose has finished, and only when
				// disposing explicitly.
				EventHandler handler = (EventHandler)Events[EVENT_DISPOSED];
				if (handler != null)
					handler(this, EventArgs.Empty);
			}
		}
		#endregion Dispose

		#region EndUpdate

		/// <summary>
		/// Resumes automatic redrawing of UltraFormManager objects after<see cref="BeginUpdate()"/> suspended it.
		/// </summary>
		/// <param name="invalidate">If True then forces the control to invoke the Paint method
		/// after the EndUpdate method resumes drawing. Specify the region to invalidate by
		/// setting the rectangle's parameters. If no rectangle is specified, the entire client
		/// area is invalidated.</param>
		/// <remarks>
		/// <para class="body">
		/// The EndUpdate method resumes normal redrawing of the objects managed by the UltraFormManager.
		/// Before calling this method it is recommended that you call BeginUpdate. These methods
		/// are generally used in conjunction to allow efficient use of memory when you are
		/// performing multiple operations on the control that cause redrawing, such as setting
		/// property values.
		/// </para>
		/// </remarks>
		public override void EndUpdate(bool invalidate)
		{
			base.EndUpdate (invalidate);

			// Invalidating marks all the metrics dirty before the child elements are dirtied, so
			// the repaint uses freshly measured sizes.
			if (invalidate)
			{
				if ( null != this.formStyleSettings ) 
					this.formStyleSettings.DirtyAllMetrics();

				this.DirtyChildElements();
			}

			if (this.dockAreas != null)
			{					
				foreach (UltraFormDockArea area in this.dockAreas)
				{
					if (null != area)
						area.EndUpdate(invalidate);
				}
			}
		}
		#endregion EndUpdate

		#region InvalidateControls

		/// <summary>
		/// Invalidates the associated controls causing them to be redrawn.
		/// </summary>
		protected override void InvalidateControls()
		{
			// Without a form there are no dock areas to invalidate.
			if (this.form == null)
				return;


			for (int k = 0; k < 4; k++)
				if (this.dockAreas[k] != null)                
					this.dockAreas[k].Invalidate();
		}
		#endregion InvalidateControls

		#region OnPropertyChanged

		/// <summary>
		/// Invoked when any property of the object has been changed.
		/// </summary>
		/// <param name="e">A <see cref="PropertyChangedEventArgs"/> that has the data related to the event.</param>
		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			// Only changes raised by this manager are forwarded; changes from sub-objects reach
			// the base class without that handling.
			if (e.ChangeInfo.Source == this)
			{
				if ( null != this.formStyleSettings )
				{
					this.formStyleSettings.ProcessManagerPropertyChange( e.ChangeInfo );
				}
				if ((e.ChangeInfo.PropId is FormStyleSettingsPropertyIds))
				{
					FormStyleSettingsPropertyIds id = (FormStyleSettingsPropertyIds)e.ChangeInfo.PropId;
					if (id == FormStyleSettingsPropertyIds.Style)
					{
						UltraFormStyleUtils.DirtyCachedPropertyVals(this);
						this.DirtyChildElements();
						this.RefreshPreferredViewStyleOnSiblingComponents( );
					}
				}
				else
				{
					if ((e.ChangeInfo.PropId is UltraControlPropIds))
					{
						this.DirtyChildElements();
						UltraControlPropIds id = (UltraControlPropIds)e.ChangeInfo.PropId;
						// A change to the theme properties can change the border style, so the
						// toolbar form border is brought back into line.
						if ( id == UltraControlPropIds.UseOsThemes || id == UltraControlPropIds.SupportThemes )
							this.SynchronizeToolbarFormBorderStyle( );
					}
				}
			}

			base.OnPropertyChanged(e);
		}
		#endregion OnPropertyChanged

		#region Site
		/// <summary>
		/// Gets or sets the System.ComponentModel.ISite associated with the UltraFormManager.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The property is hidden from the PropertyGrid.
		/// </p>
		/// </remarks>
		[Browsable (false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ISite Site
		{
			get { return base.Site; }
			set
			{
				// The designer events and the form registration are released before the site is
				// cleared, because they are linked to the current site.
				if (value == null)
				{
					this.UnhookDesignerEvents();
					this.UnregisterForm();
				}

				base.Site = value;

				if ( null != value && value.DesignMode )
				{
					IDesignerHost host = value.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
					
					// If the component is added to the design surface after the load has completed, 
					// OnManagerAddedAfterLoad is invoked asynchronously on the root component.
					if ( null != host && ! host.Loading 
						&& null != host.Container
						&& host.Container.Components.Count > 0 )
					{
						ContainerControl root = host.Container.Components[0] as ContainerControl;
						if ( null != root )
							root.BeginInvoke( new MethodInvoker( this.OnManagerAddedAfterLoad ) );
					}
				}
			}
		}
		#endregion //Site

		#region Visible

		/// <summary>
		/// Gets or sets a value indicating whether the UltraFormManager is visible.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Changing this property synchronizes the border style of the form.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraFormManager_P_Visible")]
		[DefaultValue(true)]
        public override bool Visible
		{
			get { return base.Visible; }
			set 
			{ 
				// The border is synchronized only when the value really changes, because it can
				// alter the form's frame.
				if (value != base.Visible)
				{
					base.Visible = value;
					this.SynchronizeFormBorderStyle(false);
				}
			}
		}

		#endregion // Visible

		#region ActiveMdiChildManager

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal UltraFormManager ActiveMdiChildManager
		{
			get { return this.activeMdiChildManager; }
			set
			{
				// Setting it to itself.
				//
				if ( value == this )
				{
					throw new System.InvalidOperationException( SR.GetString( "LE_V2_Exception_119" ) );
				}

				// Redraw stays off while the child manager is swapped and the previous one is
				// unhooked, and the finally block turns it back on even if the swap throws.
				this.SetRedraw( false );

				try
				{
					// Save the active mdi child manager so it can be unhooked from this manager.
					// 
					UltraFormManager prevActiveMdiChildManager = this.activeMdiChildManager ;

					this.InternalSetActiveMdiChildManager( value, false );

					// Remove the back pointer (the mdi parent manager) on the previous active mdi child
					// manager since it is no longer active.
					// 
					if ( null != prevActiveMdiChildManager )
					{
						// The back pointer is cleared only if the previous child still points at
						// this manager, so a child that has already been moved under another
						// parent keeps its new link.
						if ( prevActiveMdiChildManager.MdiParentManagerInternal == this )
							prevActiveMdiChildManager.InternalSetMdiParentManager( null );
	
						// Ensure that the previous manager redraws
						prevActiveMdiChildManager.DirtyAllElements( );
					}
				}
				finally
				{
					this.SetRedraw( true );
				}
			}
		}

		#endregion ActiveMdiChildManager

		#region Appearances

		private Infragistics.Win.AppearancesCollection appearances = null;
       
		/// <summary>
		/// Gets the collection of Appearance objects which are to be used when rendering the UltraFormManager.
		/// </summary>
		[LocalizedDescription("LD_UltraFormManager_P_Appearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Infragistics.Win.AppearancesCollection Appearances
		{
			get
			{
				if ( this.appearances == null )
				{
					this.appearances = new Infragistics.Win.AppearancesCollection( (IImageListProvider)null );
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
		}

		/// <summary>
		/// Determines whether the appearances collection should be serialized.
		/// </summary>
		/// <returns>Boolean indicating whether the property should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAppearances()
		{
			// An empty or never-created collection is not serialized.
			if ( this.appearances != null && this.appearances.Count > 0 )
				return true;

			return false;
		}

		/// <summary>
		/// Resets the Appearances to default values if there are any within the collection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetAppearances()
		{
			if ( this.appearances != null )
			{
				// The handler is detached before the collection is dropped, so an orphaned
				// collection cannot raise changes into this manager.
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler ;
				this.appearances = null;
			}
		}

		#endregion

		#region Form

		/// <summary>
		/// Gets or sets the form managed by the UltraFormManager.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public System.Windows.Forms.Form Form
		{
			get { return this.form; }
			set
			{
				if (value != this.form)
				{
					// Once a form has been set while BeginInit was running in design mode, the
					// form can never be replaced.
					if (this.containerSetOnAncestorForm)
						throw new System.NotSupportedException(SR.GetString("LE_V2_Exception_112"));

					if (value != null)
					{
						try
						{
							this.VerifyNotAlreadyManaged(value);
						}
						catch 
						{ 
							// In design mode the exception is ignored.
							// 
							if ( !this.DesignMode )
								throw;
							// In design mode a form that is already managed is silently ignored,
							// and this manager keeps its current form.
							return;
						}
					}

					// If the hidden-controls container differs from the one found through
					// FindContainer, it is detached now, and its controls are moved to the new
					// parent further down before it is disposed.
					Control parentForHiddenContainedControls = this.FindContainer();
					Control secondContainerForHiddenContainedControls = this.GetParentForHiddenContainedControls();
					if (secondContainerForHiddenContainedControls == parentForHiddenContainedControls)
						secondContainerForHiddenContainedControls = null;
					else
						secondContainerForHiddenContainedControls.Parent = null;

					if (this.form != null)
					{
						this.UnhookFormEvents();                        
						this.DestroyDockingAreas();

						this.UnregisterForm();
                        if (this.IsFormRounded)
                        {
                            // While the old form is being released, a rounded form is forced back
                            // to the standard border so it does not keep the custom region; the
                            // previous flag value is restored afterwards.
                            bool forceStandardDisplayStyle = this.forceStandardDisplayStyle;
                            this.forceStandardDisplayStyle = true;

                            try
                            {
                                this.SynchronizeFormBorderStyle(false);
                            }
                            finally
                            {
                                this.forceStandardDisplayStyle = forceStandardDisplayStyle;
                            }
                        }

						this.form = null;
					}
					else if (this.initializing == false)
						this.DestroyDockingAreas();

					for (int i = 0; i < 4; i++)
					{

						UltraFormDockArea dockArea = this.dockAreas[i];
						if (dockArea == null)
						{
							continue;                        
						}

						// Dock areas that still point at the container being disposed have their
						// reference cleared, so they do not keep hold of a disposed control.
						Control secondContainer = dockArea.GetParentForHiddenContainedControls(false);
						if (secondContainer == secondContainerForHiddenContainedControls)
						{
							// ClearParentForHiddenContainedControls sets the parent for hidden contained controls to null
							//
							dockArea.ClearParentForHiddenContainedControls(); 
						}
					}

					this.InitializeForm(value);

					this.form = value;

					if (this.Initialized)
					{
						if (value != null)
						{
							this.CheckForFillControl(value);

							if ( this.ShouldCreateDockingAreas )
								this.CreateDockingAreas(value);

							parentForHiddenContainedControls = this.GetParentForHiddenContainedControls();
						}
					}
					else
					{
						if (null != value)
						{
							parentForHiddenContainedControls = this.FindContainer();
						}
					}

					if (secondContainerForHiddenContainedControls != null)
					{
						if (parentForHiddenContainedControls != null)
						{
							parentForHiddenContainedControls.SuspendLayout();

							// Use a reverse loop since the control is removed
							// from its parent when we reset its parent.
							//
							for (int i=secondContainerForHiddenContainedControls.Controls.Count-1; i>=0; i--)
							{
								Control c = secondContainerForHiddenContainedControls.Controls[i];
								c.Parent = parentForHiddenContainedControls;
							}

							parentForHiddenContainedControls.ResumeLayout(false);
						}

						// dispose the hidden containers
						//
						secondContainerForHiddenContainedControls.Dispose();
					}

					this.CheckIfMdiClientSubclasserNeeded(this.Form);

					if (null != this.formStyleSettings)
						this.formStyleSettings.Metrics.Dirty(FormStyleSettings.UltraFormMetricsFlags.Form);

					this.SynchronizeFormBorderStyle(false);
					if ( null != value )
					{
						// The hook is installed only while the new form has no handle yet,
						// presumably so its creation can be seen; clearing the form removes the
						// hook.
						if ( !value.IsHandleCreated )
						{
							this.InstallHook();
						}
					}
					else
					{
						this.RemoveHook();
					}
				}
			}
		}

		/// <summary>
		/// Determines whether the Form property should be serialized.
		/// </summary>
		/// <returns>Boolean indicating whether the property should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeForm()
		{
			return this.form != null;
		}

        /// <summary>
        /// Resets the Form to default values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetForm()
        {
            if (this.form != null)
                this.Form = null;
        }

		#endregion Form

		#region MdiParentManager

        // Internal so that the mdi parent manager cannot be set by other applications.
        //
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal UltraFormManager MdiParentManagerInternal
		{
			get 
			{
				return this.mdiParentManager; 
			}
			set
			{
				if ( value != this.mdiParentManager )
				{
					// Setting it to itself.
					//
					if ( value == this )
					{
						throw new System.InvalidOperationException( SR.GetString( "LE_V2_Exception_119" ) );
					}

					// Setting ActiveMdiChildManager on the old and new parents keeps both sides of
					// the link consistent, because that setter also clears the previous child's
					// back pointer.
					if ( null != this.mdiParentManager )
						this.mdiParentManager.ActiveMdiChildManager = null;
							
					if ( null != value )
						value.ActiveMdiChildManager = this;
				}
			}
		}

		#endregion MdiParentManager

		#region FormStyleSettings

		/// <summary>
		/// Gets an object that holds style setting information for the UltraFormManager.
		/// </summary>
		[LocalizedDescription("LD_UltraFormManager_P_FormStyleSettings")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FormStyleSettings FormStyleSettings
		{
			get 
			{ 
				if ( null == this.formStyleSettings )  
				{
				    // use this so that it hooks up the propchange handler
					//
					this.formStyleSettings = new FormStyleSettings( this );
					this.formStyleSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.formStyleSettings; 
			}
		}

		internal bool HasFormStyleSettings
		{
			get
			{
				return null != this.formStyleSettings;
			}
		}

		internal bool ShouldSerializeFormStyleSettings()
		{
			return this.HasFormStyleSettings && this.formStyleSettings.ShouldSerialize();
		}

		#endregion //FormStyleSettings

		#region ShowToolTips

		private bool showToolTips = true;

		/// <summary>
		/// Gets or sets a value that indicates if tooltips should be displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraFormManager_P_ShowToolTips")]
		[LocalizedCategory("LC_Behavior")]
		public bool ShowToolTips 
		{
			get { return this.showToolTips; }
			set 
			{ 
				if (value != this.showToolTips)
				{
					this.showToolTips = value;
					this.NotifyPropChange(UltraFormManagerPropertyIds.ShowToolTips );
				}
			}
		}

		/// <summary>
		/// Determines whether the ShowToolTips property should be serialized.
		/// </summary>
		/// <returns>Boolean indicating whether the property should be serialized.</returns>
		protected bool ShouldSerializeShowToolTips()
		{
			// Only false, the non-default value, is serialized.
			return !this.showToolTips;
		}

		/// <summary>
		/// Resets the ShowToolTips property to the default property value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowToolTips()		
		{
			this.ShowToolTips = true;
		}

		#endregion //ShowToolTips

		#region ShouldCreateDockingAreas

		/// <summary>
		/// Property: Indicates whether the form manager should create docking areas for the form.
		/// </summary>
		protected internal virtual bool ShouldCreateDockingAreas
		{
			get
			{
				return true;
			}
		}

		#endregion // ShouldCreateDockingAreas

		#region Internal Properties

		#region ActiveMdiChildForm

		internal System.Windows.Forms.Form ActiveMdiChildForm
		{
			get
			{
				Form form = this.Form;

				if ( null == form )
					return null;

				return form.ActiveMdiChild;
			}
		}
		#endregion ActiveMdiChildForm

		#region ContainersMdiParentFormManager

		internal UltraFormManager ContainersMdiParentFormManager
		{
			get
			{
				Form form = this.form;

				// This returns null until the form has a handle, because the MDI parent is looked
				// up from the handle-backed form.
				if ( null == form || !form.IsHandleCreated )
					return null;

				Form mdi = FormManagerUtilities.GetMdiParent( form );

				if (null == mdi)
					return null;

				return UltraFormManager.FromForm( mdi );
			}
		}
		#endregion ContainersMdiParentFormManager

		#region CurrentFormDisplayStyle

		private FormDisplayStyle currentFormDisplayStyle = FormDisplayStyle.Standard;
		internal FormDisplayStyle CurrentFormDisplayStyle
		{
			get
			{
				return this.currentFormDisplayStyle;
			}
		}

		#endregion CurrentFormDisplayStyle
		#region DefaultBackColor

		internal Color DefaultBackColor
		{
			get
			{
				// The form's own colors are used when there is one; otherwise the system control
				// colors are used.
				if (null != this.form)
					return this.form.BackColor;

				return SystemColors.Control;
			}
		}

		#endregion DefaultBackColor
		#region DefaultForeColor

		internal Color DefaultForeColor
		{
			get
			{
				if (null != this.form)
					return this.form.ForeColor;

				return SystemColors.ControlText;
			}
		}

		#endregion DefaultForeColor
		#region DesignerHost
		
		internal IDesignerHost DesignerHost
		{
			get 
			{ 
				return this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			}
		}

		#endregion DesignerHost
		#region DesignModeBeginInitCalled

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool DesignModeBeginInitCalled 
		{
			get
			{
				return this.designModeBeginInitCalled;
			}

			set
			{	
				//only set the first time, never needs to be reset
				//
				if (this.designModeBeginInitCalled)
					return;

				this.designModeBeginInitCalled = true;

				//if we have a form set this flag
				//
				if (null != this.form)
					this.containerSetOnAncestorForm = true;
			}
		}

		#endregion DesignModeBeginInitCalled
		#region DesignerEventService
		
		internal IDesignerEventService DesignerEventService
		{
			get 
			{ 
				return this.GetService(typeof(IDesignerEventService)) as IDesignerEventService;
			}
		}

		#endregion DesignerEventService
		#region DrawCaptionAsActive

		internal bool DrawCaptionAsActive 
		{
			get 
			{
				// Forcing the active caption overrides both form activation and application
				// activation.
				if (this.forceDrawCaptionAsActive)
					return true;

				if (this.IsFormActiveInternal == false)
					return false;

				return this.IsApplicationActive;
			}
		}

		#endregion DrawCaptionAsActive
		#region ForceDrawCaptionAsActive

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool ForceDrawCaptionAsActive 
		{
			get { return this.forceDrawCaptionAsActive; }
			set
			{
				this.forceDrawCaptionAsActive = value;
			}
		}

		#endregion // ForceDrawCaptionAsActive
		#region CurrentFormWindowState

		internal System.Windows.Forms.FormWindowState CurrentFormWindowState
		{
			get 
			{ 
				return this.cachedFormWindowState;
			}
		}

		#endregion CurrentFormWindowState
		#region Initialized

		internal bool Initialized 
		{ 
			get { return !this.initializing; }
		}
		#endregion Initialized

		#region Initializing

		internal bool Initializing
		{ 
			get { return this.initializing; }
		}
		#endregion Initializing

		#region IsApplicationActive

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool IsApplicationActive
		{
			get 
			{ 
				return this.isApplicationActive; 
			}
			set 
			{ 
				// The caption area is repainted only when activation really flips, which avoids
				// redundant redraws.
				if (value != this.isApplicationActive)
				{
					this.isApplicationActive = value;
					this.InvalidateControls();

					this.FormStyleSettings.DirtyUltraFormCaptionAreaElement( );
				}
			}
		}
		#endregion IsApplicationActive

		#region IsDisposed

		internal bool IsDisposed
		{
			get
			{
				return this.isDisposed;
			}
		}

		#endregion IsDisposed

		#region IsDisposing

		internal bool IsDisposing
		{
			get
			{
				return this.isDisposing;
			}
		}
		#endregion // IsDisposing

		#region IsFormRounded

		internal bool IsFormRounded 
		{
			get
			{
				// At design time the resolved style from the settings is used, because
				// CurrentFormDisplayStyle is only the value that was last applied, and it starts
				// out as Standard.
				FormDisplayStyle fds = this.IsFormBeingDesigned ? 
					this.FormStyleSettings.FormDisplayStyleResolved : this.CurrentFormDisplayStyle;

				if (fds == FormDisplayStyle.Standard)
					return false;

				// Tabbed MDI children are never drawn rounded, even with a non-standard display
				// style.
				return !this.IsTabbedMdiChild;
			}
		}

		#endregion IsFormRounded
		#region IsInherited

		internal bool IsInherited
		{
			get
			{
				IInheritanceService iInheritanceService = this.GetService(typeof(IInheritanceService)) as IInheritanceService;
				// The manager counts as inherited only when a designer inheritance service is
				// present and reports Inherited; at run time this is always false.
				if (iInheritanceService != null)
				{
					InheritanceAttribute inheritanceAttribute = iInheritanceService.GetInheritanceAttribute(this);
					if (inheritanceAttribute != null && inheritanceAttribute.Equals(InheritanceAttribute.Inherited))
					{
						return true;
					}
				}

				return false;
			}
		}

		#endregion IsInherited

		#region IsInResize

		internal bool IsInResize
		{
			get
			{
				return this.isInResize;
			}
		}

		#endregion IsInResize
		#region IsNonOffice2000Style
		internal bool IsNonOffice2000Style
		{
			get
			{
				return this.StyleResolved != UltraFormStyle.Office2000;
			}
		}
		#endregion IsNonOffice2000Style
		#region IsTabbedMdi

		internal bool IsTabbedMdi
		{
			get
			{
				Infragistics.Win.UltraWinTabs.ITabbedMdiManager tabbedMdiManager;

				// A child manager asks its MDI parent manager, so parent and children always agree
				// on whether tabbed MDI is in effect.
				if (this.mdiParentManager != null)
					return this.mdiParentManager.IsTabbedMdi;
				else
				{
					tabbedMdiManager = null;

					if ( this.form != null )
					{
						Form childForm = this.Form;

						// For an MDI child the lookup is done on its MDI parent, because the
						// tabbed manager is attached to the container form.
						if ( childForm != null && childForm.IsMdiChild )
							childForm = childForm.MdiParent;

						if ( null != childForm && childForm.IsMdiContainer )
							tabbedMdiManager = Infragistics.Win.UltraWinTabs.MdiParentManager.GetTabbedMdiManager( childForm );
					}
				}

				// Cache this since this could create a temporary control
				if ( tabbedMdiManager != this.tabbedMdiManager )
				{
					if ( this.tabbedMdiManager != null )
					{
						this.tabbedMdiManager.EnabledChanging -= new EventHandler( this.OnTabbedMdiManagerEnabledChanging );
						this.tabbedMdiManager.EnabledChanged -= new EventHandler( this.OnTabbedMdiManagerEnabledChanged );
					}
					
					this.tabbedMdiManager = tabbedMdiManager;

					if ( this.tabbedMdiManager != null )
					{
						this.tabbedMdiManager.EnabledChanging += new EventHandler( this.OnTabbedMdiManagerEnabledChanging );
						this.tabbedMdiManager.EnabledChanged += new EventHandler( this.OnTabbedMdiManagerEnabledChanged );
					}
				}
				

				return null != this.tabbedMdiManager && this.tabbedMdiManager.Enabled;
			}
		}
		#endregion IsTabbedMdi
		#region IsTabbedMdiChild

		internal bool IsTabbedMdiChild
		{
			get
			{
				Form form = this.Form;

				if (form == null)
					return false;

				return form.IsMdiChild && this.IsTabbedMdi;
			}
		}
		#endregion IsTabbedMdiChild
		#region LastNCHitTestCode

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal int LastNCHitTestCode
		{
			get
			{
				return this.lastNCHitTestCode; 
			}
			set
			{
				this.lastNCHitTestCode = value;
			}
		}

		#endregion LastNCHitTestCode
		#region Loading

		internal bool Loading 
		{ 
			get { return this.loading; }
		}
		#endregion Loading

		#region MenuFont

		internal Font MenuFont
		{
			get
			{
				// The system menu font is read once and then cached; later system setting changes
				// are not picked up here.
				if (null == this.menuFont)
					this.menuFont = SystemInformation.MenuFont;

				return this.menuFont;
			}
		}

		#endregion MenuFont
		#region NewMdiChildInitializing

		internal UltraFormManager NewMdiChildInitializing
		{
			get
			{
				return this.newMdiChildInitializing;
			}
		}

		#endregion NewMdiChildInitializing

		#region ProcessingSysCommand

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool ProcessingSysCommand 
		{
			get
			{
				return this.processingSysCommand;
			}
			set
			{
				// Clearing or setting the flag straight away flushes any invalidation that was
				// held back while a system command was being processed.
				this.processingSysCommand = value;
				this.ProcessPendingInvalidation();
			}
		}
		#endregion // ProcessingSysCommand

		#region IToolbarsManagerMembers

		#region RoundedFormBorderWidth

		int IToolbarsManager.RoundedFormBorderWidth
		{
			get
			{
				// The interface always reports the border width for the Normal window state,
				// whatever the current state; the internal property uses the actual state.
				int faceWidth = this.GetRoundedFormBorderWidth(System.Windows.Forms.FormWindowState.Normal);
				return faceWidth;
			}
		}
		#endregion // RoundedFormBorderWidth


		#endregion // IToolbarsManagerMembers		

		#region RoundedFormBorderWidth

		internal int RoundedFormBorderWidth
		{
			get
			{
                int faceWidth = this.GetRoundedFormBorderWidth(this.FormWindowState);
				return faceWidth;
			}
		}

		#endregion //RoundedFormBorderWidth

		#endregion Internal Properties
	}
}
