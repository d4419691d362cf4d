#region Using directives
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Security.Permissions;

using Infragistics.Shared;
#endregion Using directives

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// (an editor that can display and edit any control that's derived from Control)
	/// </summary>
	[Designer("Infragistics.Win.UltraWinEditors.UltraControlContainerEditorDesigner, Infragistics.Win.Design, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))] 
	[DefaultProperty("RenderingControl")]
	[ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraControlContainerEditor.png")]
	[UltraLicense("UltraControlContainerEditor")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)]
	[LocalizedDescription("LD_UltraControlContainerEditor")]
	public class UltraControlContainerEditor : UltraComponentBase, IUltraLicensedComponent, IProvidesEmbeddableEditor, ISupportInitialize, INamedComponent
	{
		/// <summary>
		/// Holds whatever LicenseManager.Validate returned, cast to UltraLicense; it stays null
		/// when validation threw FileNotFoundException or returned another license type.
		/// </summary>
		private UltraLicense license;
		/// <summary>
		/// Created lazily by the ControlContainerEditor property. Read this field only through that
		/// property, because it is null until first use.
		/// </summary>
		private ControlContainerEditor editor;

		#region INamedComponent

		private string name;
		private bool initializing;
		/// <summary>
		/// Holds the value that NamedComponentManager registers under. Change it only through the
		/// ContainingControl setter or the Site setter, which keep the registration in order.
		/// </summary>
		private ContainerControl containingControl;

		#endregion //INamedComponent

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Initializes an instance of a UltraControlContainerEditor editor.
		/// </summary>
		public UltraControlContainerEditor()
		{
			// A FileNotFoundException from license validation is swallowed so that construction
			// still finishes. In that case the license field stays null, and Dispose allows for
			// that.
			try
			{
                this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraControlContainerEditor), 
                    this) as UltraLicense;
            }
			catch( System.IO.FileNotFoundException )
			{                
			}
		
			// This runs after the license check, so the components container exists whether or not
			// validation succeeded.
			this.InitializeComponent();
		}

		/// <summary>
		/// Initializes an instance of a UltraControlContainerEditor editor.
		/// </summary>
		/// <param name="container">An IContainer that represents the container for the UltraControlContainerEditor.</param>
		public UltraControlContainerEditor( System.ComponentModel.IContainer container ) : this( )
		{
			// Adding the component to the container puts it under the container's disposal and
			// siting. If container is null, this throws NullReferenceException after the editor
			// has already been built.
			container.Add( this );
		}

		#region Container Properties

		#region ApplyOwnerAppearanceToEditingControl

		/// <summary>
		/// Indicates whether the owner's appearance should be applied to the editor's control.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When this property is true, any appearance properties set on the owner where the editor is being used 
		/// will be applied to the editor's EditingControl. In addition, the EditingControl will always 
		/// be preferred over the RenderingControl. The RenderingControl will only be used if the there is no EditingControl 
		/// or if the EditingControl is null.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraControlContainerEditor_P_ApplyOwnerAppearanceToEditingControl")]
		public bool ApplyOwnerAppearanceToEditingControl
		{
			// Every public property forwards to the inner editor. Reading any of them creates that
			// editor if it does not exist yet.
			get { return this.ControlContainerEditor.ApplyOwnerAppearanceToEditingControl; }
			set 
			{ 
				// An unchanged value returns early, so NotifyPropChange is raised only on a real
				// change.
				if (this.ControlContainerEditor.ApplyOwnerAppearanceToEditingControl == value)
					return;

				this.ControlContainerEditor.ApplyOwnerAppearanceToEditingControl = value;
				NotifyPropChange((Enum)ControlContainerPropertyIds.ApplyOwnerAppearanceToEditingControl);
			}
		}

		/// <summary>
		/// Returns whether the property(ApplyOwnerAppearanceToEditingControl) has been changed from its
		/// default value
		/// </summary>
		/// <returns>Boolean indicating whether the property(ApplyOwnerAppearanceToEditingControl) has been changed</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeApplyOwnerAppearanceToEditingControl()
		{
			// The default is true, so only false is serialized. This matches
			// ResetApplyOwnerAppearanceToEditingControl, which sets true.
			return !this.ControlContainerEditor.ApplyOwnerAppearanceToEditingControl;
		}

		/// <summary>
		/// Resets the property(ApplyOwnerAppearanceToEditingControl) to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetApplyOwnerAppearanceToEditingControl() 
		{			
			this.ApplyOwnerAppearanceToEditingControl = true;
		}

		#endregion ApplyOwnerAppearanceToEditingControl

		#region EditingControl

		/// <summary>
		/// The control that allows the user to modify the underlying value (while in EditMode).
		/// </summary>
		/// <seealso cref="RenderingControl"/>
		/// <seealso cref="EditingControlPropertyName"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraControlContainerEditor_P_EditingControl")]
		public System.Windows.Forms.Control EditingControl
		{
			get { return this.ControlContainerEditor.EditingControl; }
			set 
			{ 
				// Comparison is by reference. Assigning the same control again raises no
				// notification.
				if ( this.ControlContainerEditor.EditingControl == value )
					return;

				this.ControlContainerEditor.EditingControl = value;
				NotifyPropChange( ControlContainerPropertyIds.EditingControl );
			}
		}

		/// <summary>
		/// Returns whether the property (EditingControl) has been changed from its default value
		/// </summary>
		/// <returns>Boolean indicating whether the property (EditingControl) has been changed</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeEditingControl()
		{
			// The default is null, so any assigned control is serialized.
			return null != this.ControlContainerEditor.EditingControl;
		}

		/// <summary>
		/// Resets the property (EditingControl) to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetEditingControl() 
		{			
			EditingControl = null;
		}

		#endregion // EditingControl

		#region EditingControlPropertyName

		/// <summary>
		/// The property of the EditingControl that is used when the user modifies 
		/// the underlying value. Default empty string. EditingControl's EditingControlPropertyName
		/// will be used if this is an empty string.
		/// </summary>
		/// <remarks>
		/// <p class="body">When this is an empty string, it will use EditingControl's 
		/// EditingControlProperty that will cause the EditingControl to automatically 
		/// synch with the underlying value without requiring additional code to update
		/// the underlying value from the control. The actual property name will be 
		/// determined at design-time and cached thereafter.</p>
		/// </remarks>
		[Editor("Infragistics.Win.EditingControlPropertyNameUITypeEditor, Infragistics.Win.Design, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraControlContainerEditor_P_EditingControlPropertyName")]
		public string EditingControlPropertyName
		{
			get { return this.ControlContainerEditor.EditingControlPropertyName; }
			set 
			{
				// The string comparison is by value. Setting an equal string is a no-op and raises
				// no notification.
				if ( this.ControlContainerEditor.EditingControlPropertyName == value )
					return;

				this.ControlContainerEditor.EditingControlPropertyName = value;
				NotifyPropChange( ControlContainerPropertyIds.EditingControlPropertyName );
			}
		}

		/// <summary>
		/// Returns whether the property (EditingControlPropertyName) has been changed from its default value
		/// </summary>
		/// <returns>Boolean indicating whether the property (EditingControlPropertyName) has been changed</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeEditingControlPropertyName()
		{
			// Only null counts as the default. An empty string is not null, so it is still
			// serialized.
			return null != this.ControlContainerEditor.EditingControlPropertyName;
		}

		/// <summary>
		/// Resets the property (EditingControlPropertyName) to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetEditingControlPropertyName() 
		{			
			// Reset sets null, not an empty string, so ShouldSerialize returns false afterwards.
			EditingControlPropertyName = null;
		}

		#endregion // EditingControlPropertyName

		#region ApplyOwnerAppearanceToRenderingControl

		/// <summary>
		/// Indicates whether the owner's appearance should be applied to the editor's control.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When this property is true, any appearance properties set on the owner where the editor is being used 
		/// will be applied to the editor's RenderingControl. 
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraControlContainerEditor_P_ApplyOwnerAppearanceToRenderingControl")]
		public bool ApplyOwnerAppearanceToRenderingControl
		{
			get { return this.ControlContainerEditor.ApplyOwnerAppearanceToRenderingControl; }
			set 
			{ 
				if (this.ControlContainerEditor.ApplyOwnerAppearanceToRenderingControl == value)
					return;

				this.ControlContainerEditor.ApplyOwnerAppearanceToRenderingControl = value;
				NotifyPropChange((Enum)ControlContainerPropertyIds.ApplyOwnerAppearanceToRenderingControl);
			}
		}

		/// <summary>
		/// Returns whether the property(ApplyOwnerAppearanceToRenderingControl) has been changed from its
		/// default value
		/// </summary>
		/// <returns>Boolean indicating whether the property(ApplyOwnerAppearanceToRenderingControl) has been changed</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeApplyOwnerAppearanceToRenderingControl()
		{
			// The rule matches the editing-control counterpart: true is the default and only false
			// is serialized.
			return !this.ControlContainerEditor.ApplyOwnerAppearanceToRenderingControl;
		}

		/// <summary>
		/// Resets the property(ApplyOwnerAppearanceToRenderingControl) to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetApplyOwnerAppearanceToRenderingControl() 
		{			
			this.ApplyOwnerAppearanceToRenderingControl = true;
		}

		#endregion ApplyOwnerAppearanceToRenderingControl

		#region RenderingControl

		/// <summary>
		/// The control that will be used for rendering or null if to just use 
		/// the <see cref="EditingControl"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the ApplyOwnerAppearanceToRenderingControl property is true, any
		/// appearance properties defined on the owner control(s) will be applied to the supplied
		/// control.</p>
		/// <p class="body">Special Note: Since this control is used for display purposes only and doesn't
		/// need to interact with the user, it will be disabled. If the control doesn't appear, please check 
		/// to make sure it wasn't disabled after you assigned it to this property.</p>
		/// <seealso cref="EditingControl"/>.
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraControlContainerEditor_P_RenderingControl")]
		public System.Windows.Forms.Control RenderingControl
		{
			get { return this.ControlContainerEditor.RenderingControl; }
			
			set 
			{ 
				if ( this.ControlContainerEditor.RenderingControl == value )
					return;

				this.ControlContainerEditor.RenderingControl = value;
				NotifyPropChange( ControlContainerPropertyIds.RenderingControl );
			}
		}

		/// <summary>
		/// Returns whether the property (RenderingControl) has been changed from its default value
		/// </summary>
		/// <returns>Boolean indicating whether the property (RenderingControl) has been changed</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeRenderingControl()
		{
			return null != this.ControlContainerEditor.RenderingControl;
		}

		/// <summary>
		/// Resets the property (RenderingControl) to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetRenderingControl() 
		{			
			RenderingControl = null;
		}

		#endregion // RenderingControl

		#region RenderingControlPropertyName

		/// <summary>
		/// The property of the RenderingControl that is used to determine the text
		/// drawn by the editor. Default empty string. If this is an empty string, the 
		/// RenderingControlPropertyName will be used to get the render text.
		/// </summary>
		/// <remarks>
		/// <p class="body">When this is an empty string, it will the Text property of the RenderingControl.</p>
		/// </remarks>
		[Editor("Infragistics.Win.RenderingControlPropertyNameUITypeEditor, Infragistics.Win.Design, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraControlContainerEditor_P_RenderingControlPropertyName")]
		public string RenderingControlPropertyName
		{
			get { return this.ControlContainerEditor.RenderingControlPropertyName; }
			set 
			{
				if ( this.ControlContainerEditor.RenderingControlPropertyName == value )
					return;

				this.ControlContainerEditor.RenderingControlPropertyName = value;
				NotifyPropChange( ControlContainerPropertyIds.RenderingControlPropertyName );
			}
		}

		/// <summary>
		/// Returns whether the property (RenderingControlPropertyName) has been changed from its default value
		/// </summary>
		/// <returns>Boolean indicating whether the property (RenderingControlPropertyName) has been changed</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeRenderingControlPropertyName()
		{
			// As with EditingControlPropertyName, null is the only unserialized value.
			return null != this.ControlContainerEditor.RenderingControlPropertyName;
		}

		/// <summary>
		/// Resets the property (RenderingControlPropertyName) to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetRenderingControlPropertyName() 
		{			
			RenderingControlPropertyName = null;
		}

		#endregion // RenderingControlPropertyName

		#region EnterEditModeMouseBehavior

		/// <summary>
		/// Specifies whether a single left click should cause the editor component to automatically
		/// enter edit mode without a second click.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraControlContainerEditor_P_EnterEditModeMouseBehavior")]
		public EnterEditModeMouseBehavior EnterEditModeMouseBehavior
		{
			get { return this.ControlContainerEditor.EnterEditModeMouseBehavior; }
			set
			{
				if (this.ControlContainerEditor.EnterEditModeMouseBehavior == value)
					return;

				this.ControlContainerEditor.EnterEditModeMouseBehavior = value;
				this.NotifyPropChange((Enum)ControlContainerPropertyIds.EnterEditModeMouseBehavior);
			}
		}

		/// <summary>
		/// Returns true if the EnterEditModeMouseBehavior property should be serialized.
		/// </summary>
		/// <returns>True if the property differs from its default value.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeEnterEditModeMouseBehavior()
		{
			// EnterEditModeOnly is the default. The reset method below must use the same value, or
			// the designer will keep writing the property.
			return EnterEditModeMouseBehavior.EnterEditModeOnly != this.ControlContainerEditor.EnterEditModeMouseBehavior;
		}

		/// <summary>
		/// Resets the EnterEditModeMouseBehavior property back its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetEnterEditModeMouseBehavior()
		{
			this.EnterEditModeMouseBehavior = EnterEditModeMouseBehavior.EnterEditModeOnly;
		}

		#endregion // EnterEditModeMouseBehavior

		#endregion //Container Properties

		#region Base Overrides

		#region ContainingControl

		/// <summary>
		/// Gets or sets which control the control belongs to.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]		
		public ContainerControl ContainingControl
		{
			get 
			{ 
				return ( this.containingControl );
			}

			set
			{ 
				// Assigning the current value does nothing, so the component is not unregistered
				// and registered again.
				if ( value != this.containingControl )
				{
					// Make sure old named component gets unregistered before assigning the new value
					// since unregister uses the old value.
					// 
					if ( null != this.containingControl )
					{						
						// This unregisters the old registration. It runs only when a containing
						// control was already set, so the first assignment registers without
						// unregistering.
						NamedComponentManager.UnRegisterNamedComponent( this );
					}

					// The new value is stored before registration, so the component registers
					// under its new containing control.
					this.containingControl = value;

					// Registration is deferred while ISupportInitialize initialization is under
					// way, and it is skipped in design mode. EndInit registers the component
					// later.
					if ( this.initializing == false 
						&& this.DesignMode == false )
						NamedComponentManager.RegisterNamedComponent( this );
				}
			}
		}

		/// <summary>
		/// Called to determine if the ContainingControl property should be serialized.
		/// </summary>
		/// <returns>If the current value of the ContainingControl does not equal null, true is returned, otherwise false.</returns>
		protected bool ShouldSerializeContainingControl()
		{
			return this.containingControl != null;
		}

		#endregion //ContainingControl

		#region ControlContainerEditor

		/// <summary>
		/// Lazily creates the inner editor on first access. This lets designer property reads and
		/// ShouldSerialize calls run before any other setup.
		/// </summary>
		private ControlContainerEditor ControlContainerEditor 
		{
			get
			{
				if ( null == this.editor )
				{
					this.editor = new ControlContainerEditor();
				}

				return this.editor;
			}
		}

		#endregion ControlContainerEditor

		#region DesignerHost

		internal IDesignerHost DesignerHost 
		{
			get 
			{
				// This is null when the component has no site or the site provides no designer
				// host.
				return this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			}
		}

		#endregion //DesignerHost

        #region Site

        /// <summary>
        /// Gets/sets the ISite of the ComponentBase.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override ISite Site
        {
            get
            {
                return base.Site;
            }
            set
            {
                // Unregistering happens before the site is cleared, while the component still has
                // its old site and name.
                if (value == null)
                    NamedComponentManager.UnRegisterNamedComponent(this);
                
				base.Site = value;

                // Only a design-mode site takes the containing control from the designer host. A
                // non-design site leaves containingControl unchanged.
                if (value != null && value.DesignMode)
                {
                    // Writing the field directly skips the ContainingControl setter, so no
                    // unregister/register pair runs here. Registration follows just below instead.
                    this.containingControl = this.GetContainingControl();

                    if (!this.initializing)
                        NamedComponentManager.RegisterNamedComponent(this);
                }
            }
		}

		private ContainerControl GetContainingControl()
		{
			IDesignerHost host = this.DesignerHost;

			// The first component in the designer container is assumed to be the root. If that
			// root is not a ContainerControl, or the container is empty, the result is null.
			if (host != null && host.Container != null && host.Container.Components.Count > 0)
				return host.Container.Components[0] as ContainerControl;

			return null;    
		}

        #endregion //Site

		#region About
		/// <summary>
		/// Displays a dialog for the designer with information about the bound control.
		/// </summary>
		[LocalizedCategory("LC_Design"), 
		 LocalizedDescription("LD_UltraScrollBar_P_About"), 
		 EditorBrowsable( EditorBrowsableState.Never ), 
		 DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		 ,
		 ParenthesizePropertyName(true)
		 ,
		 Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		[DesignOnly(true)]
		
		public object About 
		{            
			// Always null. The property exists only so the designer can show the About dialog
			// through its UITypeEditor.
			get { return null; }			
		}
		#endregion // About

		#endregion //Base Overrides

		#region IUltraLicensedComponent implementation

		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}
		#endregion //IUltraLicensedComponent implementation

		#region ISupportInitialize Members

		void ISupportInitialize.BeginInit()
		{
			// While this flag is set, the ContainingControl and Site setters skip registration.
			this.initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			this.initializing = false;

			// Registers the component unconditionally once initialization ends, including in
			// design mode. The ContainingControl setter skips that case.
			NamedComponentManager.RegisterNamedComponent( this );
		}
		#endregion //ISupportInitialize

		#region IProvidesEmbeddableEditor Members

		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			// Exposes the lazily created inner editor to owners that host embeddable editors.
			get { return this.ControlContainerEditor; }
		}

		#endregion

		#region INamedComponent

		/// <summary>
		/// Returns or sets an optional name for the control.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
        [DefaultValue(null)]
        public string Name
		{
			get 
			{ 
				// We need to store this value seperately so that the component
				// will serialize correctly.  Make sure that is NOT null
                // and some other conditions when this getter is called, because
                // otherwise we'll get the wrong value returned
                //
				if (this.name == null && this.DesignMode && this.Site != null && this.Site.Name != null)
					this.name = this.Site.Name;

				return this.name;
			}
			set 
			{
				this.name = value;
			}
		}

		Control INamedComponent.ContainingControl
		{
			get 
			{
				return this.ContainingControl;
			}
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="ComponentBase"/> and optionally release managed resources.
		/// </summary>
		/// <param name="disposing"><b>True</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// Unregisters before the license and the components are disposed, so the name
				// manager never keeps a disposed component.
				NamedComponentManager.UnRegisterNamedComponent( this );

				if ( null != this.components )
				{
					this.components.Dispose( );
				}

				if (this.license != null)
				{
					// The license is disposed and then set to null, so a second Dispose call skips
					// it.
					this.license.Dispose();
					this.license = null;
				}
			}

			base.Dispose( disposing );
		}

		#endregion //INamedComponent

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support 
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
