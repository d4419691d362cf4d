/*
 * Fluent wrapper over a given EditorValidatorOptions; the base gets a null HtmlHelper, and its
 * newly created model is replaced.
 */
namespace Infragistics.Web.Mvc
{
	#region EditorValidatorOptionsWrapper
	public class EditorValidatorOptionsWrapper : ValidatorOptionsBaseWrapper<EditorValidatorOptions, EditorValidatorOptionsWrapper>
	{
		#region Constructor
		public EditorValidatorOptionsWrapper(EditorValidatorOptions model)
			: base(null)
		{
			this.Model = model;
		}
		#endregion // Constructor

	}
	#endregion // EditorValidatorOptionsWrapper
}
