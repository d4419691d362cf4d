using Newtonsoft.Json;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
	#region EditorValidatorOptions
	/// <summary>
	/// Editor Validator Options. 
	/// </summary>
	
	public class EditorValidatorOptions : ValidatorOptionsBase
	{

		#region RequiredIndication
		/// <summary>
		/// Simple UI indication that field is required by the validator.
		/// </summary>
		public bool? RequiredIndication { get { return GetBool("requiredIndication"); } set { SetBool("requiredIndication", value); } }
		#endregion // RequiredIndication

		#region OptionalIndication
		/// <summary>
		/// Simple UI indication that field is optional if other are required by the validator.
		/// </summary>
		public bool? OptionalIndication { get { return GetBool("optionalIndication"); } set { SetBool("optionalIndication", value); } }
		#endregion // OptionalIndication

		/// <summary>Whether the editor keeps the focus while its value is not valid.</summary>
		public ValidatorKeepFocus? KeepFocus { get { return GetStringEnum<ValidatorKeepFocus>("keepFocus"); } set { SetStringEnum<ValidatorKeepFocus>("keepFocus", value); } }

		/// <summary>The error message (ErrorMessage) under the name DateTimeEditorWrapper sets it by.</summary>
		public string CustomErrorMessage { get { return ErrorMessage; } set { ErrorMessage = value; } }

	}
	#endregion // EditorValidatorOptions
}
