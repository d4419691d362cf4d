using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win.Misc.UltraWinValidator.Design;
using Infragistics.Win.UltraWinToolTip;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Represents a component that validates the value entered in a control on a form.
	/// </summary>
	/// <remarks>
	/// <para class="body">The <b>UltraValidator</b> component can validate the value entered in any Infragistics data entry control as well as any standard Windows <see cref="ListControl"/> derived control.</para>
	/// </remarks>
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(Infragistics.Win.ControlBase), "ToolboxBitmaps.CLR2.UltraValidator.png")]
	[UltraLicense("UltraValidator")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[Designer("Infragistics.Win.Misc.UltraWinValidator.Design.UltraValidatorDesigner, Infragistics.Win.v26.1.Design, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[LocalizedDescription("UltraValidator_Class_Description")]
	[DefaultEvent("ValidationError")]
	[DefaultProperty("NotificationSettings")]
	[ProvideProperty("ValidationSettings", typeof(Control))]
#pragma warning disable 1591
	public class UltraValidator : UltraComponentBase, IUltraLicensedComponent, ISupportInitialize, IExtenderProvider, IUltraValidator
	{

		#region Nested Types
		#endregion //Nested Types

		#region Constants

		internal static readonly Size defaultErrorImageSizeActual = SystemInformation.SmallIconSize;

		internal const ValidationTrigger defaultValidationTriggerActual = ValidationTrigger.OnValidating;

		internal const NotificationAction defaultNotificationAction = NotificationAction.Image;

		internal const ErrorIconAlignment defaultErrorIconAlignment = ErrorIconAlignment.MiddleRight;

		internal const MessageBoxIcon defaultMessageBoxIcon = MessageBoxIcon.Error;

		// NOTE: Avoid using '0' in our versioning code. This is a code convention within Ultra.
		internal const int validationGroupControlListVersionDirty = 0;
		internal const int defaultErrorImageBlinkRate = 250;
		internal const ErrorImageBlinkStyle defaultErrorImageBlinkStyle = ErrorImageBlinkStyle.Never;

		#endregion //Constants

		#region Members

		private bool isInitializing;

		private UltraValidatorEventManager eventManager;

		private UltraLicense license;

		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		private AppearanceHolder errorAppearanceHolder;

		private ValidationGroupsCollection validationGroups;

		private NotificationSettings notificationSettings = null;

		private ErrorIconAlignment errorImageAlignment = defaultErrorIconAlignment;

		private ErrorImageBlinkStyle errorImageBlinkStyle = defaultErrorImageBlinkStyle;

		private int errorImageBlinkRate = defaultErrorImageBlinkRate;

		private Size errorImageSize = Size.Empty;

		private int errorImagePadding = 0;

		private MessageBoxIcon messageBoxIcon = defaultMessageBoxIcon;

		private ValidationTrigger validationTrigger = ValidationTrigger.Default;

		private ValidationManager validationManager = null;

		internal bool validationInProgress = false;

		private UltraToolTipManager toolTipManager;

		private UltraToolTipInfo toolTipInfo;

		private Panel toolTipHost;

		private Bitmap defaultErrorImage;

		// NOTE: Initial value should indicate 'dirty'.  Avoid using '0' in our versioning code.  This is a code convention within Ultra.
		private int validationGroupControlListVersion = int.MinValue;

		private Color errorImageTransparentColor = Color.Empty;

		private bool validateHiddenControls = false;

		#endregion //Members

		#region Constructors

		/// <summary>
		/// Constructs a new <b>UltraValidator</b>.
		/// </summary>
		public UltraValidator()
		{
			this.license = Utilities.ValidateLicense(typeof(UltraValidator), this);
		}

		/// <summary>
		/// Constructs a new <b>UltraValidator</b>.
		/// </summary>
		/// <param name="container">An object that implements <see cref="IContainer"/>.</param>
		public UltraValidator(IContainer container)
			: this()
		{
			if (container != null)
			{
				container.Add(this);
			}
		}

		#endregion //Constructors

		#region Properties

		#region Misc Category

		#region ErrorAppearance

		/// <summary>
		/// Gets/sets the cumulative error appearance.
		/// </summary>
		/// <remarks>
		/// If any of the client controls are in the error state and have an <see cref="ErrorImageAlignment"/> value of 'BottomRight', then this appearance will affect the appearance of that image.
		/// </remarks>
		/// <seealso cref="ValidationSettings.ErrorAppearance"/>
		/// <seealso cref="HasErrorAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("UltraValidator_P_ErrorAppearance")]
		public AppearanceBase ErrorAppearance
		{
			get
			{
				if (this.errorAppearanceHolder == null)
				{
					this.errorAppearanceHolder = new AppearanceHolder();
					this.errorAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.errorAppearanceHolder.Appearance;
			}
			set
			{
				if (this.errorAppearanceHolder == null)
				{
					this.errorAppearanceHolder = new AppearanceHolder();
					this.errorAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// A first assignment always stores the value and raises a notification, even when
				// the value equals the lazily created appearance.
				if (!this.errorAppearanceHolder.HasAppearance || value != this.errorAppearanceHolder.Appearance)
				{
					this.errorAppearanceHolder.Appearance = value;

					this.NotifyPropChange(ValidatorPropertyIds.ErrorAppearance);
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="ErrorAppearance"/> property has been set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasErrorAppearance
		{
			get
			{
				// This is true only when an appearance exists and holds non-default data. A
				// created but empty appearance does not count.
				return null != this.errorAppearanceHolder &&
					this.errorAppearanceHolder.HasAppearance &&
					this.errorAppearanceHolder.Appearance.ShouldSerialize();
			}
		}

		/// <summary>
		/// Determines if the <see cref="ErrorAppearance"/> should be serialized.
		/// </summary>
		/// <returns>True if ShouldSerialize is to be invoked for the <b>ErrorAppearance</b> property, otherwise false.</returns>
		/// <seealso cref="HasErrorAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeErrorAppearance()
		{
			return this.HasErrorAppearance;
		}

		/// <summary>
		/// Restores the <see cref="ErrorAppearance"/> property value to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetErrorAppearance()
		{
			if (this.HasErrorAppearance)
			{
				// Assigning null goes through the setter, so listeners get the ErrorAppearance
				// change.
				this.ErrorAppearance = null;
			}
		}

		#endregion //ErrorAppearance

		#region ErrorImageAlignment

		/// <summary>
		/// Gets/sets the alignment of the error image relative to the control being validated.
		/// </summary>
		/// <remarks>
		/// The default for this property is to have the icon displayed to the right of the control centered vertically.
		/// </remarks>
		[LocalizedCategory("LC_ValidatorErrorImage")]
		[LocalizedDescription("UltraValidator_P_ErrorImageAlignment")]
		public ErrorIconAlignment ErrorImageAlignment
		{
			get
			{
				return this.errorImageAlignment;
			}
			set
			{
				if (this.errorImageAlignment != value)
				{
					this.errorImageAlignment = value;

					this.NotifyPropChange(ValidatorPropertyIds.ErrorImageAlignment);
				}
			}
		}

		/// <summary>
		/// Determines if the <see cref="ErrorImageAlignment"/> value should be serialized.
		/// </summary>
		/// <returns>True if ShouldSerialize is to be invoked for the <b>ErrorImageAlignment</b> property, otherwise false.</returns>
		/// <seealso cref="defaultErrorIconAlignment"/>
		protected bool ShouldSerializeErrorImageAlignment()
		{
			return this.errorImageAlignment != UltraValidator.defaultErrorIconAlignment;
		}

		/// <summary>
		/// Restores the <see cref="ErrorImageAlignment"/> property value to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetErrorImageAlignment()
		{
			this.ErrorImageAlignment = UltraValidator.defaultErrorIconAlignment;
		}

		#endregion //ErrorImageAlignment

		#region ErrorImageBlinkRate

		/// <summary>
		/// Gets/sets the number of times per second the error image will flash when a control is in an error state.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This is the number of times per second the error image will appear and disappear when a control is in an error state. If the value is too low the flashing may be barely visible or not visible at all while if it's too high it may be too noticeable.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_ValidatorErrorImage")]
		[LocalizedDescription("UltraValidator_P_ErrorImageBlinkRate")]
		public int ErrorImageBlinkRate
		{
			get
			{
				return this.errorImageBlinkRate;
			}
			set
			{
				if (this.errorImageBlinkRate != value)
				{
					// Negative rates throw, while 0 is allowed and means no blinking. The range
					// check runs only when the value changes.
					if (value < 0)
						throw new ArgumentOutOfRangeException("ErrorImageBlinkRate", value, Shared.SR.GetString("UltraValidator_Exception_ErrorImageBlinkRate"));

					this.errorImageBlinkRate = value;

					this.NotifyPropChange(ValidatorPropertyIds.ErrorImageBlinkRate);
				}
			}
		}

		/// <summary>
		/// Determines if the <see cref="ErrorImageBlinkRate"/> value should be serialized.
		/// </summary>
		/// <returns>True if ShouldSerialize is to be invoked for the <b>ErrorImageBlinkRate</b> property, otherwise false.</returns>
		/// <seealso cref="defaultErrorImageBlinkRate"/>
		protected bool ShouldSerializeErrorImageBlinkRate()
		{
			return this.errorImageBlinkRate != UltraValidator.defaultErrorImageBlinkRate;
		}

		/// <summary>
		/// Restores the <see cref="ErrorImageBlinkRate"/> property value to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetErrorImageBlinkRate()
		{
			this.ErrorImageBlinkRate = UltraValidator.defaultErrorImageBlinkRate;
		}

		#endregion //ErrorImageBlinkRate

		#region ErrorImageBlinkStyle

		/// <summary>
		/// Gets/sets the desired method according to which the error image associated with a source control will flash in order to call attention to a validation error.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// You can set the desired number of times per second each error image flashes using <see cref="ErrorImageBlinkRate"/>.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_ValidatorErrorImage")]
		[LocalizedDescription("UltraValidator_P_ErrorImageBlinkStyle")]
		public ErrorImageBlinkStyle ErrorImageBlinkStyle
		{
			get
			{
				return this.errorImageBlinkStyle;
			}
			set
			{
				if (this.errorImageBlinkStyle != value)
				{
					this.errorImageBlinkStyle = value;

					this.NotifyPropChange(ValidatorPropertyIds.ErrorImageBlinkStyle);
				}
			}
		}

		/// <summary>
		/// Determines if the <see cref="ErrorImageBlinkStyle"/> value should be serialized.
		/// </summary>
		/// <returns>True if ShouldSerialize is to be invoked for the <b>ErrorImageBlinkStyle</b> property, otherwise false.</returns>
		/// <seealso cref="defaultErrorImageBlinkStyle"/>
		protected bool ShouldSerializeErrorImageBlinkStyle()
		{
			return this.errorImageBlinkStyle != UltraValidator.defaultErrorImageBlinkStyle;
		}

		/// <summary>
		/// Restores the <see cref="ErrorImageBlinkStyle"/> property value to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetErrorImageBlinkStyle()
		{
			this.ErrorImageBlinkStyle = UltraValidator.defaultErrorImageBlinkStyle;
		}

		internal ErrorImageBlinkStyle ErrorImageBlinkStyleResolved
		{
			get
			{
				// A rate of 0 turns blinking off whatever the style is, so the manager never gets
				// a zero-rate blink.
				return this.ErrorImageBlinkRate == 0 ? ErrorImageBlinkStyle.Never : this.ErrorImageBlinkStyle;
			}
		}

		#endregion //ErrorImageBlinkStyle

		#region ErrorImagePadding

		/// <summary>
		/// Gets/sets the padding in pixels to be added to each side of the error image when it's displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This value is used to calculate how much room to reserve for the error image. For example, if <see cref="ErrorImageSize"/> is 16x16, <b>ErrorImagePadding</b> is 2 and <see cref="ErrorImageAlignment"/> is set to <b>MiddleRight</b> then 16+2+2 = 20 pixels will be reserved on the right side of the editor so that when the error image is displayed, and in that case that it will be aligned to the middle right side of the editor, there will be 2 pixels between the error image and the right border of the editor and 16+2 = 18 pixels between the error image and the right edge of the editor.
		/// </p> 
		/// </remarks>
		[LocalizedCategory("LC_ValidatorErrorImage")]
		[LocalizedDescription("UltraValidator_P_ErrorImagePadding")]
		public int ErrorImagePadding
		{
			get
			{
				return this.errorImagePadding;
			}
			set
			{
				if (this.errorImagePadding != value)
				{
					this.errorImagePadding = value;

					this.NotifyPropChange(ValidatorPropertyIds.ErrorImagePadding);
				}
			}
		}

		/// <summary>
		/// Determines if the <see cref="ErrorImagePadding"/> should be serialized.
		/// </summary>
		/// <returns>True if ShouldSerialize is to be invoked for the <b>ErrorImagePadding</b> property, otherwise false.</returns>
		protected bool ShouldSerializeErrorImagePadding()
		{
			return this.errorImagePadding != 0;
		}

		/// <summary>
		/// Restores the <see cref="ErrorImagePadding"/> property value defaults.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetErrorImagePadding()
		{
			this.ErrorImagePadding = 0;
		}

		#endregion //ErrorImagePadding

		#region ErrorImageSize

		/// <summary>
		/// Gets/sets the size of the error image when it's visible. Default value is equal to <see cref="SystemInformation.SmallIconSize"/>.
		/// </summary>
		[LocalizedCategory("LC_ValidatorErrorImage")]
		[LocalizedDescription("UltraValidator_P_ErrorImageSize")]
		public Size ErrorImageSize
		{
			get
			{
				return this.errorImageSize;
			}
			set
			{
				if (this.errorImageSize != value)
				{
					// A zero width or height is allowed and means the system small icon size. Only
					// negative values throw.
					if (value.Width < 0 || value.Height < 0)
						throw new ArgumentOutOfRangeException("ErrorImageSize", value, Shared.SR.GetString("UltraValidator_Exception_ErrorImageSize"));


					this.errorImageSize = value;

					this.NotifyPropChange(ValidatorPropertyIds.ErrorImageSize);
				}
			}
		}

		/// <summary>
		/// Determines if the <see cref="ErrorImageSize"/> should be serialized.
		/// </summary>
		/// <returns>True if ShouldSerialize is to be invoked for the <b>ErrorImageSize</b> property, otherwise false.</returns>
		protected bool ShouldSerializeErrorImageSize()
		{
			return this.errorImageSize != Size.Empty;
		}

		/// <summary>
		/// Restores the <see cref="ErrorImageSize"/> property value to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetErrorImageSize()
		{
			this.ErrorImageSize = Size.Empty;
		}

		/// <summary>
		/// Returns the size of the error image resolved to ensure a non-zero value.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Size ErrorImageSizeResolved
		{
			get
			{
				// Each dimension is resolved on its own, so a size of (0, 24) gives the small icon
				// width and a height of 24.
				int imageWidth = this.errorImageSize.Width;
				int imageHeight = this.errorImageSize.Height;

				imageWidth = imageWidth == 0 ? defaultErrorImageSizeActual.Width : imageWidth;
				imageHeight = imageHeight == 0 ? defaultErrorImageSizeActual.Height : imageHeight;

				return new Size(imageWidth, imageHeight);
			}
		}

		#endregion //ErrorImageSize

		#region ErrorImageTransparentColor

		/// <summary>
		/// Gets/sets the transparent color for images associated with this component.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ErrorImageTransparentColor</b> property, which is used to indicate the transparent color in images associated with this component, can accept a value of type <see cref="System.Drawing.Color"/>. The default value of the property is <see cref="System.Drawing.Color.Empty"/>, which indicates that no transparency should be implemented for the associated image.</p>
		/// </remarks>
		[LocalizedCategory("LC_ValidatorErrorImage")]
		[LocalizedDescription("UltraValidator_P_ErrorImageTransparentColor")]
		public Color ErrorImageTransparentColor
		{
			get
			{
				return this.errorImageTransparentColor;
			}

			set
			{
				if (value != this.errorImageTransparentColor)
				{
					this.errorImageTransparentColor = value;

					this.NotifyPropChange(ValidatorPropertyIds.ErrorImageTransparentColor);
				}
			}
		}

		/// <summary>
		/// Returns true if object should be serialized when the host object is serialized. 
		/// </summary>
		/// <returns>Returns true if object should be serialized; otherwise, false.</returns>
		protected internal bool ShouldSerializeErrorImageTransparentColor()
		{
			return !this.errorImageTransparentColor.IsEmpty;
		}

		/// <summary>
		/// Resets the <see cref="ErrorImageTransparentColor"/> property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetErrorImageTransparentColor()
		{
			this.ErrorImageTransparentColor = Color.Empty;
		}

		#endregion //ErrorImageTransparentColor

		#region MessageBoxIcon

		/// <summary>
		/// Gets/sets the <see cref="MessageBoxIcon"/> to display when an invalid entry is made and the control is performing validation.
		/// </summary>
		[LocalizedCategory("LC_ValidatorNotification")]
		[LocalizedDescription("UltraValidator_P_MessageBoxIcon")]
		[Editor(typeof(MessageBoxIconTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public MessageBoxIcon MessageBoxIcon
		{
			get
			{
				return this.messageBoxIcon;
			}

			set
			{
				if (this.messageBoxIcon != value)
				{
					this.messageBoxIcon = value;

					this.NotifyPropChange(ValidatorPropertyIds.MessageBoxIcon);
				}
			}
		}

		/// <summary>
		/// Determines if the <see cref="MessageBoxIcon"/> should be serialized.
		/// </summary>
		/// <returns>True if ShouldSerialize is to be invoked for the <b>MessageBoxIcon</b> property, otherwise false.</returns>
		/// <seealso cref="defaultMessageBoxIcon"/>
		protected bool ShouldSerializeMessageBoxIcon()
		{
			return this.messageBoxIcon != UltraValidator.defaultMessageBoxIcon;
		}

		/// <summary>
		/// Restores the <see cref="MessageBoxIcon"/> property value to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMessageBoxIcon()
		{
			this.MessageBoxIcon = UltraValidator.defaultMessageBoxIcon;
		}

		#endregion //MessageBoxIcon

		#region NotificationSettings

		/// <summary>
		/// Gets/sets the settings to be used for feedback to the user when an invalid value has been entered.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property returns an instance of the <see cref="NotificationSettings"/> class. The <see cref="NotificationAction"/> value determines the state of this value.</p>
		/// </remarks>
		[LocalizedCategory("LC_ValidatorNotification")]
		[LocalizedDescription("UltraValidator_P_NotificationSettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NotificationSettings NotificationSettings
		{
			get
			{
				if (this.notificationSettings == null)
				{
					this.notificationSettings = new NotificationSettings();
					this.notificationSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.notificationSettings;
			}
		}

		internal bool HasNotificationSettings
		{
			// The lazy getter creates the settings, so this checks the field to avoid creating an
			// object only to test it.
			get { return null != this.notificationSettings && this.notificationSettings.ShouldSerialize(); }
		}

		/// <summary>
		/// Determines if the <see cref="NotificationSettings"/> should be serialized.
		/// </summary>
		/// <returns>True if ShouldSerialize is to be invoked for the <b>NotificationSettings</b> property, otherwise false.</returns>
		protected bool ShouldSerializeNotificationSettings()
		{
			return this.HasNotificationSettings;
		}

		/// <summary>
		/// Restores the <see cref="NotificationSettings"/> value defaults.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNotificationSettings()
		{
			// When the settings were never created there is nothing to reset, and the getter is
			// not called so none is allocated.
			if (null != this.notificationSettings)
				this.notificationSettings.Reset();
		}

		#endregion //NotificationSettings		

		#region ValidationTrigger

		/// <summary>
		/// Gets/sets the <see cref="Misc.ValidationTrigger"/> which determines when validation is performed.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can set the default validation criteria for all field entries using the <b>ValidationTrigger</b> property. The <b>ValidationTrigger</b> property is overridden by the <see cref="ValidationSettings.ValidationTrigger"/>, which enables you to establish exceptions to the default for individual fields.</p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("UltraValidator_P_ValidationTrigger")]
		public ValidationTrigger ValidationTrigger
		{
			get
			{
				return this.validationTrigger;
			}
			set
			{
				if (this.validationTrigger != value)
				{
					this.validationTrigger = value;

					this.NotifyPropChange(ValidatorPropertyIds.ValidationTrigger);
				}
			}
		}

		/// <summary>
		/// Determines if the <see cref="ValidationTrigger"/> should be serialized.
		/// </summary>
		/// <returns>True if ShouldSerialize is to be invoked for the <b>ValidationTrigger</b> property, otherwise false.</returns>
		protected bool ShouldSerializeValidationTrigger()
		{
			return this.validationTrigger != ValidationTrigger.Default;
		}

		/// <summary>
		/// Restores the <see cref="ValidationTrigger"/> property value to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValidationTrigger()
		{
			this.ValidationTrigger = ValidationTrigger.Default;
		}

		/// <summary>
		/// Returns the value of the <see cref="ValidationTrigger"/> value resolved to ensure a non-zero value.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ValidationTrigger ValidationTriggerResolved
		{
			get
			{
				// Default resolves to OnValidating. The stored value stays Default, so it is not
				// serialized.
				return this.ValidationTrigger == ValidationTrigger.Default ? UltraValidator.defaultValidationTriggerActual : this.ValidationTrigger;
			}
		}

		#endregion //ValidationTrigger

		#endregion //Misc Category

		#region Validation Category

		#region ValidationGroups

		/// <summary>
		/// Gets/sets the collection of ValidationGroup instances to be evaluated.
		/// </summary>
		[LocalizedCategory("LC_Misc")]
		[LocalizedDescription("UltraValidator_P_ValidationGroups")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ValidationGroupsCollection ValidationGroups
		{
			get
			{
				if (null == this.validationGroups)
				{
					this.validationGroups = new ValidationGroupsCollection(this);
					this.validationGroups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.validationGroups;
			}
		}

		/// <summary>
		/// Determines if the <see cref="ValidationGroups"/> should be serialized.
		/// </summary>
		/// <returns>True if ShouldSerialize is to be invoked for the <b>ValidationGroups</b> property, otherwise false.</returns>
		protected bool ShouldSerializeValidationGroups()
		{
			// An empty collection is not serialized, even when it has been created.
			return null != this.validationGroups && this.validationGroups.Count > 0;
		}

		/// <summary>
		/// Restores the <see cref="ValidationGroups"/> property value to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValidationGroups()
		{
			if (null != this.validationGroups)
				this.validationGroups.Reset();
		}

		#endregion //ValidationGroups

		#region ValidateHiddenControls

		/// <summary>
		/// Gets/sets a value that determines if hidden controls are considered when controls are validated.
		/// </summary>
		/// <seealso cref="Control.Visible"/>
		[LocalizedCategory("LC_ValidatorValidation")]
		[LocalizedDescription("UltraValidator_P_ValidateHiddenControls")]
		public bool ValidateHiddenControls
		{
			get
			{
				return this.validateHiddenControls;
			}
			set
			{
				if (this.validateHiddenControls != value)
				{
					this.validateHiddenControls = value;

					this.NotifyPropChange(ValidatorPropertyIds.ValidateHiddenControls);
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="ValidateHiddenControls"/> property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeValidateHiddenControls()
		{
			return this.validateHiddenControls;
		}

		/// <summary>
		/// Resets the <see cref="ValidateHiddenControls"/> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValidateHiddenControls()
		{
			this.ValidateHiddenControls = false;
		}

		#endregion //ValidateHiddenControls

		#endregion //Validation Category

		#region Misc Category

		#region SubObjectPropChangeHandler

		/// <summary>
		/// Used to listen for changes in any sub objects of this instance.
		/// </summary>
		/// <seealso cref="ErrorAppearance"/>
		/// <seealso cref="ValidationGroups"/>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if (null == this.subObjectPropChangeHandler)
				{
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				}

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion SubObjectPropChangeHandler

		#region EventManager

		/// <summary>
		/// Provides access to shared event-related services.
		/// </summary>
		/// <remarks>
		/// <p class="body">Through the <b>EventManager</b> property, you can specify whether or not the specified events are enabled for the <see cref="UltraValidator"/> instance.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraValidatorEventManager EventManager
		{
			get
			{
				if (null == this.eventManager)
				{
					this.eventManager = new UltraValidatorEventManager(this);
				}

				return this.eventManager;
			}
		}

		#endregion EventManager

		#region ValidationManager

		internal ValidationManager ValidationManager
		{
			get
			{
				if (validationManager == null)
				{
					validationManager = new ValidationManager(this);
				}
				return validationManager;
			}
		}

		#endregion //ValidationManager		

		#region IsDesignMode

		internal bool IsDesignMode
		{
			get
			{
				return base.DesignMode;
			}
		}

		#endregion //IsDesignMode

		#region ToolTipManager

		internal UltraToolTipManager ToolTipManager
		{
			get
			{
				if (this.toolTipManager == null)
				{
					this.toolTipManager = new UltraToolTipManager();
				}
				return this.toolTipManager;
			}
		}
		#endregion //ToolTipManager

		#region DefaultErrorImage

		internal Image DefaultErrorImage
		{
			get
			{
				if (this.defaultErrorImage == null)
				{
					string resourceName = typeof(UltraValidator).Name + Type.Delimiter + "ErrorImage" + ".bmp";
					Type resourceType = typeof(UltraValidator);
					Assembly resourceAssembly = resourceType.Module.Assembly;
					Stream resourceStream = resourceAssembly.GetManifestResourceStream(resourceType, resourceName);

					this.defaultErrorImage = Image.FromStream(resourceStream) as Bitmap;
				}

				return this.defaultErrorImage;
			}
		}
		#endregion //DefaultErrorImage

		#region MesageBoxCaption

		internal string MessageBoxCaption
		{
			get
			{
				// An empty or unset caption falls back to the localized default, so the message
				// box never has a blank title.
				string result = this.HasNotificationSettings ? this.NotificationSettings.Caption : string.Empty;

				if (string.IsNullOrEmpty(result))
				{
					result = SR.GetString("NotificationSettings_DefaultCaption");
				}

				return result;
			}
		}

		#endregion //MesageBoxCaption

		#region ValidationGroupControlListVersion

		internal int ValidationGroupControlListVersion { get { return this.validationGroupControlListVersion; } }

		#endregion //ValidationGroupControlListVersion		

		#endregion //Misc Category

		#endregion //Properties

		#region Methods

		#region IUltraLicensedComponent Implementation

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion //IUltraLicensedComponent Implementation

		#region ISupportInitialize Members

		void ISupportInitialize.BeginInit()
		{
			this.isInitializing = true;
			this.OnBeginInit();
		}

		void ISupportInitialize.EndInit()
		{
			// The subclass hook runs before isInitializing is cleared, so overrides still see
			// IsInitializing as true.
			this.OnEndInit();
			this.isInitializing = false;

			ValidationManager valManager = this.ValidationManager;
			// Hooking with false sets up the hooks after the designer has set all the per-control
			// settings.
			valManager.HookEvents(false);

			// The raw style is sent here, not ErrorImageBlinkStyleResolved as in
			// OnPropertyChanged.
			valManager.OnErrorImageBlinkPropertyChanged(this.ErrorImageBlinkStyle, this.ErrorImageBlinkRate);
		}

		/// <summary>
		/// BeginInit() is called when the Extender Provider is initialized on a form or another component's container.
		/// </summary>
		protected virtual void OnBeginInit()
		{
		}

		/// <summary>
		/// EndInit() is called when the initialization ends for the UltraValidator Extender Provider.
		/// </summary>
		protected virtual void OnEndInit()
		{
		}

		internal bool IsInitializing { get { return this.isInitializing; } }

		#endregion ISupportInitialize Members

		#region IExtenderProvider Members

		bool IExtenderProvider.CanExtend(object extendee)
		{
			Control ctl = extendee as Control;
			if (null != ctl)
			{
				IValidatorClient ultraValidatorClient = ctl as IValidatorClient;
				if (null != ultraValidatorClient)
				{
					// Controls that implement IValidatorClient do not get the extender property.
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Gets and sets an instance of the <see cref="ValidationSettings"/> class.
		/// </summary>
		/// <param name="control">This is the control being validated.</param>
		/// <returns>A ValidationSettings class instance that determines the characteristics of the validation of that control.</returns>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("UltraValidator_P_ValidationSettingsExtender")]
		[LocalizedCategory("LC_ValidatorValidation")]
		[MergableProperty(false)]
		public ValidationSettings GetValidationSettings(Control control)
		{
			return this.ValidationManager.GetValidationSettings(control);
		}

		/// <summary>
		/// Sets the <see cref="ValidationSettings"/> associated with the control and needed to perform automatic validation of the control.
		/// </summary>
		/// <param name="control">The control that is being validated.</param>
		/// <param name="validationSettings">The <see cref="ValidationSettings"/> class that determines the validation for the control.</param>
		public void SetValidationSettings(Control control, ValidationSettings validationSettings)
		{
			this.ValidationManager.SetValidationSettings(control, validationSettings);
		}

		/// <summary>
		/// Determines if the <see cref="ValidationSettings"/> property should be serialized.
		/// </summary>
		/// <param name="control">The control for which the ValidationSettings property is being serialized.</param>
		/// <returns>True if ShouldSerialize is to be invoked for the <b>ValidationSettings</b> property, otherwise false.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeValidationSettings(Control control)
		{
			return this.ValidationManager.ShouldSerializeValidationSettings(control);
		}

		/// <summary>
		/// Restores the <see cref="ValidationSettings"/> property value to default.
		/// </summary>
		/// <param name="control">The control for which the ValidationSettings property is being reset.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetValidationSettings(Control control)
		{
			this.ValidationManager.ResetValidationSettings(control);
		}

		#endregion IExtenderProvider Members

		#region IUltraValidator Implementation

		bool IUltraValidator.IsValueValid(Control extendee, object value, bool isProvidedEditor)
		{
			if (this.DesignMode)
				return true;

			ValidationManager valManager = this.ValidationManager;
			Dictionary<Control, ValidationSettings> controls = valManager.Controls;

			// With no settings, or with settings disabled, the value counts as valid, so controls
			// this validator does not extend never block input.
			ValidationSettings settings = controls.ContainsKey(extendee) ? controls[extendee] : null;
			bool isEnabled = settings != null && settings.EnabledResolved;

			if (settings == null || !isEnabled)
				return true;

			// An editor the control does not provide supplies a value that may not be the bound
			// one. When ValidationPropertyName is set, the value is read from the named property
			// instead.
			if (!isProvidedEditor)
			{
				if (!string.IsNullOrEmpty(settings.ValidationPropertyName))
				{
					value = settings.GetControlPropertyValue();
				}
			}

			bool result = ValidationManager.IsValid(this, value, settings);

			return result;
		}

		void IUltraValidator.ResolveErrorAppearance(Control extendee, bool isProvidedEditor, EmbeddableUIElementBase embeddableElement, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.DesignMode)
				return;

			ValidationManager valManager = this.ValidationManager;
			Dictionary<Control, ValidationSettings> controls = valManager.Controls;

			// The indexer is used here, not a ContainsKey test, so the extendee must already be
			// registered in Controls.
			ValidationSettings settings = controls[extendee];

			if (settings == null)
				return;

			// get the provider levle error appearance
			//
			this.ResolveErrorAppearance(settings, isProvidedEditor, embeddableElement, ref appearance, ref requestedProps);
		}

		bool IUltraValidator.ShouldValidate(EmbeddableUIElementBase embeddableElement, out Control extendee, out bool isProvidedEditor)
		{
			extendee = null;
			isProvidedEditor = false;

			if (null == embeddableElement || this.DesignMode)
				return false;

			if (this.IsValidationInProgress)
				return false;

			EmbeddableEditorBase embeddableElementEditor = embeddableElement.Editor;

			ValidationManager valManager = this.ValidationManager;
			Dictionary<EmbeddableEditorBase, Control> editors = valManager.Editors;
			Dictionary<Control, ValidationSettings> controls = valManager.Controls;

			ValidationSettings settings = null;
			// First the editor is looked up among the registered editors. isProvidedEditor is true
			// only when that editor is the one the control itself exposes through
			// IProvidesEmbeddableEditor, not one hosted inside it.
			extendee = editors.ContainsKey(embeddableElementEditor) ? editors[embeddableElementEditor] : null;
			IProvidesEmbeddableEditor providesEmbeddableEditor = extendee as IProvidesEmbeddableEditor;
			isProvidedEditor = extendee != null && embeddableElementEditor == providesEmbeddableEditor.Editor;
			settings = extendee != null && controls.ContainsKey(extendee) ? controls[extendee] : null;

			// When the editor is not registered, or its control has no settings, the fallback asks
			// the element's owner which control hosts it, as for an editor embedded in another
			// control.
			if (null == settings)
			{
				EmbeddableEditorOwnerBase ownerProvider = embeddableElement.Owner;
				Object ownerContext = embeddableElement.OwnerContext;
				extendee = ownerProvider.GetControl(ownerContext);

				settings = extendee != null && controls.ContainsKey(extendee) ? controls[extendee] : null;
			}


			bool shouldValidate = null != settings && settings.EnabledResolved;

			// Unless settings exist and are enabled, extendee is cleared, so callers never get a
			// control when the method returns false.
			extendee = shouldValidate ? extendee : null;

			bool result = shouldValidate && null != extendee;

			return result;
		}

		#endregion //IUltraValidator Implementation

		#region Dispose

		/// <summary>
		/// Releases the resources used by the component.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{

				// now dispose of the appearance
				//
				if (null != this.errorAppearanceHolder)
				{
					// Every sub-object is unhooked before it is released, so a late change cannot
					// call back into a disposed validator.
					this.errorAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.errorAppearanceHolder = null;
				}

				if (null != this.validationGroups)
				{
					this.validationGroups.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.validationGroups.Dispose();
					this.validationGroups = null;
				}

				if (null != this.notificationSettings)
				{
					this.notificationSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.notificationSettings.Dispose();
					this.notificationSettings = null;
				}

				// Passing true disposes the tooltip manager, the tip info and the hidden host
				// panel, not only the visible tip.
				this.HideBalloonTip(true);

				// Dispose of ValidationManager.
				// 
				if (null != this.validationManager)
				{
					this.validationManager.Dispose();
					this.validationManager = null;
				}

				if (defaultErrorImage != null)
				{
					defaultErrorImage.Dispose();
					defaultErrorImage = null;
				}
			}

			base.Dispose(disposing);
		}

		#endregion //Dispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object of this instance has changed.
		/// </summary>
		/// <param name="propChange"><see cref="PropChangeInfo"/> associated with the change that occurred.</param>
		/// <seealso cref="ErrorAppearance"/>
		/// <seealso cref="ValidationGroups"/>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			int errAppearanceFlag = 0;

			// The root appearance is tested before OnPropertyChanged runs, and ErrorAppearance is
			// raised only after it. Handlers then see the general change first and the
			// ErrorAppearance notice second.
			if (null != this.errorAppearanceHolder && object.ReferenceEquals(propChange.Source, this.errorAppearanceHolder.RootAppearance))
				errAppearanceFlag = 1;

			this.OnPropertyChanged(propChange);

			if (errAppearanceFlag != 0)
				this.NotifyPropChange(ValidatorPropertyIds.ErrorAppearance, propChange);
		}

		#endregion OnSubObjectPropChanged

		#region OnPropertyChanged

		/// <summary>
		/// Called when a property on this object has changed.
		/// </summary>
		/// <param name="e"><see cref="PropertyChangedEventArgs"/> associated with the change.</param>
		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			this.OnPropertyChanged(e.ChangeInfo);

			base.OnPropertyChanged(e);
		}

		internal void OnPropertyChanged(PropChangeInfo propChange)
		{
			PropChangeInfo rootInfo = propChange.FindTrigger(null);
			if (rootInfo != null && rootInfo.PropId is ValidatorPropertyIds)
			{
				switch ((ValidatorPropertyIds)rootInfo.PropId)
				{
					case ValidatorPropertyIds.ValidationTrigger:
					case ValidatorPropertyIds.ValidationPropertyName:
						{
							// Only do the following if we are not in design mode.
							// 
							if (!this.IsInitializing && !this.DesignMode)
							{
								// ValidationTrigger and ValidationPropertyName choose which events
								// get hooked, so changing either one in the middle of a check
								// throws.
								if (validationInProgress)
								{
									String propertyName = ((ValidatorPropertyIds)rootInfo.PropId).ToString();
									throw new Exception(SR.GetString("UltraValidator_Exception_CannotChangePropertyValueWhileValidating", propertyName));
								}

								ValidationSettings settings = rootInfo.Source as ValidationSettings;
								Control control = settings != null ? settings.Control : null;

								ValidationManager valManager = this.ValidationManager;
								if (control != null)
								{
									if (valManager.Controls.ContainsKey(control))
									{
										// Rehook events since the properties could affect the rules determining which events to use.
										//
										valManager.HookEvents(control, false);
										valManager.HookEvents(control, true);
									}
								}
								else
								{
									// A change with no owning control comes from this component's
									// own ValidationTrigger, so the hooks on every control are
									// refreshed.
									valManager.HookEvents(true);
								}
							}

							break;
						}

					case ValidatorPropertyIds.ValidationGroupAdded:
					case ValidatorPropertyIds.ValidationGroupRemoved:
					case ValidatorPropertyIds.ValidationGroupsCollectionCleared:
						{
							this.DirtyValidationGroupControlListVersion();
							break;
						}

					case ValidatorPropertyIds.ErrorImageAlignment:
					case ValidatorPropertyIds.ErrorImagePadding:
					case ValidatorPropertyIds.ErrorImageSize:
					case ValidatorPropertyIds.ErrorImageTransparentColor:
						{
							//Update the error image display for all controls
							this.ValidationManager.OnErrorImageChanged();
							break;
						}

					case ValidatorPropertyIds.ErrorImageBlinkRate:
					case ValidatorPropertyIds.ErrorImageBlinkStyle:
						{
							// During initialization the blink update is skipped, because EndInit
							// pushes the blink settings once after all properties are loaded.
							if (!this.IsInitializing)
								this.ValidationManager.OnErrorImageBlinkPropertyChanged(this.ErrorImageBlinkStyleResolved, this.ErrorImageBlinkRate);

							break;
						}

					case ValidatorPropertyIds.ErrorAppearance:
						{
							if (this.DesignMode == false)
								this.ValidationManager.OnErrorAppearanceChanged();
							break;
						}

					default:
						{
							// Nothing to do here.
							break;
						}
				}

			}
			else if (rootInfo != null && rootInfo.PropId is AppearancePropIds && !this.DesignMode)
			{
				ValidationSettings vs = propChange.Source as ValidationSettings;
				if (vs != null)
					vs.RefreshErrorAppearance(true, false);
				else
					this.ValidationManager.OnErrorAppearanceChanged();
			}
		}


		#endregion OnPropertyChanged

		#region ResolveErrorAppearance

		internal void ResolveErrorAppearance(ValidationSettings validationSettings, bool isProvidedEditor, EmbeddableUIElementBase embeddableElement, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The order of precedence is the per-control ErrorAppearance first, then the
			// per-control notification image, then this component's ErrorAppearance and
			// notification image, then the built-in image. MergeData and clearing the flag in
			// requestedProps keep a later level from overriding an earlier one.
			if (!UltraValidator.ShouldMergeErrorAppearance(validationSettings, embeddableElement))
				return;

			if (null != validationSettings && validationSettings.HasErrorAppearance)
				validationSettings.ErrorAppearance.MergeData(ref appearance, ref requestedProps);

			// An image is supplied only when the control provides the editor, the image was
			// requested, and nothing has set one yet.
			if (isProvidedEditor && (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image && !appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
			{
				Image image = null != validationSettings && validationSettings.HasNotificationSettings ? validationSettings.NotificationSettings.Image : null;
				if (null != image)
				{
					appearance.Image = image;
					requestedProps &= ~AppearancePropFlags.Image;
				}
			}

			if (this.HasErrorAppearance)
				this.ErrorAppearance.MergeData(ref appearance, ref requestedProps);

			if (isProvidedEditor && (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image && !appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
			{
				// Only the component-level image is read here, and only when settings are
				// non-null.
				Image image = null != validationSettings && this.HasNotificationSettings ? this.NotificationSettings.Image : null;
				if (null != image)
				{
					appearance.Image = image;
					requestedProps &= ~AppearancePropFlags.Image;
				}
			}

			// The last fallback is the embedded bitmap. It is loaded once and then shared by every
			// control.
			if (isProvidedEditor && (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image && !appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
			{
				appearance.Image = DefaultErrorImage;
				requestedProps &= ~AppearancePropFlags.Image;
			}

			// Set the alignment based on the image alignment since it might not have been set by the control.
			//
			bool setIndicatorImageHAlign = ((requestedProps & AppearancePropFlags.ImageHAlign) == AppearancePropFlags.ImageHAlign) && !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign);
			bool setIndicatorImageVAlign = ((requestedProps & AppearancePropFlags.ImageVAlign) == AppearancePropFlags.ImageVAlign) && !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign);

			if (setIndicatorImageHAlign || setIndicatorImageVAlign)
			{
				ErrorIconAlignment errorImageAlignment = this.ErrorImageAlignment;

				if (setIndicatorImageHAlign)
				{
					HAlign hAlign = HAlign.Default;

					switch (errorImageAlignment)
					{
						case ErrorIconAlignment.MiddleRight:
						case ErrorIconAlignment.BottomRight:
						case ErrorIconAlignment.TopRight:
							hAlign = HAlign.Right;
							break;

						default:
							hAlign = HAlign.Left;
							break;
					}

					appearance.ImageHAlign = hAlign;
					requestedProps &= ~AppearancePropFlags.ImageHAlign;
				}

				if (setIndicatorImageVAlign)
				{
					VAlign vAlign = VAlign.Default;

					if (errorImageAlignment == ErrorIconAlignment.MiddleRight || errorImageAlignment == ErrorIconAlignment.MiddleLeft)
						vAlign = VAlign.Middle;
					else if (errorImageAlignment == ErrorIconAlignment.TopRight || errorImageAlignment == ErrorIconAlignment.TopLeft)
						vAlign = VAlign.Top;
					else
						vAlign = VAlign.Bottom;

					appearance.ImageVAlign = vAlign;
					requestedProps &= ~AppearancePropFlags.ImageVAlign;
				}
			}
		}

		#endregion //ResolveErrorAppearance

		#region Validate

		/// <summary>
		/// Checks all <see cref="ValidationSettings"/> associated with <b>UltraValidator</b> using the <see cref="ValidationTrigger.Programmatic"/> <see cref="ValidationTrigger"/>.
		/// </summary>
		/// <returns>This method returns a reference to a <see cref="Validation"/> class of the <see cref="Infragistics.Shared"/> namespace that contains a <see cref="Validation.IsValid"/> value of true if all the controls are valid and false if one or more controls are invalid.</returns>
		/// <remarks>This method validates each control based on the criteria specified for that control in its associated <see cref="ValidationSettings"/> instance.</remarks>
		public Validation Validate()
		{
			return this.Validate(true, true);
		}

		/// <summary>
		/// Checks all <see cref="ValidationSettings"/> associated with <b>UltraValidator</b> using the <see cref="ValidationTrigger.Programmatic"/> <see cref="ValidationTrigger"/>.
		/// </summary>
		/// <param name="showErrorImage">True to show the <see cref="ExtendedPropertiesExtenderControlBase.ErrorImage"/> for the <see cref="UltraValidator"/> when the control being validated is invalid; otherwise false.</param>
		/// <returns>This method returns a reference to a <see cref="Validation"/> class of the <see cref="Infragistics.Shared"/> namespace that contains a <see cref="Validation.IsValid"/> value of true if all the controls are valid and false if one or more controls are invalid.</returns>
		/// <remarks>This method validates each control based on the criteria specified for that control in its associated <see cref="ValidationSettings"/> instance.</remarks>
		public Validation Validate(bool showErrorImage)
		{
			return this.Validate(showErrorImage, true);
		}

		/// <summary>
		/// Checks all <see cref="ValidationSettings"/> associated with <b>UltraValidator</b> using the <see cref="ValidationTrigger.Programmatic"/> <see cref="ValidationTrigger"/>.
		/// </summary>
		/// <param name="showErrorImage">True to show the <see cref="ExtendedPropertiesExtenderControlBase.ErrorImage"/> for the <see cref="UltraValidator"/> when the control being validated is invalid; otherwise false.</param>
		/// <param name="showMessageBox">True to show a message box forthe <see cref="UltraValidator"/> when the control being validated is invalid; otherwise false.</param>
		/// <returns>This method returns a reference to a <see cref="Validation"/> class of the <see cref="Infragistics.Shared"/> namespace that contains a <see cref="Validation.IsValid"/> value of true if all the controls are valid and false if one or more controls are invalid.</returns>
		/// <remarks>This method validates each control based on the criteria specified for that control in its associated <see cref="ValidationSettings"/> instance.</remarks>
		public Validation Validate(bool showErrorImage, bool showMessageBox)
		{
			this.VerifyValidationNotInProgress();

			// Every registered control is checked with the Programmatic trigger. The notification
			// comes after, as one combined result.
			List<Control> controls = this.ValidationManager.GetControlList();
			Validation val = ValidationManager.ValidateControls(this, controls, true, true);

			ValidationManager.NotifyForMultipleEntityValidation(this, val, showErrorImage, showMessageBox);

			return val;
		}

		/// <summary>
		/// Checks the specified control using its associated <see cref="ValidationSettings"/> as obtained from <see cref="GetValidationSettings"/> using the <see cref="ValidationTrigger.Programmatic"/> <see cref="ValidationTrigger"/>.
		/// </summary>
		/// <param name="control">Specifies the <see cref="Control"/> to validate</param>
		/// <returns>This method returns a reference to a <see cref="Validation"/> class of the <see cref="Infragistics.Shared"/> namespace that contains a <see cref="Validation.IsValid"/> value of true if the control is valid and false if the control is invalid.</returns>
		/// <remarks>This method validates the control based on the criteria specified for that control in its associated <see cref="ValidationSettings"/> instance.</remarks>
		public Validation Validate(Control control)
		{
			if (null == control)
				throw new ArgumentNullException("control");

			ValidationManager valManager = this.ValidationManager;
			// An unregistered control gives null here and then throws, so only extended controls
			// can be checked.
			ValidationSettings settings = valManager.ValidationSettingsTable[control];

			if (null == settings)
				throw new Exception(SR.GetString("UltraValidator_Exception_Validate_ControlNotAssociated"));

			this.VerifyValidationNotInProgress();

			Validation validation = null;
			Object controlPropertyValue = settings.GetControlPropertyValue();
			ValidationResult valResult = ValidationManager.ValidationHelper(this, controlPropertyValue, control, settings, ValidationTrigger.Programmatic, true, true, true, true, out validation);
			// On success the error image is hidden here. On failure, ValidationHelper handles
			// showing the error.
			if (valResult.IsValid)
				settings.HideErrorImage();

			return validation;
		}

		/// <summary>
		/// Checks all <see cref="ValidationSettings"/> associated with the specified <see cref="ValidationGroup"/> using the <see cref="ValidationTrigger.Programmatic"/> <see cref="ValidationTrigger"/>
		/// </summary>
		/// <param name="validationGroup">The <see cref="ValidationGroup"/> whose controls should be validated.</param>
		/// <returns>This method returns a reference to a <see cref="Validation"/> class of the <see cref="Infragistics.Shared"/> namespace that contains a <see cref="Validation.IsValid"/> value of true if all controls are valid and false if one or more controls are invalid.</returns>
		public Validation Validate(ValidationGroup validationGroup)
		{
			return this.Validate(validationGroup, true, true);
		}

		/// <summary>
		/// Checks all <see cref="ValidationSettings"/> associated with the specified <see cref="ValidationGroup"/> using the <see cref="ValidationTrigger.Programmatic"/> <see cref="ValidationTrigger"/>
		/// </summary>
		/// <param name="validationGroup">The <see cref="ValidationGroup"/> whose controls should be validated.</param>
		/// <param name="showErrorImage">True to show the <see cref="ExtendedPropertiesExtenderControlBase.ErrorImage"/> for the <see cref="UltraValidator"/> when the control being validated is invalid; otherwise false.</param>
		/// <returns>This method returns a reference to a <see cref="Validation"/> class of the <see cref="Infragistics.Shared"/> namespace that contains a <see cref="Validation.IsValid"/> value of true if all controls are valid and false if one or more controls are invalid.</returns>
		public Validation Validate(ValidationGroup validationGroup, bool showErrorImage)
		{
			return this.Validate(validationGroup, showErrorImage, true);
		}

		/// <summary>
		/// Checks all <see cref="ValidationSettings"/> associated with the specified <see cref="ValidationGroup"/> using the <see cref="ValidationTrigger.Programmatic"/> <see cref="ValidationTrigger"/>
		/// </summary>
		/// <param name="validationGroup">The <see cref="ValidationGroup"/> whose controls should be validated.</param>
		/// <param name="showErrorImage">True to show the <see cref="ExtendedPropertiesExtenderControlBase.ErrorImage"/> for the <see cref="UltraValidator"/> when the control being validated is invalid; otherwise false.</param>
		/// <param name="showMessageBox">True to show a message box forthe <see cref="UltraValidator"/> when the control being validated is invalid; otherwise false.</param>
		/// <returns>This method returns a reference to a <see cref="Validation"/> class of the <see cref="Infragistics.Shared"/> namespace that contains a <see cref="Validation.IsValid"/> value of true if all controls are valid and false if one or more controls are invalid.</returns>
		public Validation Validate(ValidationGroup validationGroup, bool showErrorImage, bool showMessageBox)
		{
			if (null == validationGroup)
				throw new ArgumentNullException("validationGroup");

			if (null == this.validationGroups || !this.validationGroups.Contains(validationGroup))
				throw new Exception(SR.GetString("UltraValidator_Exception_Validate_ValidationGroupNotAssociated"));

			this.VerifyValidationNotInProgress();

			// A disabled group counts as valid with no notification. Membership and the
			// in-progress check still come first.
			if (!validationGroup.Enabled)
				return Validation.Valid;

			List<Control> controls = validationGroup.Controls;
			Validation val = ValidationManager.ValidateControls(this, controls, true, true);

			ValidationManager.NotifyForMultipleEntityValidation(this, val, showErrorImage, showMessageBox);

			return val;
		}

		/// <summary>
		/// Checks all <see cref="ValidationSettings"/> associated with the specified <see cref="ValidationGroup"/> using the <see cref="ValidationTrigger.Programmatic"/> <see cref="ValidationTrigger"/>
		/// </summary>
		/// <param name="validationGroupKey">The <see cref="ValidationGroup.Key"/> of the <see cref="ValidationGroup"/> whose controls should be validated. The key must match one of the keys of the <see cref="ValidationGroups"/> collection.</param>
		/// <returns>This method returns a reference to a <see cref="Validation"/> class of the <see cref="Infragistics.Shared"/> namespace that contains a <see cref="Validation.IsValid"/> value of true if all controls are valid and false if one or more controls are invalid.</returns>
		public Validation Validate(string validationGroupKey)
		{
			return Validate(validationGroupKey, true, true);
		}

		/// <summary>
		/// Checks all <see cref="ValidationSettings"/> associated with the specified <see cref="ValidationGroup"/> using the <see cref="ValidationTrigger.Programmatic"/> <see cref="ValidationTrigger"/>
		/// </summary>
		/// <param name="validationGroupKey">The <see cref="ValidationGroup.Key"/> of the <see cref="ValidationGroup"/> whose controls should be validated. The key must match one of the keys of the <see cref="ValidationGroups"/> collection.</param>
		/// <param name="showErrorImage">True to show the <see cref="ExtendedPropertiesExtenderControlBase.ErrorImage"/> for the <see cref="UltraValidator"/> when the control being validated is invalid; otherwise false.</param>
		/// <returns>This method returns a reference to a <see cref="Validation"/> class of the <see cref="Infragistics.Shared"/> namespace that contains a <see cref="Validation.IsValid"/> value of true if all controls are valid and false if one or more controls are invalid.</returns>
		public Validation Validate(string validationGroupKey, bool showErrorImage)
		{
			return Validate(validationGroupKey, showErrorImage, true);
		}

		/// <summary>
		/// Checks all <see cref="ValidationSettings"/> associated with the specified <see cref="ValidationGroup"/> using the <see cref="ValidationTrigger.Programmatic"/> <see cref="ValidationTrigger"/>
		/// </summary>
		/// <param name="validationGroupKey">The <see cref="ValidationGroup.Key"/> of the <see cref="ValidationGroup"/> whose controls should be validated. The key must match one of the keys of the <see cref="ValidationGroups"/> collection.</param>
		/// <param name="showErrorImage">True to show the <see cref="ExtendedPropertiesExtenderControlBase.ErrorImage"/> for the <see cref="UltraValidator"/> when the control being validated is invalid; otherwise false.</param>
		/// <param name="showMessageBox">True to show a message box forthe <see cref="UltraValidator"/> when the control being validated is invalid; otherwise false.</param>
		/// <returns>This method returns a reference to a <see cref="Validation"/> class of the <see cref="Infragistics.Shared"/> namespace that contains a <see cref="Validation.IsValid"/> value of true if all controls are valid and false if one or more controls are invalid.</returns>
		public Validation Validate(string validationGroupKey, bool showErrorImage, bool showMessageBox)
		{
			if (validationGroupKey == null)
				throw new ArgumentNullException("validationGroupKey");

			// An empty key or an unknown key throws the same not-found exception as a missing
			// collection.
			if (validationGroupKey.Length == 0 || null == this.validationGroups || !this.validationGroups.Exists(validationGroupKey))
				throw new Exception(SR.GetString("UltraValidator_Exception_Validate_ValidationGroupNotFound"));

			ValidationGroup validationGroup = this.validationGroups[validationGroupKey];
			return this.Validate(validationGroup, showErrorImage, showMessageBox);
		}
		#endregion //Validate

		#region IsValidationInProgress

		internal bool IsValidationInProgress
		{
			get { return this.validationInProgress; }
		}

		#endregion //IsValidationInProgress

		#region VerifyValidationNotInProgress

		private void VerifyValidationNotInProgress()
		{
			if (this.IsValidationInProgress)
				throw new Exception(SR.GetString("UltraValidator_Exception_Validate_ValidationAlreadyInProgress"));
		}

		#endregion //VerifyValidationNotInProgress

		#region OnValidationSettingsAttached

		internal void OnValidationSettingsAttached(ValidationSettings validationSettings, bool attach)
		{
			if (null == validationSettings)
				return;

			//Hook appropriate events on the validation settings class
			if (attach)
			{
				validationSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			else
			{
				validationSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}
		}

		#endregion //OnValidationSettingsAttached						

		#region GetToolTipInfo

		internal UltraToolTipInfo GetToolTipInfo(string title, string text, Image image)
		{
			// One info object is reused and overwritten on each call, so callers must not keep an
			// older tip.
			if (this.toolTipInfo == null)
			{
				this.toolTipInfo = new UltraToolTipInfo();
			}
			this.toolTipInfo.Appearance.Image = image;
			this.toolTipInfo.ToolTipText = text;
			this.toolTipInfo.ToolTipTitle = title;

			return this.toolTipInfo;
		}
		#endregion //GetToolTipInfo

		#region ShowBalloonTip

		internal void ShowBalloonTip(UltraToolTipInfo toolTipInfo, Control control, Point screenLocation)
		{
			if (this.toolTipManager == null)
			{
				// The manager is created with the container, shows balloons, and has an
				// AutoPopDelay of 0.
				this.toolTipManager = new UltraToolTipManager(base.Container);
				this.toolTipManager.DisplayStyle = ToolTipDisplayStyle.BalloonTip;
				this.toolTipManager.AutoPopDelay = 0;
			}
			if (this.toolTipHost == null)
			{
				// The hidden panel is only an anchor for the tooltip, and the balloon shows at the
				// given screen point. The control argument is not used.
				this.toolTipHost = new Panel();
				this.toolTipHost.Visible = false;
			}
			this.toolTipManager.SetUltraToolTip(this.toolTipHost, toolTipInfo);
			this.toolTipManager.ShowToolTip(this.toolTipHost, screenLocation);
		}

		/// <summary>
		/// Hides the balloon tip
		/// </summary>
		/// <seealso cref="ShowBalloonTip"/>
		internal void HideBalloonTip()
		{
			HideBalloonTip(false);
		}

		internal void HideBalloonTip(bool dispose)
		{
			// Dispose the tool tip ctrl and host as well.
			// 
			if (null != this.toolTipManager)
				this.toolTipManager.HideToolTip();
			if (dispose)
			{
				if (null != this.toolTipManager)
				{
					this.toolTipManager.Dispose();
					this.toolTipManager = null;
				}
				if (null != this.toolTipInfo)
				{
					this.toolTipInfo.Dispose();
					this.toolTipInfo = null;
				}
				if (null != this.toolTipHost)
				{
					this.toolTipHost.Dispose();
					this.toolTipHost = null;
				}
			}
		}
		#endregion ShowBalloonTip

		#region DirtyValidationGroupControlListVersion

		/// <summary>
		/// Bumps the version so cached group control lists are rebuilt. The bump wraps from
		/// int.MaxValue to int.MinValue on overflow, and it skips the reserved value 0, so a live
		/// version never equals validationGroupControlListVersionDirty.
		/// </summary>
		internal void DirtyValidationGroupControlListVersion()
		{
			this.validationGroupControlListVersion++;
			if (this.validationGroupControlListVersion == validationGroupControlListVersionDirty)
				this.validationGroupControlListVersion++;
		}

		#endregion //DirtyValidationGroupControlListVersion

		#region ShouldMergeErrorAppearance

		private static bool ShouldMergeErrorAppearance(ValidationSettings validationSettings, EmbeddableUIElementBase embeddableElement)
		{
			// With null settings, the criteria default to Always. Under NotInEditMode a null
			// element does not merge.
			switch (validationSettings != null ? validationSettings.MergeErrorAppearanceCriteria : MergeErrorAppearanceCriteria.Always)
			{
				case MergeErrorAppearanceCriteria.Always:
					return true;

				case MergeErrorAppearanceCriteria.Never:
					return false;

				case MergeErrorAppearanceCriteria.NotInEditMode:
					return embeddableElement != null && !embeddableElement.IsInEditMode;
			}

			// This line covers any enum value that is not handled above.
			return true;
		}
		#endregion //ShouldMergeErrorAppearance

		#endregion //Methods

		#region Events
		#region Validating

		/// <summary>
		/// Occurs immediately before the <see cref="UltraValidator"/> performs the validation logic.
		/// </summary>
		/// <remarks>
		/// <p class="body">Note that this event does not indicate whether the <see cref="Control.Validating"/> event has been raised. Using the <b>Validating</b> event of the <see cref="UltraValidator"/> component is not the same as using the <b>Validating</b> event of a .NET control. For example, using the <b>Validating</b> event of the <see cref="UltraValidator"/> can allow you let the <see cref="UltraValidator"/> perform the validation (based on the settings) but then you can perform additional validation logic specific to your scenario. This is a difference from using the <b>Validating</b> event for a .NET Windows Form Control because in that situation, you typically are going to be performing all of the validation logic.</p>
		/// </remarks>
		[LocalizedDescription("UltraValidator_E_Validating")]
		public event ValidatingHandler Validating
		{
			add { this.Events.AddHandler(Misc.UltraValidatorEventManager.Validating_Event, value); }
			remove { this.Events.RemoveHandler(Misc.UltraValidatorEventManager.Validating_Event, value); }
		}

		/// <summary>
		/// Raised before a the <see cref="UltraValidator"/> performs the validation logic.
		/// </summary>
		/// <param name="e">Contains the event data specific to the event being triggered.</param>
		protected internal virtual void OnValidating(ValidatingEventArgs e)
		{
			ValidatingHandler eDelegate = (ValidatingHandler)this.Events[Misc.UltraValidatorEventManager.Validating_Event];
			if (eDelegate != null)
				eDelegate(this, e);
		}

		#endregion Validating

		#region ValidationError

		/// <summary>
		/// Occurs when the value entered in a control has been validated and found to be invalid.
		/// </summary>
		[LocalizedDescription("UltraValidator_E_ValidationError")]
		public event ValidationErrorHandler ValidationError
		{
			add { this.Events.AddHandler(Misc.UltraValidatorEventManager.ValidationError_Event, value); }
			remove { this.Events.RemoveHandler(Misc.UltraValidatorEventManager.ValidationError_Event, value); }
		}

		/// <summary>
		/// Raised when the value entered in a control has been validated and found to be invalid.
		/// </summary>
		/// <param name="e">Contains the event data specific to the event being triggered.</param>
		protected internal virtual void OnValidationError(ValidationErrorEventArgs e)
		{
			ValidationErrorHandler eDelegate = (ValidationErrorHandler)this.Events[Misc.UltraValidatorEventManager.ValidationError_Event];
			if (eDelegate != null)
				eDelegate(this, e);
		}

		#endregion ValidationError

		#region About
		///<summary>
		/// Displays the About dialog.
		///</summary>
		[Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
		[LocalizedCategory("LC_Design")]
		[LocalizedDescription("LD_UltraValidator_About")]
		[ParenthesizePropertyName(true)]
		[DesignOnly(true)]
		[MergableProperty(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object About
		{
			get { return null; }
		}

		#endregion //About		
		#endregion Events
	}
#pragma warning restore 1591
}
