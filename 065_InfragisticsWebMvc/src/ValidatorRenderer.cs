/*
 * Turns a ValidatorModel into a script block that calls igValidator on the element whose id is the
 * model's ID, passing the model serialized as JSON.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	#region ValidatorRenderer
	internal class ValidatorRenderer : RendererBase
	{

		#region Fields
		private ValidatorModel _model;
		private HtmlHelper _helper;
		#endregion // Fields

		#region Constructor
		public ValidatorRenderer(HtmlHelper helper, ValidatorModel model)
		{
			if (model == null)
			{
				throw new ArgumentNullException("model");
			}
			this._helper = helper;
			this._model = model;
		}
		#endregion // Constructor

		#region Render
		public string Render()
		{
			// An ID is required because it forms the selector; without one, a localized exception
			// is thrown.
			if (String.IsNullOrEmpty(this._model.ID))
			{
				throw new InvalidOperationException(SR.GetString("Validator_CannotRenderEmptyId"));
			}

			StringBuilder writer = new StringBuilder();

			writer.Append("<script type=\"text/javascript\">");

			writer.Append(StartString());
			writer.Append("$('#");
			// Escapes jQuery selector metacharacters. For id "a.b" the script gets $('#a\\.b');
			// JavaScript reads that as the selector #a\.b, which matches the literal dot.
			string validatorID = this._model.ID.Replace(".", "\\\\.").Replace("[", "\\\\[").Replace("]", "\\\\]").Replace(":", "\\\\:");
			writer.Append(validatorID);
			writer.Append("').igValidator(");
			writer.Append(this._model.ToJson());
			writer.Append(");");
			writer.Append(EndString());

			writer.Append("</script>");

			return writer.ToString();
		}
		#endregion

		public override string Resource
		{
			get { return "igValidator"; }
		}
	}
	#endregion // ValidatorRenderer


}
