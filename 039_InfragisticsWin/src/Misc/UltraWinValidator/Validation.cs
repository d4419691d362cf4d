using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>The outcome of validating one or more controls: the results of those that failed.</summary>
	public class Validation
	{
		/// <summary>A validation without errors.</summary>
		public static readonly Validation Valid = new Validation();

		private List<ValidationResult> errors = new List<ValidationResult>();

		/// <summary>True when no control failed.</summary>
		public bool IsValid
		{
			get { return this.errors.Count == 0; }
		}

		/// <summary>The results of the controls that failed, in validation order.</summary>
		public IList<ValidationResult> Errors
		{
			get { return this.errors.AsReadOnly(); }
		}

		internal void Add( ValidationResult result )
		{
			if ( false == result.IsValid )
				this.errors.Add( result );
		}
	}

	/// <summary>The outcome of validating one control.</summary>
	public class ValidationResult
	{
		private Control control;
		private object value;
		private bool isValid;

		internal ValidationResult( Control control, object value, bool isValid )
		{
			this.control = control;
			this.value = value;
			this.isValid = isValid;
		}

		/// <summary>The control validated.</summary>
		public Control Control { get { return this.control; } }

		/// <summary>The value validated.</summary>
		public object Value { get { return this.value; } }

		/// <summary>True when the value is valid.</summary>
		public bool IsValid { get { return this.isValid; } }
	}
}
