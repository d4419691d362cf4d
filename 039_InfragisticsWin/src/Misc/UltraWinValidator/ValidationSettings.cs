using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc.UltraWinValidator;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// How an <see cref="UltraValidator"/> validates one control: whether a value is required
	/// (and which values count as empty), the <see cref="Condition"/> a value must meet, the
	/// property the value is read from, and whether the focus stays on the control while its
	/// value is invalid. It shows and hides the control's error image.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class ValidationSettings : SubObjectBase
	{
		private UltraValidator validator;
		private Control control;
		private bool enabled = true;
		private bool isRequired;
		private EmptyValueCriteria emptyValueCriteria = EmptyValueCriteria.NullOrEmptyString;
		private ICondition condition;
		private string validationPropertyName = string.Empty;
		private bool retainFocusOnError = true;
		private ValidationTrigger validationTrigger = ValidationTrigger.Default;
		private ValidationGroup validationGroup;
		private MergeErrorAppearanceCriteria mergeErrorAppearanceCriteria = MergeErrorAppearanceCriteria.Always;
		private NotificationSettings notificationSettings;
		private AppearanceHolder errorAppearanceHolder;
		private ErrorImageControl errorImage;

		internal ValidationSettings( UltraValidator validator, Control control )
		{
			this.validator = validator;
			this.control = control;
		}

		#region Properties

		/// <summary>The control validated.</summary>
		[Browsable( false )]
		public Control Control
		{
			get { return this.control; }
		}

		/// <summary>False to skip the control.</summary>
		[DefaultValue( true )]
		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; this.NotifyPropChange( ValidatorPropertyIds.Enabled ); }
		}

		/// <summary>Enabled, and the control shown unless the validator validates hidden controls.</summary>
		internal bool EnabledResolved
		{
			get { return this.enabled && ( this.validator.ValidateHiddenControls || this.control.Visible ); }
		}

		/// <summary>True when an empty value is invalid.</summary>
		[DefaultValue( false )]
		public bool IsRequired
		{
			get { return this.isRequired; }
			set { this.isRequired = value; this.NotifyPropChange( ValidatorPropertyIds.IsRequired ); }
		}

		/// <summary>The values that count as empty.</summary>
		[DefaultValue( EmptyValueCriteria.NullOrEmptyString )]
		public EmptyValueCriteria EmptyValueCriteria
		{
			get { return this.emptyValueCriteria; }
			set { this.emptyValueCriteria = value; this.NotifyPropChange( ValidatorPropertyIds.EmptyValueCriteria ); }
		}

		/// <summary>The condition a value that is not empty must meet, or null.</summary>
		[DefaultValue( null )]
		public ICondition Condition
		{
			get { return this.condition; }
			set { this.condition = value; this.NotifyPropChange( ValidatorPropertyIds.Condition ); }
		}

		/// <summary>The control property the value is read from; empty for Value when the control has one, else Text.</summary>
		[DefaultValue( "" )]
		public string ValidationPropertyName
		{
			get { return this.validationPropertyName; }
			set { this.validationPropertyName = value ?? string.Empty; this.NotifyPropChange( ValidatorPropertyIds.ValidationPropertyName ); }
		}

		/// <summary>True to keep the focus on the control while its value is invalid.</summary>
		[DefaultValue( true )]
		public bool RetainFocusOnError
		{
			get { return this.retainFocusOnError; }
			set { this.retainFocusOnError = value; this.NotifyPropChange( ValidatorPropertyIds.RetainFocusOnError ); }
		}

		/// <summary>When the control is validated; Default takes the validator's trigger.</summary>
		[DefaultValue( ValidationTrigger.Default )]
		public ValidationTrigger ValidationTrigger
		{
			get { return this.validationTrigger; }
			set { this.validationTrigger = value; this.NotifyPropChange( ValidatorPropertyIds.ValidationTrigger ); }
		}

		internal ValidationTrigger ValidationTriggerResolved
		{
			get { return this.validationTrigger == ValidationTrigger.Default ? this.validator.ValidationTriggerResolved : this.validationTrigger; }
		}

		/// <summary>The group the control is validated with, or null.</summary>
		[DefaultValue( null )]
		public ValidationGroup ValidationGroup
		{
			get { return this.validationGroup; }
			set { this.validationGroup = value; this.NotifyPropChange( ValidatorPropertyIds.ValidationGroup ); }
		}

		/// <summary>When the error appearance is merged into the control's editor.</summary>
		[DefaultValue( MergeErrorAppearanceCriteria.Always )]
		public MergeErrorAppearanceCriteria MergeErrorAppearanceCriteria
		{
			get { return this.mergeErrorAppearanceCriteria; }
			set { this.mergeErrorAppearanceCriteria = value; }
		}

		/// <summary>How a failure of this control is shown, over the validator's settings.</summary>
		public NotificationSettings NotificationSettings
		{
			get
			{
				if ( null == this.notificationSettings )
				{
					this.notificationSettings = new NotificationSettings();
					this.notificationSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.notificationSettings;
			}
		}

		internal bool HasNotificationSettings
		{
			get { return null != this.notificationSettings && this.notificationSettings.ShouldSerialize(); }
		}

		/// <summary>The look of the control's editor while its value is invalid.</summary>
		public AppearanceBase ErrorAppearance
		{
			get { return this.ErrorAppearanceHolder.Appearance; }
			set { this.ErrorAppearanceHolder.Appearance = value; this.NotifyPropChange( ValidatorPropertyIds.ErrorAppearance ); }
		}

		private AppearanceHolder ErrorAppearanceHolder
		{
			get
			{
				if ( null == this.errorAppearanceHolder )
				{
					this.errorAppearanceHolder = new AppearanceHolder();
					this.errorAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.errorAppearanceHolder;
			}
		}

		internal bool HasErrorAppearance
		{
			get { return null != this.errorAppearanceHolder && this.errorAppearanceHolder.HasAppearance; }
		}

		/// <summary>The action that shows a failure: this control's, else the validator's.</summary>
		internal NotificationAction NotificationActionResolved
		{
			get
			{
				if ( this.HasNotificationSettings )
					return this.notificationSettings.Action;
				return this.validator.HasNotificationSettings ? this.validator.NotificationSettings.Action : UltraValidator.defaultNotificationAction;
			}
		}

		/// <summary>The message of a failure: this control's, else the validator's.</summary>
		internal string NotificationTextResolved
		{
			get
			{
				string text = this.HasNotificationSettings ? this.notificationSettings.Text : string.Empty;
				if ( string.IsNullOrEmpty( text ) && this.validator.HasNotificationSettings )
					text = this.validator.NotificationSettings.Text;
				return text;
			}
		}

		/// <summary>True while the error image shows beside the control.</summary>
		public bool IsErrorImageShown
		{
			get { return null != this.errorImage && null != this.errorImage.Parent; }
		}

		internal ErrorImageControl ErrorImage
		{
			get { return this.errorImage; }
		}

		#endregion Properties

		#region Methods

		/// <summary>The value of the validated property of the control.</summary>
		internal object GetControlPropertyValue()
		{
			string name = this.validationPropertyName;
			if ( name.Length == 0 )
				name = ValidatorUtilities.DoesPropertyExist( this.control, "Value" ) ? "Value" : "Text";

			PropertyInfo property = this.control.GetType().GetProperty( name );
			return null != property ? property.GetValue( this.control, null ) : null;
		}

		/// <summary>Shows the error image beside the control (in the control's parent).</summary>
		internal void ShowErrorImage()
		{
			if ( null == this.errorImage )
				this.errorImage = ErrorImageControl.CreateInstance( this.control, this.validator );

			Image image = this.HasNotificationSettings && null != this.notificationSettings.Image ? this.notificationSettings.Image
				: this.validator.HasNotificationSettings && null != this.validator.NotificationSettings.Image ? this.validator.NotificationSettings.Image
				: this.validator.DefaultErrorImage;
			Size size = this.validator.ErrorImageSizeResolved;

			this.errorImage.Size = size;
			this.errorImage.SizeMode = ValidatorUtilities.GetSizeMode( size, image );
			this.errorImage.SetImage( image, size, this.validator.ErrorImageTransparentColor );
			this.errorImage.Location = ValidatorUtilities.GetErrorImageBounds( this.validator, this.control.Bounds );
			this.errorImage.ShowErrorImage();
			this.RefreshErrorAppearance( true, false );
		}

		/// <summary>Hides the control's error image.</summary>
		internal void HideErrorImage()
		{
			if ( null != this.errorImage )
				this.errorImage.HideErrorImage();
			this.RefreshErrorAppearance( true, false );
		}

		/// <summary>Repaints the control so its editor shows (or drops) the error appearance.</summary>
		internal void RefreshErrorAppearance( bool invalidate, bool update )
		{
			if ( invalidate )
				this.control.Invalidate();
			if ( update )
				this.control.Update();
		}

		/// <summary>True when a setting differs from its default.</summary>
		public bool ShouldSerialize()
		{
			return false == this.enabled || this.isRequired || this.emptyValueCriteria != EmptyValueCriteria.NullOrEmptyString
				|| null != this.condition || this.validationPropertyName.Length > 0 || false == this.retainFocusOnError
				|| this.validationTrigger != ValidationTrigger.Default || null != this.validationGroup
				|| this.HasNotificationSettings || this.HasErrorAppearance;
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( ValidatorPropertyIds.NotificationSettings, propChange );
		}

		protected override void OnDispose()
		{
			if ( null != this.errorImage )
			{
				this.errorImage.Dispose();
				this.errorImage = null;
			}
			base.OnDispose();
		}

		#endregion Methods
	}
}
