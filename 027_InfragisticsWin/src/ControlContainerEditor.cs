#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;

#endregion // Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// A host editor that allows a windows forms control to be hosted cell or embedded editor.
	/// </summary>
	public class ControlContainerEditor : EmbeddableEditorBase, IDisposable
	{
        #region Private Members

		private Dictionary<ControlType, ControlInfo> controlInfos;

		/// <summary>
		/// ControlContainer control that is used when editing in a Grid or EmbeddableUIElement
		/// </summary>
		private Infragistics.Win.UltraWinEditors.ControlContainerEditorHost controlContainerEditorHost;

		internal bool wasOnBeforeExitModeCancelled = false;
		private bool enteringEditFromMouseClick = false;
		private Infragistics.Win.UltraWinEditors.EnterEditModeMouseBehavior enterEditModeMouseBehavior;

		private Infragistics.Win.UltraWinEditors.RenderingControlHost renderingControlHost;

		private UIRole cachedNullTextRole = null;

        private bool _inGetRendererImage;

		private Type dataType = typeof(object);
		/// <summary>
		/// This starts as a fresh object that no caller can pass, so the first value set is never
		/// skipped as equal.
		/// </summary>
		private object lastEditorValue = new object();

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ControlContainerEditor"/>.
		/// </summary>
		public ControlContainerEditor( ) : base ( )
		{
		}

        /// <summary>
        /// Initializes a new <see cref="ControlContainerEditor" />.
        /// </summary>
        /// <param name="defaultOwner">The owner that will be associated with this editor instance when the editor instance is used without an owner.</param>
        public ControlContainerEditor(EmbeddableEditorOwnerBase defaultOwner)
            : base(defaultOwner)
		{
		}

		#endregion // Constructor

		#region Public Methods

		/// <summary>
		/// Returns an instance of a <see cref="EmbeddableEditorBase.EmbeddableEditorUIAProviderStub"/> for this editor.
		/// </summary>
		/// <param name="parent">The parent <see cref="Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub" /></param>
		/// <param name="fragmentRoot">The fragment root <see cref="Infragistics.Win.UIAutomation.Stubs.FragmentRootUIAProviderStub" /></param>
		/// <param name="owner">The owner <see cref="EmbeddableEditorOwnerBase" /></param>
		/// <param name="ownerContext">The owner context</param>
		/// <returns>The UIA stub</returns>
		public override EmbeddableEditorUIAProviderStub CreateUIAutomationProvider(
			Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub parent,
			Infragistics.Win.UIAutomation.Stubs.FragmentRootUIAProviderStub fragmentRoot,
			EmbeddableEditorOwnerBase owner,
			object ownerContext)
		{
			return new ControlContainerEditorUIAutomationProviderStub(parent, fragmentRoot, this, owner, ownerContext);
		}
		#endregion // Public Methods

        #region Public Properties

	    /// <summary>
	    /// Gets or Sets a value that indicates whether to owner apperance is applied to the EditingControl.
	    /// </summary>
	    public bool ApplyOwnerAppearanceToEditingControl
	    {
	        get { return ControlInfos[ControlType.Editing].ApplyOwnerAppearance; }
	        set { ControlInfos[ControlType.Editing].ApplyOwnerAppearance = value; }
	    }

        /// <summary>
        /// Gets or Sets a value that indicates whether to owner apperance is applied to the RenderingControl.
        /// </summary>
        public bool ApplyOwnerAppearanceToRenderingControl
        {
            get { return ControlInfos[ControlType.Rendering].ApplyOwnerAppearance; }
			set { ControlInfos[ControlType.Rendering].ApplyOwnerAppearance = value; }
        }

        /// <summary>
        /// Gets or Sets the UserControl that is used when editing.
        /// </summary>
	    public Control EditingControl
        {
	        get { return ControlInfos[ControlType.Editing].Control; }
	        set
	        {
                ControlInfo info = ControlInfos[ControlType.Editing];
				if (info.Control == value)
	            {
	                return;
	            }

				// Needed so we don't dispose an editor that may have been reused and still in use.
				DisposeControlContainerEditorHost();
	
                // One control cannot serve as both the rendering control and the editing control.
                // Null is allowed for either.
                if (value != null && value == ControlInfos[ControlType.Rendering].Control)
	            {
	                throw new ArgumentException(SR.GetString("LE_ArgumentException_189"));
	            }

	            // The handlers are removed from the old control before the reference is replaced.
	            // After the swap, the old control could no longer be reached to remove them.
	            this.UnHookEvents(ControlType.Editing);
                this.UnHookPropertyChanged(ControlType.Editing);

                info.Control = value;
	            // A newly assigned control starts hidden and is shown only when edit mode begins.
	            this.SetControlVisibility(ControlType.Editing, false);

				this.HookPropertyChanged(ControlType.Editing);
	            this.HookEvents(ControlType.Editing);
	        }
	    }

	    /// <summary>
        /// Gets or Sets the name of the property of the UserControl that is used to get and set the the value of the EditingControl
        /// <br /><b>Note:</b> If <see cref="P:EditingControlPropertyName"/> is not set, it will try to find a property called Value 
        /// else a property named Text on the UserControl
        /// </summary>
	    public string EditingControlPropertyName
        {
	        get { return ControlInfos[ControlType.Editing].PropertyName; }
	        set
	        {
                ControlInfo info = ControlInfos[ControlType.Editing];
	            if (info.PropertyName == value)
	            {
	                return;
	            }

                // The unhook must run before the name changes, because it removes the handler for
                // the event name that was hooked.
                this.UnHookPropertyChanged(ControlType.Editing); 
	            info.PropertyName = value;
                this.HookPropertyChanged(ControlType.Editing);
	        }
	    }

	    /// <summary>
        /// Gets or Sets a value that determines the behavior of entering edit mode when the mouse is released over the ControlContainer.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_EnterEditModeMouseBehavior")]
		public Infragistics.Win.UltraWinEditors.EnterEditModeMouseBehavior EnterEditModeMouseBehavior
		{
			get { return this.enterEditModeMouseBehavior; }
			set
			{
                if ( !Enum.IsDefined( typeof( Infragistics.Win.UltraWinEditors.EnterEditModeMouseBehavior ), value ) )
					throw new InvalidEnumArgumentException( "EnterEditModeMouseBehavior", (int) value, typeof( Infragistics.Win.UltraWinEditors.EnterEditModeMouseBehavior ) );

				enterEditModeMouseBehavior = value;
			}
		}

	    /// <summary>
        /// Gets or Sets the UserControl that is used when rendering editor.
        /// </summary>
	    public Control RenderingControl
        {
	        get { return ControlInfos[ControlType.Rendering].Control; }
	        set
            {
                ControlInfo info = ControlInfos[ControlType.Rendering];
	            // This check comes before the equality check, so assigning the editing control is
	            // rejected even when nothing else would change.
	            if (value != null && value == ControlInfos[ControlType.Editing].Control)
	            {
	                throw new ArgumentException(SR.GetString("LE_ArgumentException_189"));
	            }

                if (info.Control == value)
	            {
	                return;
	            }

                this.UnHookEvents(ControlType.Rendering);

	            info.Control = value;

	            this.SetControlVisibility(ControlType.Rendering, false);

                this.HookEvents(ControlType.Rendering);
            }
        }

	    /// <summary>
        /// Gets or Sets the name of the property of the UserControl that is used to get and set the the value of the RenderingControl
        /// <br /><b>Note:</b> If <see cref="P:RenderingControlPropertyName"/> is not set, it will try to find a property called Value 
        /// else a property named Text on the UserControl
        /// </summary>
	    public string RenderingControlPropertyName
        {
	        get { return ControlInfos[ControlType.Rendering].PropertyName; }

	        set
	        {
                ControlInfo info = ControlInfos[ControlType.Rendering];
	            if (info.PropertyName == value)
	            {
	                return;
	            }

	            info.PropertyName = value;
	        }
	    }

	    #endregion Public Properties

        #region Private Properties

		/// <summary>
        /// Used internally when editing in a cell or an EmbeddableUIElement
		/// </summary>
		internal virtual Infragistics.Win.UltraWinEditors.ControlContainerEditorHost ControlContainerEditorHost
		{
			get
			{
				// The host is created lazily and never after the editor has been disposed. In that
				// case this property returns null.
				if ( this.controlContainerEditorHost == null && !this.Disposed )
				{
					try
					{
						// Attempt to create the host with full UI permissions; if this fails,
						// create it with no additional permissions.
						SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
						// Assert is called only where it is allowed. If creating the permission
						// host throws, the catch falls back to the plain host.
						if (Utilities.CanAssert)
						{
							securityPermission.Assert();
						}
						this.CreateControlHostContainerWithUIPermissions();
					}
					catch
					{
						this.controlContainerEditorHost = new Infragistics.Win.UltraWinEditors.ControlContainerEditorHost(this);
					}
					// A new host starts far off screen until edit mode moves it over a cell.
					controlContainerEditorHost.Location = new Point(-10000, -10000);

				}

				return this.controlContainerEditorHost;
			}
		}

		private Dictionary<ControlType, ControlInfo> ControlInfos
		{
			get
            {
				// Both entries are created together, so indexing by either ControlType never
				// misses.
				if (controlInfos == null)
                {
					controlInfos = new Dictionary<ControlType, ControlInfo>(2);
                    
					ControlInfo info = new ControlInfo();
					controlInfos.Add(ControlType.Rendering, info);

					info = new ControlInfo();
					controlInfos.Add(ControlType.Editing, info);
                }

                return controlInfos;
            }
		}

		/// <summary>
		/// Returns the value being edited from the EditingControl.
		/// </summary>
		protected internal virtual object EditorValue
		{
			get
			{
				return this.GetControlValue(ControlType.Editing);
			}
			set
			{
				this.SetControlValue(ControlType.Editing, value);

				// The value is read back after setting, so lastEditorValue holds the converted
				// value.
				this.lastEditorValue = this.EditorValue;
			}
		}

		/// <summary>
        /// Gets or Sets a value that indicates if we are currently entering edit mode from a mouse click.
		/// </summary>
		internal bool EnteringEditFromMouseClick
		{
			get { return this.enteringEditFromMouseClick; }
			set { this.enteringEditFromMouseClick = value; }
		}

        private Object GetControlValue(ControlType controlType)
        {
            ControlInfo info = ControlInfos[controlType];

            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(info.Control);
            // The property name resolves to the explicit name, then "Value", then "Text". If none
            // is found, this throws an ArgumentException.
            PropertyDescriptor descriptor = props[info.PropertyNameResolved];

            if (descriptor == null)
            {
				throw new ArgumentException(SR.GetString("LE_ArgumentException_190", info.PropertyNameResolved, info.Control.GetType()));
            }

            object myVal = descriptor.GetValue(info.Control);

            return myVal;
        }

        private void SetControlVisibility(ControlType controlType, bool visible)
        {
            ControlInfo info = ControlInfos[controlType];

            // If the control is null, then there's nothing to do.
            if (info.Control == null)
                return;

            // After the control is added to the container the container's Visible
            // property becomes true, so no need to do any of the below settings
            // when executing in design mode.
            //
            if (info.Control.Site != null && info.Control.Site.DesignMode)
                return;

            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(info.Control);
            PropertyDescriptor descriptor = props["Visible"];

            // Controls with no Visible property are left alone.
            if (descriptor == null)
                return;

            descriptor.SetValue(info.Control, visible);
        }

		/// <summary>
        /// RenderingControlHost
        /// </summary>
        internal Infragistics.Win.UltraWinEditors.RenderingControlHost RenderingControlHost
		{
			get
			{
				if ( this.renderingControlHost == null )
					this.renderingControlHost = new UltraWinEditors.RenderingControlHost( );

				return this.renderingControlHost;
			}
		}

        /// <summary>
        /// RenderingControl's value
        /// </summary>
        protected internal virtual Object RendererValue
        {
            get
            {
                return GetControlValue(ControlType.Rendering);
            }
            set
            {
                SetControlValue(ControlType.Rendering, value);
            }
        }

        private void SetControlValue(ControlType controlType, object newValue)
        {
            ControlInfo info = ControlInfos[controlType];
            // If there is no control or no resolvable property, the value is dropped silently.
            if (!info.DoesPropertyExist())
            {
                return;
            }

            // After the control is added to the container the container's Visible
            // property becomes true, so no need to do any of the below settings
            // when executing in design mode.
            //
            if (info.Control.Site != null && info.Control.Site.DesignMode)
            {
                return;
            }

            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(info.Control);
            PropertyDescriptor descriptor = props[info.PropertyNameResolved];
            if (descriptor == null)
            {
                throw new ArgumentException(SR.GetString("LE_ArgumentException_190", info.PropertyNameResolved, info.Control.GetType()));
            }

            object val = newValue;
			// Null is passed through unchanged. Any other value is converted to the property's
			// type first.
			if (newValue != null)
				val = ValueConstraint.ValueToDataValue(newValue, descriptor.PropertyType, (IFormatProvider)null, (string)null);

            try
            {
                // Try to set the value.
                //
                descriptor.SetValue(info.Control, val);
            }
            catch
            {
                // A string cannot be DBNULL for the property,
                // so, we need to convert that to a null and try 
                // to set again.
                //
                try
                {
                    // A DBNull that the property rejects is retried as null, but only for string
                    // and nullable property types. Any other type is retried with the same DBNull.
                    if (val is DBNull)
                    {
                        if (descriptor.PropertyType == typeof(System.String) || Utilities.IsNullableType(descriptor.PropertyType))
                            val = null;
                    }

                    descriptor.SetValue(info.Control, val);
                }
                catch
                {
					//	Ignore exceptions resulting from an attempt to set the
					//	value of a control's bound property for which the data is not
					//	of the correct type.
				}
			}
		}

        /// <summary>
        /// Indicates if the RenderingControl needs to be rendered. This will be false in design mode
        /// </summary>
        internal bool ShouldRenderRenderingControl
        {
            get
            {
                Control renderingControl = RenderingControl;
                if (renderingControl == null)
                {
                    return false;
                }

                bool inDesignMode = renderingControl.Site != null && renderingControl.Site.DesignMode;
                return !inDesignMode;
            }
        }

        #endregion // Private Properties

		#region Private Methods

		private void CreateControlHostContainerWithUIPermissions()
		{
			this.controlContainerEditorHost = new Infragistics.Win.UltraWinEditors.ControlContainerEditorHostWithUIPermissions( this );
		}

		private void DisposeControlContainerEditorHost()
		{
			if (this.controlContainerEditorHost != null)
			{
				// A host being disposed (its editing control goes with it) is only let go: Mono would
				// dispose it again from within its own disposal.
				if (!this.controlContainerEditorHost.Disposing)
					this.controlContainerEditorHost.Dispose();
				this.controlContainerEditorHost = null;
			}
		}

        private void HookPropertyChanged( ControlType controlType )
        {
            ControlInfo info = ControlInfos[controlType];

            if (info.IsPropertyChangeHooked)
            {
                return;
            }
            info.IsPropertyChangeHooked = false;

            if (info.Control == null)
            {
                return;
            }

            // Use INotifyPropertyChanged if the control supports it instead of
            // referring to the property's Changed event directly.
            //
            System.ComponentModel.INotifyPropertyChanged npc = info.Control as System.ComponentModel.INotifyPropertyChanged;

            if (npc != null)
            {
                // When the control implements INotifyPropertyChanged, the handler there filters by
                // property name. Otherwise the "<Name>Changed" event is used.
                npc.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.iNotifyPropertyChanged_PropertyChanged);
            }
            else
            {
                EventDescriptorCollection events = TypeDescriptor.GetEvents(info.Control);
                // For example, the property Value maps to an event named ValueChanged. Only an
                // event of the plain EventHandler type is hooked, and anything else leaves the
                // control unhooked.
                EventDescriptor descriptor = events[info.PropertyNameResolved + "Changed"];

                if (descriptor == null)
                {
                    return;
                }

                if (descriptor.EventType != typeof(EventHandler))
                {
                    return;
                }

                descriptor.AddEventHandler(info.Control, new EventHandler(this.control_PropertyChanged));
            }

            // This is marked only after a handler is actually attached. Marking it also records
            // the name that was hooked.
            info.IsPropertyChangeHooked = true;
        }

        private void UnHookPropertyChanged( ControlType controlType )
        {
            ControlInfo info = ControlInfos[controlType];

            if (!info.IsPropertyChangeHooked)
            {
                return;
            }

            if (info.Control == null)
            {
                return;
            }

            System.ComponentModel.INotifyPropertyChanged npc = info.Control as System.ComponentModel.INotifyPropertyChanged;

            if (npc != null)
            {
                npc.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.iNotifyPropertyChanged_PropertyChanged);
            }
            else
            {
                EventDescriptorCollection events = TypeDescriptor.GetEvents(info.Control);
                // The name recorded at hook time is used here, because the resolved name may have
                // changed since the handler was attached.
                EventDescriptor descriptor = events[info.LastHookedPropertyName + "Changed"];

                if (descriptor == null)
                {
                    return;
                }

                descriptor.RemoveEventHandler(info.Control, new EventHandler(this.control_PropertyChanged));
            }

            info.IsPropertyChangeHooked = false;
        }

		internal string InternalDataValueToText( System.Object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString  )
		{
			string convertedText = EditorWithCombo.GetValueListItemDisplayTextFromDataValue( valueToConvert, owner, ownerContext, this.IsInEditMode );
			if ( convertedText != null )
				return convertedText;

			return this.DataValueToText( valueToConvert, owner, ownerContext, applyFormatString );
		}

        private bool IsControlNull(ControlType controlType)
        {
            switch (controlType)
            {
                case ControlType.Rendering :
                    return this.RenderingControl == null;
                case ControlType.Editing:
					return this.EditingControl == null;
                default:
                    throw new ArgumentException("Unknown ControlType");
            }

        }

		/// <summary>
		/// Resolves the NullText appearance for the ControlContainerEditor.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		/// <param name="isHotTracking"></param>
		internal bool ResolveNullTextAppearance(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
            EmbeddableEditorOwnerBase owner, 
            object ownerContext, 
            bool isHotTracking)
		{
            bool ret = false;
			if (owner != null)
			{
				EmbeddableUIElementBase elemBeingEdited = this.ElementBeingEdited;

                // No null text is resolved for the element being edited. The live control is shown
                // there instead.
                bool ignoreNullText = elemBeingEdited != null && 
                    elemBeingEdited.Owner == owner && elemBeingEdited.OwnerContext == ownerContext;
                if (!ignoreNullText)
				{
					string nullText = string.Empty;
					// only check the null text if there currently isn't any editor text
					if (owner.GetNullText(ownerContext, out nullText) &&
						nullText != null && nullText.Length > 0)
					{
						object value = this.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, owner, ownerContext);
						if (value == null || value == DBNull.Value)
						{
							ResolutionOrderInfo roInfo;
							// The role is looked up once and cached in cachedNullTextRole.
							UIRole UIRole = StyleUtilities.GetCachedRoleHelper(ref this.cachedNullTextRole, owner, ownerContext, "NullText", out roInfo);
							StyleUtilities.ResolveAppearance(true, roInfo, UIRole, ref appearance, ref requestedProps, RoleState.Normal);

							if (roInfo.UseControlInfo)
                                owner.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.NullText, isHotTracking);


							StyleUtilities.ResolveAppearance(false, roInfo, UIRole, ref appearance, ref requestedProps, RoleState.Normal);
						}
					}
				}
			}

            return ret;
        }

		internal override void ResolveOwnerNullTextAppearance(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			this.ResolveNullTextAppearance( ref appearance, ref requestedProps, owner, ownerContext, false );
		}

		/// <summary>
		/// Returns an owner's appearance
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		internal static AppearanceData ResolveOwnerAppearance(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			bool nullTextResolved = owner.ResolveAppearance(ownerContext, ref appearance, ref flags);

			return appearance;
		}

		/// <summary>
		/// Sets the focus to the hosted <see cref="EditingControl"/>.  It will try to keep the focus on the 
		/// editing control and if it can't then it wiell exit edit mode without committing changes
		/// </summary>
		/// <returns>True if the focus was successfully set to the hosted editing control or false on failure</returns>
		internal bool SetFocusWithValidation()
		{
			// If focus cannot be moved into the editing control, the editor exits edit mode
			// without applying changes.
			if ( this.EditingControl.Focused )
				return true;

			bool result = Utilities.FocusControl( this.EditingControl );

			if ( !result )
				this.ExitEditMode( false, false );

			return result;
		}

		/// <summary>
		/// Simulates a mouse down on the CC
		/// </summary>
		private void SimulateMouseDown()
		{
			Infragistics.Win.UltraWinEditors.ControlContainerEditorHostWithUIPermissions host = this.ControlContainerEditorHost as Infragistics.Win.UltraWinEditors.ControlContainerEditorHostWithUIPermissions;

			if ( host != null )
				host.SimulateLButtonDown( );
		}

        private void HookEvents(ControlType controlType)
        {
            // Any existing handler is removed first, so calling this twice never subscribes twice.
            UnHookEvents(controlType);

            ControlInfo info = ControlInfos[controlType];
            if (info.Control == null)
            {
                return;
            }

            switch (controlType)
            {
                case ControlType.Rendering :

                    // The Disposed handler clears the matching property, so a disposed control is
                    // never drawn or edited.
                    info.Control.Disposed += new EventHandler(RenderingControl_Disposed);

                    break;
                case ControlType.Editing :

                    info.Control.Disposed += new EventHandler(EditingControl_Disposed);

                    break;
                default:
                    throw new ArgumentException("Unknown ControlType");
            }
        }

        private void UnHookEvents(ControlType controlType)
        {
            ControlInfo info = ControlInfos[controlType];

            if (info.Control == null)
            {
                return;
            }

            switch (controlType)
            {
                case ControlType.Rendering:

                    info.Control.Disposed -= new EventHandler(RenderingControl_Disposed);

                    break;
                case ControlType.Editing:

                    info.Control.Disposed -= new EventHandler(EditingControl_Disposed);

                    break;
                default:
                    throw new ArgumentException("Unknown ControlType");
            }
        }
		#endregion // Private Methods

        #region Protected Methods

        /// <summary>
        /// Apply owner appearance to specified the <see cref="ControlContainerEditor.EditingControl"/> or <see cref="ControlContainerEditor.RenderingControl"/>.
        /// </summary>
        /// <param name="controlType">The type of control to apply the owner appearance to.</param>
        /// <param name="appearance">The owner appearance.</param>
        protected internal virtual void ApplyOwnerAppearance(ControlType controlType, ref AppearanceData appearance)
        {
            ControlInfo info = ControlInfos[controlType];
            // When owner appearance is turned off for this role, the control keeps its own colours
            // and images.
            if (!info.ApplyOwnerAppearance)
            {
                return;
            }

            Control appearedControl = info.Control;

            // Each property can be switched off separately after it throws. The switches are reset
            // when a different control is assigned.
            bool shouldSetBackColor = info.ShouldSetProperty(ControlInfo.ControlProperty.BackColor);
            bool shouldSetForeColor = info.ShouldSetProperty(ControlInfo.ControlProperty.ForeColor);
            bool shouldSetBackgroundImage = info.ShouldSetProperty(ControlInfo.ControlProperty.BackgroundImage);
            bool shouldSetBackgroundImageLayout = info.ShouldSetProperty(ControlInfo.ControlProperty.BackgroundImageLayout);

			if (shouldSetBackColor)
            {
				bool backColorSet = false;

                // An opaque colour (alpha 255) is always tried. A colour with transparency is
                // tried only while the control has not yet rejected one.
                if (appearance.BackColor.A == 255)
                {
                    try
                    {
                        appearedControl.BackColor = appearance.BackColor;
						backColorSet = true;
                    }
                    catch
                    {
                        //in case the type of control doesn't support BackColorProperty,
                        //set this flag so it won't be called again for this control.
                        info.SetShouldSetProperty(ControlInfo.ControlProperty.BackColor, false);
                    }
                }
                else if (info.SupportTransparentBackColor)
                {
                    try
                    {
							appearedControl.BackColor = appearance.BackColor;
							backColorSet = true;
                    }
                    catch (ArgumentException)
                    {
                        //If the control doesn't support transparent background color, ArgumentException will be thrown,
                        //and we should turn off that flag and won't try to set transparent color next time.
                        //
                        info.SupportTransparentBackColor = false;
                    }
                    catch
                    {
                        info.SetShouldSetProperty(ControlInfo.ControlProperty.BackColor, false);
                    }
                }

                // The flag is read again because one of the catch blocks may have just cleared it.
                shouldSetBackColor = info.ShouldSetProperty(ControlInfo.ControlProperty.BackColor);
				if (shouldSetBackColor && !backColorSet ) 
                {
					// We haven't set the back color successfully yet
					//
					if (appearance.BackColor.IsEmpty || (appearance.BackColor == Color.Transparent)) 
					{
						// nothing or transparent... then use the original background color
						appearedControl.BackColor = info.OriginalBackColor;
					}
					else
					{
						// For a partly transparent colour, the alpha is dropped. For example,
						// ARGB(128, 10, 20, 30) becomes (255, 10, 20, 30).
						appearedControl.BackColor = Color.FromArgb(appearance.BackColor.R, appearance.BackColor.G,
                                                               appearance.BackColor.B);
					}
				}
            }

            if (shouldSetForeColor)
            {
                try
                {
                    appearedControl.ForeColor = appearance.ForeColor;
                }
                catch
                {
                    info.SetShouldSetProperty(ControlInfo.ControlProperty.ForeColor, false);
                }
            }

            if (shouldSetBackgroundImage)
            {
                try
                {
                    appearedControl.BackgroundImage = appearance.ImageBackground;
                }
                catch
                {
                    info.SetShouldSetProperty(ControlInfo.ControlProperty.BackgroundImage, false);
                }
            }

            if (shouldSetBackgroundImageLayout)
            {
                try
                {
                    // Any other background style, including ones with no matching ImageLayout,
                    // maps to ImageLayout.None.
                    switch (appearance.ImageBackgroundStyle)
                    {
                        case ImageBackgroundStyle.Centered:
                            appearedControl.BackgroundImageLayout = ImageLayout.Center;
                            break;
                        case ImageBackgroundStyle.Stretched:
                            appearedControl.BackgroundImageLayout = ImageLayout.Stretch;
                            break;
                        case ImageBackgroundStyle.Tiled:
                            appearedControl.BackgroundImageLayout = ImageLayout.Tile;
                            break;
                        default:
                            appearedControl.BackgroundImageLayout = ImageLayout.None;
                            break;
                    }
                }
                catch
                {
                    info.SetShouldSetProperty(ControlInfo.ControlProperty.BackgroundImageLayout, false);
                }
            }


        }
        #endregion // Protected Methods

        #region Base class overrides

        #region GetRendererImage
        /// <summary>
        /// This method returns an Image for the embeddable UIElement or null if it is not supported.
        /// </summary>
		/// <param name="imageSize">size of the image to return</param>
		/// <param name="owner">An object representing the owner of one or more embeddable elements being drawn.</param>
		/// <param name="ownerContext">An object representing the owner's context </param>
		/// <param name="controlContainerEmbeddableUIElement">The associated element that will serve as the rendereded.</param>
		/// <returns>Returns a rendered image of the ControlContainerEditor represented by the element</returns>
		public Image GetRendererImage(System.Drawing.Size imageSize,
										EmbeddableEditorOwnerBase owner, 
										object ownerContext,
                                        UltraWinEditors.ControlContainerEmbeddableUIElement controlContainerEmbeddableUIElement)
		{
            Control control = this.RenderingControl;

            if (control == null)
                return null;

            // Drawing the control can lead back into this method before the first call has
            // finished. The nested call draws nothing and only dirties the element's child
            // elements, so the cell is laid out again later rather than recursing.
            if (this._inGetRendererImage)
            {
                controlContainerEmbeddableUIElement.DirtyChildElements();

                return null;
            }

            // This flag is always cleared in the finally block, so a throwing draw cannot leave
            // every later call returning null.
            this._inGetRendererImage = true;

            Bitmap bitmap = null;

            try
            {
                    // The size is set before the appearance and value are applied, so the control
                    // lays itself out at the cell's size before it is drawn.
                    control.Size = imageSize;

                    AppearanceData appearance =
                        ControlContainerEditor.ResolveOwnerAppearance(owner, ownerContext);

                    this.ApplyOwnerAppearance(ControlType.Rendering, ref appearance);

                    // Make sure we have a value to render.
					object val = this.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, owner, ownerContext);
                    RendererValue = val;

                    UltraWinEditors.RenderingControlHost rch = null;
					Control ownerControl = owner.GetControl(ownerContext);
					// The control is parented only when the owner has a control. Without one, it
					// is drawn to the bitmap without being parented.
					if (ownerControl != null)
					{
						rch = this.RenderingControlHost;
                        
                        // Set the current control container element as the EmbeddableElement for the
                        // RenderingControlHost.
                        rch.SetEmbeddableElement(controlContainerEmbeddableUIElement);

						// The host sits at -32768, -32768, sized to the image. It has a real
						// parent and window to draw from while staying out of view.
						rch.SetBounds(-32768, -32768, imageSize.Width, imageSize.Height);

						// Make sure the contorl is a child of the owner's control.
						if (!ownerControl.Controls.Contains(rch))
							ownerControl.Controls.Add(rch);

                        control.Dock = DockStyle.Fill;


						// Make sure that the control is an actual child of the rendering host.
						if (!rch.Controls.Contains(control))
						{
							rch.Controls.Add(control);
						}

						if (!control.Visible)
						{
							this.SetControlVisibility(ControlType.Rendering, true);
						}
                    }

					// render the control
					bitmap = new Bitmap(imageSize.Width, imageSize.Height);
                    // A new bitmap is created on each call. The caller takes the returned image.
                    Utilities.DrawControlToBitmap(control, bitmap, new Rectangle(Point.Empty, imageSize));

				// The element is detached after drawing, so the shared host does not keep a
				// reference to a cell that has already been drawn.
				if (rch != null)
                    rch.SetEmbeddableElement(null);
            }
            finally
            {
                this._inGetRendererImage = false;
            }

            return bitmap;
        }
        #endregion //GetRendererImage

        /// <summary>
        /// Determines if the this Editor instance can edit the specified type.
        /// NOTE: If type is null (Nothing in Basic), returns true if the 
        /// Editor can edit any data type.  
        /// </summary>
        /// <param name="type">The data type to get the editor for.</param>
        /// <returns>True if can handle else false</returns>
        /// <remarks>
        /// <para class="body">Returns True or False indicating if the editor supports editing the specified data type. This method is used when attempting to locate an editor that supports editing a particular data type. </para>
        /// </remarks>
        public override bool CanEditType(System.Type type)
        {
            //To make edit mode possible, the control has to be assigned first.
            if ( this.EditingControl == null )
                return false;


            return this.CanRenderType( type );
        }


        /// <summary>
        /// Used to determine if the editor can typically take focus.
        /// </summary>
        /// <remarks>
        /// <para class="body">Returns True or False indicating if the editor can have focus as the active editor.</para>
        /// </remarks>
        public override bool CanFocus { get { return this.EditingControl != null; } }


        /// <summary>
        /// Determines if the Editor can render the specified type of data.
        /// </summary>
        /// <remarks>
        /// <para class="body">Returns True or False indicating if the editor supports rendering the specified data type. This method is used when attempting to locate an editor that supports rendering a particular data type.</para>
        /// <para class="body">If type is NULL, return true only if this editor can render all data types. </para>
        /// </remarks>
        /// <param name="type">The data type to get the editor for.</param>
        /// <returns>Returning True indicates that the editor can take focus when used interactively by the end user. It does not indicate if the editor will take actual focus in the current situation</returns>
        public override bool CanRenderType(Type type)
        {
            // Every data type can be rendered, and null returns true as well. Editing additionally
            // requires an EditingControl.
            return true;
        }

        /// <summary>
        /// Creates a duplicate copy of the current EmbeddableEditorBase instance
        /// </summary>
        /// <param name="defaultOwner"></param>
        /// <remarks>
        /// <para class="body">This method is used to create a copy of the editor instance which can then be used in a new context.</para>
        /// </remarks>
		public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
		{
			// Copies are not supported, because each instance holds onto specific controls.
			throw new NotSupportedException( );
        }

        /// <summary>
        /// Gets the string that represents the CurrentEditValue.
        /// </summary>
        /// <remarks>
        /// <para class="body">This property returns the current text being displayed by the editor when used in edit mode. <see cref="Value"/> returns the actual value of the editor. <see cref="CurrentEditText"/> returns the same value converted to its string equivalent.</para>
        /// <para class="body">Attempting to access this property when the editor is not in edit mode will generate an exception.</para>
        /// </remarks>
        /// <value>Returns the string that represents the current value of an editor while it is in edit mode.</value>
        /// <seealso cref="Value"/>
        /// <exception cref="System.ArgumentException">Thrown when the getter is accessed when the <b>IsInEditMode</b> property of the editor instance is false.</exception>
        public override string CurrentEditText
        {
            get
            {

                if (!this.IsInEditMode)
                {
                    // This reads the live value from the editing control, which only makes sense
                    // while in edit mode.
                    throw new ArgumentException(SR.GetString("LE_ArgumentException_15"));
                }

				
				EmbeddableUIElementBase elem = this.ElementBeingEdited;
				object val = this.EditorValue;
				return this.DataValueToText( val, elem.Owner, elem.OwnerContext ) ;
			}
        }

        /// <summary>
        /// Gives the input focus to the EditorBase instance if it is in edit mode.
        /// </summary>
        /// <remarks>
        /// <para class="body">Note: the return value is only an indication that the editor took the focus - not an indcation that it is editable. An editor <i>can</i> relinquish focus, and the act of focusing could trigger events that would do more work - including closing the edit mode. Use the <see cref="Focused"/> property to determine if the editor still has focus.</para>
        /// </remarks>
        /// <returns>True if the editor successfully took the focus or false otherwise.</returns>
        /// <seealso cref="Focused"/>
        /// <seealso cref="IsInEditMode"/>
        public override bool Focus()
        {
            if (this.EditingControl == null)
            {
                return false;
            }
            
            if (!this.IsInEditMode)
            {
                return false;
            }
            
            if (this.Focused)
            {
                return true;
            }

            if (this.EditingControl.ContainsFocus)
            {
                return true;
            }

			// The editor counts as focused while a dropdown opened from the editing control is
			// showing.
			if (DropDownManager.ControlContainsCurrentOpenDropDownManager(EditingControl))
			{
				return true;
			}

			return this.EditingControl.Focus();

        }

        /// <summary>
        /// Returns true if the editor has the input focus.
        /// </summary>
        /// <remarks>
        /// <para class="body">Returns the value of the <see cref="EditingControl"/>'s Focused property. Unlike that property, however, this one will return false if the editor is not in edit mode.</para>
        /// </remarks>
        /// <seealso cref="Focus"/>
        public override bool Focused
        {
            get
            {
                if (this.EditingControl == null)
                {
                    return false;
                }

                if (!this.IsInEditMode)
                {
                    return false;
                }

                return this.EditingControl.Focused;
            }
        }
        
        /// <summary>
        /// Returns a value converted to the specified destination value using built-in conversion rules.
        /// </summary>
        /// <param name="direction">The direction for the conversion.</param>
        /// <param name="sourceVal">The value to be converted.</param>
        /// <param name="destinationType">The destination type to convert to.</param>
        /// <param name="isValidConversion">Returns whether the conversion was valid.</param>
        /// <param name="owner">The owner of the embeddable editor, which may be null if the GetDestinationValue is being called on an instance of an editor</param>
        /// <param name="ownerContext">The context for which the data will be stored or rendered.</param>
        /// <returns>The converted value.</returns>
        protected override object GetAutoConvertedDestinationValue(ConversionDirection direction, object sourceVal, Type destinationType, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            // Only the conversion from editor to display is handled here. Every other direction
            // uses the base class.
            if (direction == ConversionDirection.EditorToDisplay)
            {
                isValidConversion = true;

                string nullText = String.Empty;
				owner.GetNullText(ownerContext, out nullText);				
				
			    // check to see if the data value is in the value list.
				//
				string listItemText = null;
				IValueList valueList = owner.GetValueList(ownerContext);
				if ( valueList != null)
				{	
					// if this is the element being edited - use SelectedItemIndex, 
					// otherwise use lastSelectedIndex
					//
					int lastSelectedIndex = -1;
					// While in edit mode, the list's selected index is used. Otherwise the index
					// cached in the owner's editor context is used, and -1 means none.
					if ( this.IsInEditMode )
						lastSelectedIndex = valueList.SelectedItemIndex;
					else
					{
						object val = owner.GetEditorContext(ownerContext);
						if (val is int)
							lastSelectedIndex = (int)val;
					}


					listItemText = valueList.GetText(sourceVal, ref lastSelectedIndex );

					// A found index is stored back, so the next display of this cell can find the
					// same list item again.
					if (lastSelectedIndex > -1)
						owner.SetEditorContext(ownerContext, lastSelectedIndex);

					if (listItemText != null)
					{
						EditorWithText.ApplyCharacterCasing( this.ElementBeingEdited, ref listItemText );
						return listItemText;
					}				
				}

                if (sourceVal == null || sourceVal is DBNull)
                    return nullText;

				string convertedValue = string.Empty;

				// use DataValueToText since it applies the format string
				bool applyFormatString = !this.IsInEditMode;

				convertedValue = DataValueToText(sourceVal, owner, ownerContext, applyFormatString);

                if (convertedValue == null)
                    return nullText;

                return convertedValue;
            }

            return base.GetAutoConvertedDestinationValue(direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext);
        }

		/// <summary>
		/// Returns the text for the specified element.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="ignorePasswordChar"></param>
		/// <returns></returns>
		/// <remarks>
		/// <para class="body">This method is used by embeddable elements to retrieve the data as it should be rendered.</para>
		/// </remarks>
        protected internal virtual string GetElementText(EmbeddableUIElementBase element, bool ignorePasswordChar)
        {
            ControlContainerEditor element0Editor = element.Editor as ControlContainerEditor;
            // An element that belongs to a different editor gets empty text.
            if (element0Editor != this)
                return string.Empty;
            
            
            EmbeddableEditorOwnerBase owner = element.Owner;
            object ownerContext = element.OwnerContext;

			// Use the current editor value if this is the active element.
			// Otherwise use the source value.
			//
			object sourceVal = null;

			// During OnBeforeEnterEditMode, the control does not yet hold the owner's value, so
			// the owner's value is used instead.
			if (element != null && element == this.ElementBeingEdited && this.IsInEditMode && !this.isInOnBeforeEnterEditMode)
				sourceVal = this.EditorValue;
			else
				sourceVal = this.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, owner, ownerContext  );

            bool isValidConversion = false;

            System.Object possibleConvertedValue = null;
            if (this.DataFilter != null)
                possibleConvertedValue = this.GetDataFilteredDestinationValue(sourceVal, ConversionDirection.EditorToDisplay, out isValidConversion, element.Owner, element.OwnerContext);
            
            // if the data filter can handle the DataToText conversion, use it.
            if (this.DataFilter != null && this.dfCache.CanHandle[1] == DefaultableBoolean.True)
            {
                if (isValidConversion)
                    return (string)possibleConvertedValue;

                // only return the current text if this is the element being edited.
                // otherwise return no text.
				bool isCurrentEditRow = element != null && element == this.ElementBeingEdited;
				if (isCurrentEditRow)
                    return this.CurrentEditText;	

                return string.Empty;
            }

            // resolve the NullText
            string nullText = string.Empty;
            element.Owner.GetNullText(element.OwnerContext, out nullText);


            // check to see if the data value is in the value list.
			//
			string listItemText = null;

			IValueList valueList = element.Owner.GetValueList(element.OwnerContext);
			if ( valueList != null)
			{	
				// if this is the element being edited - use SelectedItemIndex, 
				// otherwise use lastSelectedIndex
				//
				int lastSelectedIndex = -1;
				// The live selected index is used only for the element being edited. Every other
				// cell uses the index cached for it.
				if ( this.IsInEditMode && element == this.ElementBeingEdited )
					lastSelectedIndex = valueList.SelectedItemIndex;
				else
				{
					object val = element.Owner.GetEditorContext(element.OwnerContext);
					if (val is int)
						lastSelectedIndex = (int)val;
				}


				listItemText = valueList.GetText(sourceVal, ref lastSelectedIndex );

				if (lastSelectedIndex > -1)
					element.Owner.SetEditorContext(element.OwnerContext, lastSelectedIndex);

				if (listItemText != null)
				{
					if ( !EditorWithText.ApplyPasswordChar( element, ref listItemText ) )
						EditorWithText.ApplyCharacterCasing( element, ref listItemText );

					return listItemText;
				}			
			}

            // if the source is null or DBNull, return the nullText
            if (sourceVal == null || sourceVal is DBNull)
            {
                // A null value shows the null text outside edit mode and an empty string while
                // editing.
                return element.IsInEditMode ? string.Empty : nullText;
            }

			string convertedText = string.Empty;

			// use DataValueToText since it applies the format string
			bool applyFormatString = !(element.Editor.IsInEditMode && element == element.Editor.ElementBeingEdited);

			convertedText = this.InternalDataValueToText(sourceVal, element.Owner, element.OwnerContext, applyFormatString);

            if ( convertedText == null )
                return nullText;

			// The passed in flag is used when we don't need to check the password
			// char - we just want the text.
			//
			if (!ignorePasswordChar)
			{
				if (!EditorWithText.ApplyPasswordChar(element, ref convertedText))
					EditorWithText.ApplyCharacterCasing(element, ref convertedText);
			}
			else
				EditorWithText.ApplyCharacterCasing(element, ref convertedText);

            return convertedText;
        }

        /// <summary>
        /// Returns the current data value from the embeddable editor.
        /// </summary>
        protected override object GetEditorValue()
        {
            return this.EditorValue;
        }

        /// <summary>
        /// Method for constructing a new embeddable UIElement.
        /// </summary>
        /// <param name="parentElement">The parent element the editor should lay itself against</param>
        /// <param name="owner">An object representing the owner of one or more embeddable elements being created.</param>
        /// <param name="ownerContext">An object representing the owner's context </param>
        /// <param name="includeEditElements">Flag indicating whether to include elements used to display sub-object buttons such as a spin button</param>
        /// <param name="reserveSpaceForEditElements">Indicates whether space should be reserved for sub-objects such as spin buttons</param>
        /// <param name="drawOuterBorders">Determines whether borders defined by an the embeddable editor flags should be drawn</param>
        /// <param name="isToolTip">Flag indicating if the element will be used to draw a tooltip</param>
        /// <param name="previousElement">An previously created instance of an embeddable element of the correct type (if any)</param>
        /// <returns>Returns an appropriate editor element for the type of editor. In this case its a ControlContainerEmbeddableUIElement</returns>
        /// <remarks>
        /// <para class="body">When a new element is being created, any existing element can be reused. This will be indicated by a non-null previousElement parameter. Even when this is non-null, a new instance may be returned instead (example is when a different type is needed).</para>
        /// </remarks>
		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement,
			EmbeddableEditorOwnerBase owner,
			object ownerContext,
			bool includeEditElements,
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip,
			EmbeddableUIElementBase previousElement)
		{
			// If a previousElement was passed in, make sure that it is
			// of type ControlContainerEmbeddableUIElement
			//
			UltraWinEditors.ControlContainerEmbeddableUIElement previousControlContainerEmbeddableElement = null;
			
			// The type must match exactly, so a subclass of the element type is not reused by this
			// path.
			if (previousElement != null && previousElement.GetType() == typeof(UltraWinEditors.ControlContainerEmbeddableUIElement))
				previousControlContainerEmbeddableElement = previousElement as UltraWinEditors.ControlContainerEmbeddableUIElement;

            // If this is the element that is being edited then simply
            // initialize it and return it.
            if (previousElement != null && this.ElementBeingEdited == previousElement)
            {
                previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
                return previousElement;
            }

            // Any other element of the right type is reused only when it has the same parent.
            if (previousControlContainerEmbeddableElement != null && previousControlContainerEmbeddableElement.Parent == parentElement && previousElement is UltraWinEditors.ControlContainerEmbeddableUIElement)
            {
                previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
                return previousElement;
            }

			// Create a new instance of the actual control container element.
			//
			return new UltraWinEditors.ControlContainerEmbeddableUIElement(parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
		}

        /// <summary>
        /// This method returns the type of element for this embeddable editor.
        /// </summary>
        /// <returns>The type of UIElement to instantiate.</returns>
        /// <remarks>
        /// <para class="body">This method is used by embeddable elements to determine if a currently assigned element is permissible for the current owner and context or if a replacement element is needed. This method returns the Type of EmbeddableUIElement used by the current editor instance.</para>
        /// </remarks>
        public override Type GetEmbeddableElementType()
        {
            return typeof(UltraWinEditors.ControlContainerEmbeddableUIElement);
        }

		/// <summary>
		/// Gets the desired size of the specified element.
		/// </summary>
		/// <param name="sizeInfo">Struct containing information used to determine the element size</param>
		/// <returns>Returns the size of the element or Size.Empty if it cannot determine the element size.</returns>
        protected override System.Drawing.Size GetSize(ref EmbeddableEditorBase.EditorSizeInfo sizeInfo)
        {
            Size totalSize = Size.Empty;

			EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
			object ownerContext = sizeInfo.OwnerContext;

            AppearanceData appData;

            // When a rendering control is drawn, its preferred size for the current value and
            // appearance is used, capped at MaxTextWidth and MaxHeight.
            if (this.ShouldRenderRenderingControl)
            {   
                #region ShouldRenderRenderingControl
                // Make sure we have a value to render.
				object val = this.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, owner, ownerContext );
                RendererValue = val;

                appData = ControlContainerEditor.ResolveOwnerAppearance(owner, ownerContext);
                
                this.ApplyOwnerAppearance(ControlType.Rendering, ref appData);

                // Make sure that the preferred size does not exceed the limits.
                //
                Size size = new Size(sizeInfo.MaxTextWidth, sizeInfo.MaxHeight);

                // Preferred size treats this size as a hint. The control's result is returned
                // without being clipped.
                totalSize = this.RenderingControl.GetPreferredSize(size);
                #endregion
            }
            else
            {
				bool full = sizeInfo.Full;

                Size padding = new Size(0,0);
				owner.GetPadding( ownerContext,out padding);
                // Padding counts on both sides. For example, a padding of 3 by 2 adds 6 to the
                // width and 4 to the height.
                totalSize.Width += padding.Width * 2;
                totalSize.Height += padding.Height * 2;

                if (sizeInfo.IncludeBorders)
                    this.AdjustSizeForOwnerBorders(owner, ownerContext, ref totalSize);

                // Continuing the example, the width is now 8 before any text is added.
                totalSize.Width += 2; //Add width for inner border

				// Without Full, the text width is neither limited nor added, so only the height
				// comes from the text.
				int maxTextWidth = full ? sizeInfo.MaxTextWidth - totalSize.Width : 0;
				Size size = this.GetTextSizeOfValue(owner, ownerContext, true, maxTextWidth, sizeInfo.IsToolTip);

                if (full)
                    totalSize.Width += size.Width;
                totalSize.Height += size.Height;

				EmbeddableElementDisplayStyle displayStyle = owner.GetDisplayStyle(ownerContext);
				if ( displayStyle != EmbeddableElementDisplayStyle.Standard &&
					displayStyle != EmbeddableElementDisplayStyle.None )
				{
					EditorWithText.ExpandForDisplayStyle(displayStyle, ref totalSize);
				}

                appData = new AppearanceData();
                AppearancePropFlags requestProps = AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign | AppearancePropFlags.Image;
                owner.ResolveAppearance(ownerContext, ref appData,ref requestProps);
            }

            // determine the size of the image
            Size imageSize = Size.Empty;
            // The owner's preferred image size takes precedence over the image's own size.
            if (appData.Image != null)
            {
                ImageList imageList = owner.GetImageList(ownerContext);
                Image resolvedImage = appData.GetImage(imageList);
				// try to see if the owner has a size it would prefer
				if ( !owner.GetSizeOfImages( ownerContext, out imageSize ) )
					imageSize = resolvedImage.Size;				
            }

            // apply the size of the image depending on vAlign and hAlign
            if (appData.ImageVAlign == VAlign.Middle)
            {
                totalSize.Height = Math.Max(imageSize.Height, totalSize.Height);
            }
            else
            {
                totalSize.Height += imageSize.Height;
            }

            // Horizontal alignment follows the same rule, using the maximum when centred and the
            // sum otherwise.
            if (appData.ImageHAlign == HAlign.Center)
            {
                totalSize.Width = Math.Max(imageSize.Width, totalSize.Width);
            }
            else
            {
                totalSize.Width += imageSize.Width;
            }

            return totalSize;
        }


		/// <summary>
		/// Determines if the key to be passed is an input key or not. 
		/// </summary>
		/// <param name="keyData">Key to send the input control that may or may not be an input key.</param>
		/// <remarks>
		/// <para class="body">Determines whether the specified keyboard input should be treated as a normal keystroke, or processed as an accelerator.</para>
		/// </remarks>
		public override bool IsInputKey(Keys keyData)
		{
			// let the control handle all key event
			//
			return false;
		}

        #region OnAfterEnterEditMode

        /// <summary>
        /// Called after the editor has entered edit mode.
        /// </summary>
        protected override void OnAfterEnterEditMode()
        {
            // Make sure the child elements are created and verified before
            // simulating the mouse down.
            //
            this.ElementBeingEdited.DirtyChildElements();
            // The child elements must exist before the click is simulated, because the click is
            // aimed at them.
            this.ElementBeingEdited.VerifyChildElements(true);

			// The click is replayed once, only when edit mode was entered by a mouse click and the
			// behaviour asks for it. Failures are ignored, and the flag is cleared either way.
			if (this.EnteringEditFromMouseClick && this.EnterEditModeMouseBehavior == Infragistics.Win.UltraWinEditors.EnterEditModeMouseBehavior.EnterEditModeAndClick)
			{
                try
                {
                    this.SimulateMouseDown();
                }
                catch
                { }

				this.EnteringEditFromMouseClick = false;
			}

            base.OnAfterEnterEditMode();
        }

        #endregion OnAfterEnterEditMode

        #region OnBeforeEnterEditMode

        /// <summary>
        /// Called before the editor has entered edit mode. Displays the EditingControl as required.
        /// </summary>
        /// <param name="cancel">Sets or Returns a Boolean indicating whether the edit operation should be cancelled.</param>
        protected override void OnBeforeEnterEditMode(ref bool cancel)
        {
            // If the base class cancels, no control is moved or shown.
            base.OnBeforeEnterEditMode(ref cancel);

            if (cancel)
            {
                return;
            }

			// Everything below runs only for an element of this editor's own element type. For any
			// other element, entering edit mode does nothing beyond the base class.
			Infragistics.Win.UltraWinEditors.ControlContainerEmbeddableUIElement uieBeingEdited =
				this.ElementBeingEdited as Infragistics.Win.UltraWinEditors.ControlContainerEmbeddableUIElement;

			if ( uieBeingEdited != null )
			{
				EmbeddableEditorOwnerBase owner = uieBeingEdited.Owner;
				object ownerContext = uieBeingEdited.OwnerContext;

				// The source value is read before the control is moved or shown. It is written
				// into the control only after the control has been parented and made visible.
				object sourceVal = this.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, owner, ownerContext);

				// Move the ControlContainerHost
				Control control = this.EditingControl;
				System.Drawing.Rectangle rect = uieBeingEdited.EditArea;

				// The host is placed exactly over the element's edit area, and the editing control
				// fills it.
				this.ControlContainerEditorHost.SetBounds(rect.Left, rect.Top, rect.Width, rect.Height);

				control.Dock = DockStyle.Fill;
				// TabIndex and docking are set on each entry, because the control may have been
				// changed since it was last hosted.
				control.TabIndex = 1;

				AppearanceData ownerAppearance = ControlContainerEditor.ResolveOwnerAppearance(owner, ownerContext);

				this.ApplyOwnerAppearance(ControlType.Editing, ref ownerAppearance);

				// The host is parented to the owner's control only when the owner supplies one. That is
				// done before the control is shown in it: Mono makes a shown control's window at once,
				// and in a host without a parent that window would be a top-level one.
				Control ownerCtrl = owner.GetControl(ownerContext);
				if (ownerCtrl != null)
					ownerCtrl.Controls.Add(this.ControlContainerEditorHost);

				// The control is added to the host before its visibility is changed, so it becomes
				// visible inside the host rather than in its old parent.
				this.ControlContainerEditorHost.Controls.Add(control);

				// SetControlVisibility is called only when the control is hidden.
				if (!control.Visible)
				{
					this.SetControlVisibility(ControlType.Editing, true);
				}

				// Make sure the value is set to the value from the owner, else it's the
				// "default" value when being reused.
				this.EditorValue = sourceVal;
				// This records what the control actually holds after conversion. Later calls to
				// SetEditorValueInternal compare against this recorded value.
				this.lastEditorValue = this.EditorValue;

				if (!this.ControlContainerEditorHost.Visible)
				{
					this.ControlContainerEditorHost.Visible = true;
				}

				// Focus comes last. A control that is not yet parented and visible cannot take the
				// focus.
				control.Focus();
            }
		}

        #endregion // OnBeforeEnterEditMode

        #region OnBeforeExitEditMode

        /// <summary>
        /// Allows the ControlContainerEditor to store the value of the EditingControl into its Value property.
        /// </summary>
        /// <param name="cancel">Sets or Returns a Boolean indicating whether the edit operation should be cancelled.</param>
        /// <param name="forceExit">Forcexit is a boolean to indicate whether editor is aborting. </param>
        /// <param name="applyChanges">ApplyChanges is a boolean to indicate if editor is aborting, then discard changes and to abort and discard changes, set ApplyChanges to false.</param>
        protected override void OnBeforeExitEditMode(ref bool cancel, bool forceExit, bool applyChanges)
        {
            // This flag is reset on every attempt, so it reports only the outcome of the current
            // exit.
            this.wasOnBeforeExitModeCancelled = false;

			// Validate the hosted controls first; if validation fails, stay in edit mode.
			bool allowed = this.ControlContainerEditorHost.ValidateChildren( );

			if ( !allowed )
			{
				cancel = true;

                this.wasOnBeforeExitModeCancelled = true;

				return;
			}

            // The base class can also cancel the exit. That case is recorded in the same flag.
            base.OnBeforeExitEditMode(ref cancel, forceExit, applyChanges);

            if (cancel)
            {
                this.wasOnBeforeExitModeCancelled = true;
                return;
            }
            else
            {
                if (this.ElementBeingEdited != null && this.ElementBeingEdited.Owner != null)
                {		
                    EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
                    object ownerContext = this.ElementBeingEdited.OwnerContext;
                    Control ownerControl = owner.GetControl(ownerContext);

					// Focus goes back to the owner control, and only if the host held the active
					// control.
					Utilities.SetFocusToOwnerIfActive( ownerControl, this.ControlContainerEditorHost, Utilities.IsActiveControlInContainer( this.ControlContainerEditorHost ) );
                }

                // If the control still has the focus, then do not hide it, 
                // else hide the control.
                if (!this.ControlContainerEditorHost.ContainsFocus)
                {
                    this.ControlContainerEditorHost.Hide();

                    // Only the location changes here, so the host keeps its size for the next
                    // edit.
                    this.ControlContainerEditorHost.SetBounds(-32768, -32768, 
                        this.ControlContainerEditorHost.Width, this.ControlContainerEditorHost.Height,
                        BoundsSpecified.Location);

					Utilities.CorrectActiveControl(this.ControlContainerEditorHost);
				}
                else
                {
                    // Move the control container off screen.
                    //
                    this.ControlContainerEditorHost.SetBounds(-32768, -32768, 0, 0, BoundsSpecified.Location);
                }

                // The element is dirtied so the cell returns to the rendered image.
                if (this.ElementBeingEdited != null)
                    this.ElementBeingEdited.DirtyChildElements();
            }
        }

        #endregion // OnBeforeExitEditMode	

        #region OnDispose

        /// <summary>
        /// This method is called when the control is disposed.
        /// </summary>
        /// <remarks>
        /// <para class="body">Overridable method to perform any control specific cleanup operations.</para>
        /// </remarks>
        protected override void OnDispose()
        {
			// Both hosts are released before the base class disposes.
			DisposeControlContainerEditorHost();

            if (this.renderingControlHost != null)
            {
                this.renderingControlHost.Dispose();
            }

            base.OnDispose();
        }

        #endregion // OnDispose

        #region SetEditorValueInternal

        /// <summary>
        /// This method sets the editor value internally.
        /// </summary>
        /// <param name="newVal">The new value to set.</param>
        /// <remarks>
        /// <para class="body">This method performs internal state checking as well as firing events.</para>
        /// </remarks>
        public override void SetEditorValueInternal( Object newVal)
		{
			// Nothing happens when the new value equals the last value that was set. In that case
			// no ValueChanged event is raised.
			if (EmbeddableEditorBase.AreValuesEqual( this.lastEditorValue, newVal ) )
				return;	
						
			this.EditorValue = newVal;
			// The value is read back after setting, so the stored value is the one after
			// conversion to the property's type.
			this.lastEditorValue = this.EditorValue;
                      
            if (this.ElementBeingEdited != null )
                this.ElementBeingEdited.DirtyChildElements();

			this.RaiseValueChangedEvent();
        }

		#endregion // SetEditorValueInternal

        #endregion //Base class overrides

        #region Properties

        /// <summary>
        /// Gets/Sets the contents of the Editor as an object.
        /// </summary>
        /// <remarks>
        /// <para class="body">When getting the Value, return the content, contained by the Editor, represented as an Object. The data type is dependent on the type of object contained by the EditorControl.</para>
        /// </remarks>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override object Value
        {
            get
            {
                return base.Value;
            }
			set
            {
              // The value can be set only while in edit mode, because the conversion needs the
              // owner of the element being edited.
              if (!this.IsInEditMode)
              {
					throw new ArgumentException(SR.GetString("LE_ArgumentException_15"));
              }

				  object newVal = this.GetDataFilteredDestinationValue(value, ConversionDirection.OwnerToEditor, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext);
				  this.SetEditorValueInternal( newVal );

            }
		}

		#endregion //Properties

		#region Event Handlers

		private void control_PropertyChanged(object sender, EventArgs e)
		{
			this.RaiseValueChangedEvent();
		}

		private void iNotifyPropertyChanged_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			ControlInfo info = ControlInfos[ControlType.Editing];

			// The comparison is case-sensitive, and changes to any other property are ignored.
			if (string.Compare(info.PropertyNameResolved, e.PropertyName, false) == 0)
				this.RaiseValueChangedEvent();
		}

		private void EditingControl_Disposed(object sender, EventArgs e)
		{
			this.EditingControl = null;
		}

		private void RenderingControl_Disposed(object sender, EventArgs e)
		{
			this.RenderingControl = null;
		}

		#endregion // Event Handlers

		#region IDisposable

		void IDisposable.Dispose()
		{
			this.Dispose();
		}

		#endregion // IDisposable

		#region ControlContainerEditorUIAutomationProviderStub

		/// <summary>
		/// UI Automation provider for the <see cref="ControlContainerEditor"/>.
		/// </summary>
		protected class ControlContainerEditorUIAutomationProviderStub : EmbeddableEditorBase.EmbeddableEditorUIAProviderStub, System.Windows.Automation.Provider.IValueProvider
		{
			internal ControlContainerEditorUIAutomationProviderStub(
				Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub parent,
				Infragistics.Win.UIAutomation.Stubs.FragmentRootUIAProviderStub fragmentRoot,
				ControlContainerEditor editor,
				EmbeddableEditorOwnerBase editorOwner,
				object editorOwnerContext)
				: base(parent, fragmentRoot, editor, editorOwner, editorOwnerContext)
			{
			}

			/// <summary>
			/// Returns the associated <see cref="ControlContainerEditor"/>.
			/// </summary>
			public ControlContainerEditor ControlContainerEditor
			{
				get { return (ControlContainerEditor)this.Editor; }
			}

			/// <summary>
			/// Returns the display text. Setting it is not supported.
			/// </summary>
			public override string DisplayText
			{
				get { return base.DisplayText; }
				set { throw new NotSupportedException(); }
			}

			/// <summary>
			/// Returns the UI Automation control type of the provider.
			/// </summary>
			public override System.Windows.Automation.ControlType GetControlType()
			{
				// Any control can be hosted, so the editor reports the Custom control type.
				return System.Windows.Automation.ControlType.Custom;
			}

			/// <summary>
			/// Gets or sets the value of the editor.
			/// </summary>
			public override object Value
			{
				get { return base.Value; }
				set { base.Value = value; }
			}

			bool System.Windows.Automation.Provider.IValueProvider.IsReadOnly
			{
				get { return false; }
			}

			void System.Windows.Automation.Provider.IValueProvider.SetValue(string value)
			{
				// Text entered through UI Automation goes to Value as a string. Conversion happens
				// further along.
				this.Value = value;
			}

			string System.Windows.Automation.Provider.IValueProvider.Value
			{
				get { return this.DisplayText; }
			}
		}

		#endregion // ControlContainerEditorUIAutomationProviderStub

		#region ControlInfo

		private class ControlInfo
		{
			private Control control;
			private bool isPropertyChangeHooked;
			private string propertyName;
			private string lastHookedPropertyName;
			private Color originalBackColor;
			private Dictionary<ControlProperty, bool> shouldSetPropertiesDictionary;
			private bool applyOwnerAppearance = true;
			private bool supportTransparentBackColor = true;

			public ControlInfo()
			{
			}

			private Dictionary<ControlProperty, bool> ShouldSetPropertiesDictionary
			{
				get
				{
					if (shouldSetPropertiesDictionary == null)
					{
						// Every ControlProperty starts out enabled. Each one is disabled only
						// after setting it has thrown.
						ControlProperty[] properties = (ControlProperty[])Enum.GetValues(typeof(ControlProperty));
						shouldSetPropertiesDictionary = new Dictionary<ControlProperty, bool>(properties.Length);

						foreach (ControlProperty property in properties)
							shouldSetPropertiesDictionary[property] = true;
					}

					return shouldSetPropertiesDictionary;
				}
			}

			internal bool DoesPropertyExist()
			{
				return DoesPropertyExist(PropertyNameResolved);
			}

			internal bool DoesPropertyExist(string propertyName)
			{
				// A missing control or a null or empty name counts as having no property.
				if (control == null || propertyName == null || propertyName.Length == 0)
					return false;

				Type controlType = control.GetType();
				if (controlType.GetProperty(propertyName) == null)
					return false;

				return true;
			}

			public void SetShouldSetProperty(ControlProperty controlProperty, bool shouldSet)
			{
				ShouldSetPropertiesDictionary[controlProperty] = shouldSet;
			}

			public bool ShouldSetProperty(ControlProperty controlProperty)
			{
				return ShouldSetPropertiesDictionary[controlProperty];
			}

			public bool ApplyOwnerAppearance
			{
				get { return applyOwnerAppearance; }
				set { applyOwnerAppearance = value; }
			}

			public Control Control
			{
				get { return control; }
				set
				{
					// Assigning the same control again keeps its recorded back colour and its
					// switches.
					if (control == value)
						return;

					control = value;

					// The back colour captured here is the one restored later for empty or
					// transparent appearance colours.
					if (control != null)
						originalBackColor = control.BackColor;
					else
						originalBackColor = Color.Empty;

					// A new control gets fresh switches, so failures recorded for the previous
					// control do not carry over.
					supportTransparentBackColor = true;
					shouldSetPropertiesDictionary = null;
				}
			}

			public bool IsPropertyChangeHooked
			{
				get { return isPropertyChangeHooked; }
				set
				{
					isPropertyChangeHooked = value;

					if (isPropertyChangeHooked)
					{
						// The hooked name is recorded so the same event can be unhooked after
						// PropertyName changes.
						LastHookedPropertyName = PropertyNameResolved;
						return;
					}

					LastHookedPropertyName = null;
				}
			}

			public string LastHookedPropertyName
			{
				get { return lastHookedPropertyName; }
				set { lastHookedPropertyName = value; }
			}

			public Color OriginalBackColor
			{
				get { return originalBackColor; }
			}

			public string PropertyName
			{
				get { return propertyName; }
				set { propertyName = value; }
			}

			public string PropertyNameResolved
			{
				get
				{
					// An explicit name is always used, even when the control has no such property.
					if (propertyName != null && propertyName.Length > 0)
						return propertyName;

					if (DoesPropertyExist("Value"))
						return "Value";

					if (DoesPropertyExist("Text"))
						return "Text";

					// When nothing resolves, this returns the unset name, which is null or empty.
					return propertyName;
				}
			}

			public bool SupportTransparentBackColor
			{
				get { return supportTransparentBackColor; }
				set { supportTransparentBackColor = value; }
			}

			internal enum ControlProperty
			{
				BackColor = 0,
				ForeColor = 1,
				BackgroundImage = 2,
				BackgroundImageLayout = 3,
			}
		}

		#endregion // ControlInfo

		#region ControlType

		/// <summary>
		/// Identifies the hosted control.
		/// </summary>
		public enum ControlType
		{
			/// <summary>
			/// The control used for rendering.
			/// </summary>
			Rendering = 0,

			/// <summary>
			/// The control used for editing.
			/// </summary>
			Editing = 1,
		}

		#endregion // ControlType
    }
}
