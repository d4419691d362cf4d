using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
	#region ValidatorFieldBuilder

	/// <summary>
	/// Builder object that is used to setup field properties
	/// </summary>
	public class ValidatorFieldBuilder
	{
		#region Model
		/// <summary>
		/// List of fields on which validation is going to be set
		/// </summary>
		public List<ValidatorField> Model = new List<ValidatorField>();
		#endregion // Model

		#region Field
		/// <summary>
		/// Creates new field inside model
		/// </summary>
		public ValidatorFieldWrapper Field()
		{
			// The field joins the list before the wrapper is returned, and the wrapper edits this
			// same instance. Later fluent calls therefore still reach Model, and fields keep the
			// order of the calls.
			ValidatorField field = new ValidatorField();
			this.Model.Add(field);

			return new ValidatorFieldWrapper(field);
		}
		#endregion // Field

		#region Field
		/// <summary>
		/// Creates new field inside model with selector
		/// </summary>
		/// <param name="selector"></param>
		public ValidatorFieldWrapper Field(string selector)
		{
			// The selector is set before the field joins the list. A later Selector or ID call on
			// the wrapper overwrites it.
			ValidatorField field = new ValidatorField();
			field.FieldSelector = selector;
			this.Model.Add(field);

			return new ValidatorFieldWrapper(field);
		}
		#endregion // Field
	}
	#endregion // ValidatorFieldBuilder
}
