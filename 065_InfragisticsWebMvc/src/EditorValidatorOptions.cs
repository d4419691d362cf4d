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

	}
	#endregion // EditorValidatorOptions
}
