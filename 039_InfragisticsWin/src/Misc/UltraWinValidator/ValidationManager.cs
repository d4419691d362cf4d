using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc.UltraWinValidator;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The validation work of an <see cref="UltraValidator"/>: the settings of each control, the
	/// Validating handlers of the controls validated on validating, the check of a value against
	/// a control's settings, and the notification (error image, message box) of failures.
	/// </summary>
	internal class ValidationManager : IDisposable
	{
		private UltraValidator validator;
		private Dictionary<Control, ValidationSettings> controls = new Dictionary<Control, ValidationSettings>();
		private Dictionary<EmbeddableEditorBase, Control> editors = new Dictionary<EmbeddableEditorBase, Control>();
		private List<Control> hookedControls = new List<Control>();
		private SettingsTable settingsTable;
		private Timer blinkTimer;

		internal ValidationManager( UltraValidator validator )
		{
			this.validator = validator;
			this.settingsTable = new SettingsTable( this );
		}

		#region Properties

		/// <summary>The settings of every control the validator has settings for.</summary>
		internal Dictionary<Control, ValidationSettings> Controls
		{
			get { return this.controls; }
		}

		/// <summary>The editors of the controls that provide one, by editor.</summary>
		internal Dictionary<EmbeddableEditorBase, Control> Editors
		{
			get { return this.editors; }
		}

		/// <summary>The settings of a control, or null.</summary>
		internal SettingsTable ValidationSettingsTable
		{
			get { return this.settingsTable; }
		}

		internal class SettingsTable
		{
			private ValidationManager manager;

			internal SettingsTable( ValidationManager manager )
			{
				this.manager = manager;
			}

			internal ValidationSettings this[ Control control ]
			{
				get
				{
					ValidationSettings settings;
					this.manager.controls.TryGetValue( control, out settings );
					return settings;
				}
			}
		}

		#endregion Properties

		#region Settings

		/// <summary>The control's settings, made on first use.</summary>
		internal ValidationSettings GetValidationSettings( Control control )
		{
			ValidationSettings settings;
			if ( false == this.controls.TryGetValue( control, out settings ) )
			{
				settings = new ValidationSettings( this.validator, control );
				this.SetValidationSettings( control, settings );
			}
			return settings;
		}

		internal void SetValidationSettings( Control control, ValidationSettings settings )
		{
			ValidationSettings old;
			if ( this.controls.TryGetValue( control, out old ) )
			{
				this.HookEvents( control, false );
				this.validator.OnValidationSettingsAttached( old, false );
				this.controls.Remove( control );
				ValidatorUtilities.RemoveAssociatedEditors( control, this.editors );
			}

			if ( null == settings )
				return;

			this.controls[ control ] = settings;
			this.validator.OnValidationSettingsAttached( settings, true );

			IProvidesEmbeddableEditor provider = control as IProvidesEmbeddableEditor;
			if ( null != provider && null != provider.Editor )
				this.editors[ provider.Editor ] = control;

			this.HookEvents( control, true );
		}

		internal bool ShouldSerializeValidationSettings( Control control )
		{
			ValidationSettings settings;
			return this.controls.TryGetValue( control, out settings ) && settings.ShouldSerialize();
		}

		internal void ResetValidationSettings( Control control )
		{
			this.SetValidationSettings( control, null );
		}

		/// <summary>The controls with settings.</summary>
		internal List<Control> GetControlList()
		{
			return new List<Control>( this.controls.Keys );
		}

		#endregion Settings

		#region Hooking

		/// <summary>
		/// Hooks the Validating event of every control validated on validating afresh, after the
		/// validator's initialization (false) or a change of its trigger (true).
		/// </summary>
		internal void HookEvents( bool triggerChanged )
		{
			foreach ( Control control in this.GetControlList() )
			{
				this.HookEvents( control, false );
				this.HookEvents( control, true );
			}
		}

		/// <summary>Hooks the control's Validating event when it is validated on validating (not at design time or while initializing).</summary>
		internal void HookEvents( Control control, bool hook )
		{
			if ( false == hook )
			{
				if ( this.hookedControls.Remove( control ) )
					control.Validating -= this.OnControlValidating;
				return;
			}

			ValidationSettings settings;
			if ( this.hookedControls.Contains( control ) || this.validator.IsDesignMode || this.validator.IsInitializing
				|| false == this.controls.TryGetValue( control, out settings ) || settings.ValidationTriggerResolved != ValidationTrigger.OnValidating )
				return;

			control.Validating += this.OnControlValidating;
			this.hookedControls.Add( control );
		}

		private void OnControlValidating( object sender, CancelEventArgs e )
		{
			Control control = (Control)sender;
			ValidationSettings settings;
			if ( this.validator.IsValidationInProgress || false == this.controls.TryGetValue( control, out settings ) || false == settings.EnabledResolved )
				return;

			Validation validation;
			ValidationResult result = ValidationHelper( this.validator, settings.GetControlPropertyValue(), control, settings, ValidationTrigger.OnValidating, true, true, true, true, out validation );

			if ( false == result.IsValid && settings.RetainFocusOnError )
				e.Cancel = true;
		}

		#endregion Hooking

		#region Validation

		/// <summary>True when the value is valid for the settings: not empty when required, and meeting the condition.</summary>
		internal static bool IsValid( UltraValidator validator, object value, ValidationSettings settings )
		{
			if ( ValidatorUtilities.IsNullOrEmpty( value, settings.EmptyValueCriteria ) )
				return false == settings.IsRequired;

			return null == settings.Condition || settings.Condition.Matches( value, null );
		}

		/// <summary>
		/// Validates one control's value: raises Validating (whose handler may decide), then
		/// ValidationError when it fails; shows the failure as the settings say (the error image,
		/// a message box) or hides the error image when the value is valid.
		/// </summary>
		internal static ValidationResult ValidationHelper( UltraValidator validator, object value, Control control, ValidationSettings settings, ValidationTrigger trigger,
			bool raiseEvents, bool showErrorImage, bool showMessageBox, bool playSound, out Validation validation )
		{
			validation = new Validation();
			bool isValid;

			validator.validationInProgress = true;
			try
			{
				ValidatingEventArgs args = new ValidatingEventArgs( control, value, trigger );
				if ( raiseEvents )
					validator.OnValidating( args );

				isValid = args.IsValid.HasValue ? args.IsValid.Value : IsValid( validator, value, settings );

				if ( false == isValid && raiseEvents )
					validator.OnValidationError( new ValidationErrorEventArgs( control, value, settings ) );
			}
			finally
			{
				validator.validationInProgress = false;
			}

			ValidationResult result = new ValidationResult( control, value, isValid );
			validation.Add( result );

			if ( isValid )
				settings.HideErrorImage();
			else
			{
				if ( playSound )
					ValidatorUtilities.PlaySound( SoundEvents.Validate );

				switch ( settings.NotificationActionResolved )
				{
					case NotificationAction.Image:
						if ( showErrorImage )
							settings.ShowErrorImage();
						break;
					case NotificationAction.MessageBox:
						if ( showMessageBox )
							MessageBox.Show( settings.NotificationTextResolved, validator.MessageBoxCaption, MessageBoxButtons.OK, validator.MessageBoxIcon );
						break;
				}
			}

			return result;
		}

		/// <summary>Validates the enabled controls of the list, showing nothing yet.</summary>
		internal static Validation ValidateControls( UltraValidator validator, List<Control> controls, bool raiseEvents, bool playSound )
		{
			Validation validation = new Validation();
			ValidationManager manager = validator.ValidationManager;

			foreach ( Control control in controls )
			{
				ValidationSettings settings = manager.ValidationSettingsTable[ control ];
				if ( null == settings || false == settings.EnabledResolved )
					continue;

				Validation single;
				validation.Add( ValidationHelper( validator, settings.GetControlPropertyValue(), control, settings, ValidationTrigger.Programmatic, raiseEvents, false, false, false, out single ) );
			}

			if ( playSound && false == validation.IsValid )
				ValidatorUtilities.PlaySound( SoundEvents.Validate );

			return validation;
		}

		/// <summary>Shows the failures of a validation of several controls: their error images, and one message box listing their messages.</summary>
		internal static void NotifyForMultipleEntityValidation( UltraValidator validator, Validation validation, bool showErrorImage, bool showMessageBox )
		{
			ValidationManager manager = validator.ValidationManager;
			List<string> messages = new List<string>();

			foreach ( ValidationResult error in validation.Errors )
			{
				ValidationSettings settings = manager.ValidationSettingsTable[ error.Control ];
				if ( null == settings )
					continue;

				NotificationAction action = settings.NotificationActionResolved;
				if ( action == NotificationAction.Image && showErrorImage )
					settings.ShowErrorImage();
				else if ( action == NotificationAction.MessageBox && settings.NotificationTextResolved.Length > 0 )
					messages.Add( settings.NotificationTextResolved );
			}

			if ( showMessageBox && messages.Count > 0 )
				MessageBox.Show( string.Join( Environment.NewLine, messages.ToArray() ), validator.MessageBoxCaption, MessageBoxButtons.OK, validator.MessageBoxIcon );
		}

		#endregion Validation

		#region Error images

		/// <summary>Moves and resizes the error images shown.</summary>
		internal void OnErrorImageChanged()
		{
			foreach ( ValidationSettings settings in this.controls.Values )
			{
				if ( settings.IsErrorImageShown )
					settings.ShowErrorImage();
			}
		}

		/// <summary>Starts (or stops) the timer that blinks the error images shown.</summary>
		internal void OnErrorImageBlinkPropertyChanged( ErrorImageBlinkStyle blinkStyle, int blinkRate )
		{
			bool blink = blinkStyle == ErrorImageBlinkStyle.Always && blinkRate > 0 && false == this.validator.IsDesignMode;

			if ( false == blink )
			{
				if ( null != this.blinkTimer )
				{
					this.blinkTimer.Dispose();
					this.blinkTimer = null;
				}
				foreach ( ValidationSettings settings in this.controls.Values )
				{
					if ( settings.IsErrorImageShown )
						settings.ErrorImage.SetErrorImageVisibility( true );
				}
				return;
			}

			if ( null == this.blinkTimer )
			{
				this.blinkTimer = new Timer();
				this.blinkTimer.Tick += delegate
				{
					foreach ( ValidationSettings settings in this.controls.Values )
					{
						if ( settings.IsErrorImageShown )
							settings.ErrorImage.ToggleErrorImageVisibility();
					}
				};
			}
			this.blinkTimer.Interval = blinkRate;
			this.blinkTimer.Start();
		}

		/// <summary>Repaints the controls so their editors take the new error appearance.</summary>
		internal void OnErrorAppearanceChanged()
		{
			foreach ( ValidationSettings settings in this.controls.Values )
				settings.RefreshErrorAppearance( true, false );
		}

		#endregion Error images

		public void Dispose()
		{
			foreach ( Control control in this.GetControlList() )
				this.HookEvents( control, false );

			foreach ( ValidationSettings settings in this.controls.Values )
				settings.Dispose();

			this.controls.Clear();
			this.editors.Clear();

			if ( null != this.blinkTimer )
			{
				this.blinkTimer.Dispose();
				this.blinkTimer = null;
			}
		}
	}
}
