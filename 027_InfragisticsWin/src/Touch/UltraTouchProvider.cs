using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using System.IO;

using Infragistics.Shared;
using Infragistics.Win;


namespace Infragistics.Win.Touch
{
	/// <summary>
	/// Toolbox item that provides the TouchMetricsEnabled of its child tools.
	/// </summary>
	[ToolboxItemFilter("System.Windows.Forms", System.ComponentModel.ToolboxItemFilterType.Allow)]
	[ToolboxBitmapAttribute(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraTouchProvider.png")]
	[Designer("Infragistics.Win.Touch.Design.UltraTouchProviderDesigner, Infragistics.Win.Design, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[LicenseProvider(typeof(UltraLicenseProvider))] 
	[UltraLicense("UltraTouchProvider")]
	[LocalizedDescription("LD_UltraTouchProvider")]
	public class UltraTouchProvider : UltraComponentBase, IUltraLicensedComponent, ITouchProvider, IImageListProvider, ISupportInitialize
	{
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public UltraTouchProvider()
        {
            try
            {
                // A FileNotFoundException while validating the license is ignored, which leaves
                // license null. Any other licensing exception propagates out of the constructor.
                this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraTouchProvider), this) as UltraLicense;
            }
            catch (FileNotFoundException)
            { }
        }

		/// <summary>
		/// Constructor that adds the instance to the specified container.
		/// </summary>
		/// <param name="container">The <see cref="System.ComponentModel.IContainer"/> to add this instance.</param>
		public UltraTouchProvider(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		#endregion // Constructors		

		#region Private Members

		// License object reference
		private UltraLicense license;

        #region Tooltip

        // Reference to the form or control we are contained in
		private ContainerControl				containingControl;

		#endregion Tooltip

		// True if we are in the process of being initialized.
		private bool										initializing;

		#endregion Private Members

		#region Public Properties

		#region Behavior

		#region License (IUltraLicensedComponent Implementation)

		/// <summary>
		/// Property used to hide this property from the licensed designers    
		/// because we can't hide properties inherited from Component.
		/// </summary>
		[Browsable(false), DefaultValue(null)]
		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}
		#endregion // License (IUltraLicensedComponent Implementation)

		#region About

		/// <summary>
		/// Hide this property from the designer     
		/// because we can't hide inherited properties.
		/// </summary>
		[DesignOnly(true)]
		[LocalizedDescription("LD_UltraTouchProvider_P_About")]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
		public object About { get { return null; } }
		#endregion // About

		#endregion //Behavior

		#endregion //Public Properties

		#region Public Methods

		#region Tooltip

		#region Overrides

		#region Dispose
		/// <summary>
		/// Overridden. Cleans up all resources associated with this instance.
		/// </summary>
		/// <param name="disposing">Indicates whether this method is being called as a result of the Dispose method being called.</param>
		protected override void Dispose( bool disposing )
		{
			// Unregister this touch provider from the containing control and the container.
			if ( disposing )
			{
				// Unregisters from the containing control and from the component container, since
				// either can be registered. This override does not call base.Dispose.
				if ( this.containingControl != null )
					TouchProviderManager.UnRegisterTouchProvider( this.containingControl );

				if ( this.Container != null )
					TouchProviderManager.UnRegisterTouchProvider( this.Container );
			}				
		}
		#endregion


		#region Site

		// Provide the DesignerSerializationVisibilityAttribute so the Site
		// will not be serialized.  
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.ComponentModel.ISite Site 
		{ 
			get
			{
				return base.Site;
			} 
			set 
			{ 
				// Unregister the touch provider if the site is being set to null.
				if ( value == null )
				{
					// Both unregistrations run before base.Site is cleared, while Container still
					// returns the old container.
					if ( this.ContainingControl != null )
						TouchProviderManager.UnRegisterTouchProvider( this.containingControl );

					if ( this.Container != null )
						TouchProviderManager.UnRegisterTouchProvider( this.Container );
				}

				base.Site = value;

				// If we are being sited at design-time, then find the containing control
				// and register with it.
				//
				if ( null != value && value.DesignMode )
				{
					// Throws at design time if the designer's container already holds another
					// UltraTouchProvider.
					this.EnsureOnlyOneInstance( );
					this.containingControl	= this.GetContainingControl( );

					// During BeginInit/EndInit, registration is deferred to EndInit.
					if ( ! this.initializing )
						TouchProviderManager.RegisterTouchProvider( this, this.ContainingControl );
				}
			} 
		}

		#endregion // Site

		#region OnPropertyChanged
		/// <summary>
		/// Called after a property value has been changed.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			base.OnPropertyChanged( e );

			// Only property ids of the TouchProviderPropertyIds type are handled here; others are
			// ignored.
			if ( e.ChangeInfo.PropId is TouchProviderPropertyIds )
			{
				TouchProviderPropertyIds propID = (TouchProviderPropertyIds)e.ChangeInfo.PropId;

				// Once a property has been changed, we need to dirty the
				// elements of the controls in the container.
				switch( propID )
				{
					case TouchProviderPropertyIds.Enabled:
					{
						if ( this.ContainingControl != null )
							TouchProviderManager.DirtyUltraControlElementsInContainer( this.ContainingControl, true );
						
						if ( this.Container != null )
							TouchProviderManager.DirtyUltraControlElementsInContainer( this.Container, true );
				
						break;
					}
				}
			}

			
		}
		#endregion

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when an object that is compositied to this one has changed.
		/// </summary>
		protected void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
		}
		#endregion

		#region SubObjectPropChangeHandler

		/// <summary>
		/// Returns an instance of a <see cref="SubObjectPropChangeEventHandler"/>.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get 
			{ 
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler; 
			}
		}

		#endregion // SubObjectPropChangeHandler

		#endregion //Overrides

		#region Enabled

		/// <summary>
		/// True if this touch provider is enabled. The touch enabled controls
		/// that are within the containing control will use touch metrics.
		/// </summary>
		[LocalizedDescription("LD_EditorButtonBase_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				if ( this.enabled != value )
				{
					this.enabled = value;

					this.NotifyPropChange( TouchProviderPropertyIds.Enabled );
				}
			}
		}		
		// We need for detect the non-default value assignment   
		//and serialize accordingly     
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeEnabled( )
		{
			// Enabled defaults to true, so it is serialized only when false.
			return !this.enabled;
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetEnabled()
		{
			this.Enabled = true;
		}


		#endregion // Enabled

		#region ContainingControl

		/// <summary>
		/// Returns or sets the control that contains other Windows Forms
		/// controls that use the touch provider.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable(false)]
		public ContainerControl ContainingControl
		{
			get 
			{ 
				return this.containingControl; 
			}
			set 
			{ 
				// The old registrations are removed before the new container is registered.
				// Registration is skipped while initializing, and EndInit registers later, and at
				// design time, where Site registers the provider.
				if ( this.containingControl != value )
				{
					if ( this.containingControl != null )
						TouchProviderManager.UnRegisterTouchProvider( this.containingControl );

					if ( this.Container != null )
						TouchProviderManager.UnRegisterTouchProvider( this.Container );

					if ( this.initializing == false && this.DesignMode == false )
						TouchProviderManager.RegisterTouchProvider( this, value );

					// Assigned after registering, so a null value is passed to
					// RegisterTouchProvider, where the failed Add makes it return false.
					this.containingControl	= value; 
				}
			}
		}

		// We need for detect the non-default value assignment   
		//and serialize accordingly     
		protected bool ShouldSerializeContainingControl( )
		{
			return ( null != this.containingControl );
		}

		#endregion // ContainingControl

		#region DesignerHost
		internal IDesignerHost DesignerHost
		{
			get
			{
				return this.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
			}
		}
		#endregion //DesignerHost
		

		#region Initialized
		private bool Initialized
		{
			get
			{
				return this.initializing == false;
			}
		}
		#endregion // Initialized

		#endregion // Tooltip

		#endregion // Public Methods

		#region Private Methods

		#region EnsureOnlyOneInstance()
		private void EnsureOnlyOneInstance( )
		{
            IDesignerHost designerHost = this.DesignerHost;

			if ( designerHost is null )
				return;

			if ( designerHost.Container is null )
				return;

			foreach ( object childObj in designerHost.Container.Components )
			{
				if ( childObj is UltraTouchProvider && childObj != this )
					throw new NotSupportedException( Infragistics.Shared.SR.GetString( (CultureInfo)null, "UltraTouchProvider_LE_Exception_2" ) );
			}
		}
		#endregion // EnsureOnlyOneInstance()

		#region GetContainingControl

		private ContainerControl GetContainingControl( )
		{
			// Container is the form or usercontrol which contains the touch provider
			IDesignerHost designerHost = DesignerHost;

			// The first component of the designer host's container is the root component; it is
			// used only if it is a ContainerControl.
			if ( designerHost != null && 
				designerHost.Container != null &&
				designerHost.Container.Components.Count > 0  )
				return designerHost.Container.Components[ 0 ] as ContainerControl;
			else 
				return null;
		}

		#endregion // GetContainingControl

		#endregion Private Methods

        #region Properties

        #region TouchMetricsEnabled

        bool ITouchProvider.TouchMetricsEnabled => this.Enabled;

        #endregion // TouchMetricsEnabled

        #region ImageList

        ImageList IImageListProvider.ImageList
        {
            get { return null; }
        }		
		#endregion // ImageList

		#endregion // Properties

        #region ISupportInitialize implementation
		void System.ComponentModel.ISupportInitialize.BeginInit()
		{
			this.initializing = true;
		}

		void System.ComponentModel.ISupportInitialize.EndInit()
		{
			this.initializing = false;

			// Performs the registration that was skipped while initializing.
			if ( this.ContainingControl != null )
				TouchProviderManager.RegisterTouchProvider( this, this.ContainingControl );
		}
		#endregion // ISupportInitialize implementation

        #region Tooltip

        #region Private Members

        private bool enabled = true;
		
		// Subobject handler used to listen for property changes        
		//from subobjects    
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

        #endregion Private Members

        #endregion Tooltip
    }
}
