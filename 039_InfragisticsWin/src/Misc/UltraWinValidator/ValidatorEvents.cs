using System;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>The keys of the validator's events.</summary>
	public class UltraValidatorEventManager
	{
		internal static readonly object Validating_Event = new object();
		internal static readonly object ValidationError_Event = new object();

		private UltraValidator validator;

		/// <summary>Creates the event manager of the validator.</summary>
		public UltraValidatorEventManager( UltraValidator validator )
		{
			this.validator = validator;
		}
	}

	/// <summary>Handles <see cref="UltraValidator.Validating"/>.</summary>
	public delegate void ValidatingHandler( object sender, ValidatingEventArgs e );

	/// <summary>Handles <see cref="UltraValidator.ValidationError"/>.</summary>
	public delegate void ValidationErrorHandler( object sender, ValidationErrorEventArgs e );

	/// <summary>A control's value about to be validated; a handler may decide its validity.</summary>
	public class ValidatingEventArgs : EventArgs
	{
		private Control control;
		private object value;
		private ValidationTrigger trigger;
		private bool? isValid;

		/// <summary>Creates the arguments.</summary>
		public ValidatingEventArgs( Control control, object value, ValidationTrigger trigger )
		{
			this.control = control;
			this.value = value;
			this.trigger = trigger;
		}

		/// <summary>The control validated.</summary>
		public Control Control { get { return this.control; } }

		/// <summary>The value validated.</summary>
		public object Value { get { return this.value; } }

		/// <summary>What started the validation.</summary>
		public ValidationTrigger Trigger { get { return this.trigger; } }

		/// <summary>Set to decide the validity instead of the settings; null leaves it to them.</summary>
		public bool? IsValid
		{
			get { return this.isValid; }
			set { this.isValid = value; }
		}
	}

	/// <summary>A control's value failed validation.</summary>
	public class ValidationErrorEventArgs : EventArgs
	{
		private Control control;
		private object value;
		private ValidationSettings validationSettings;

		/// <summary>Creates the arguments.</summary>
		public ValidationErrorEventArgs( Control control, object value, ValidationSettings validationSettings )
		{
			this.control = control;
			this.value = value;
			this.validationSettings = validationSettings;
		}

		/// <summary>The control whose value is invalid.</summary>
		public Control Control { get { return this.control; } }

		/// <summary>The invalid value.</summary>
		public object Value { get { return this.value; } }

		/// <summary>The control's settings.</summary>
		public ValidationSettings ValidationSettings { get { return this.validationSettings; } }
	}
}
