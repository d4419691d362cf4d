using System;
using System.Linq;
using System.Text;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// igValidator component  wraps the jQuery validation plugin and applies validation rules to form elements.
    /// </summary>
    internal class ValidatorRenderer : RendererBase
    {
        private ValidatorModel _model;
        private HtmlHelper _helper;

        public ValidatorRenderer(HtmlHelper helper, ValidatorModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            this._helper = helper;
            this._model = model;
        }
        #region API Methods

        /// <summary>
        /// Generate igValidator rendering
        /// </summary>
        /// <returns>The rendering of the igValidator component.</returns>
        public string Render()
        {
            if (String.IsNullOrEmpty(_model.ID))
            {
                // An id is required because the script selects the element by id.
                throw new InvalidOperationException(SR.GetString("Validator_CannotRenderEmptyId"));
            }

            StringBuilder result = new StringBuilder();

            //Open script tag
            result.Append("<script type=\"text/javascript\">");
            result.Append(this.StartString());
            
            // Serialize and attach options to initializer
            result.Append("$('#");

            // Escapes . [ ] and : for the jQuery id selector. The C# literal "\\\\." is two
            // backslashes in the script string, which become one backslash in the selector, so
            // "a.b" becomes #a\.b.
            string encodedId = _model.ID.Replace(".", "\\\\.").Replace("[", "\\\\[").Replace("]", "\\\\]").Replace(":", "\\\\:");
            result.Append(encodedId);
            result.Append("').igValidator(");
            result.Append(_model.ToJson());
            result.Append(");");

            result.Append(this.EndString());

            //Close script tag
            result.Append("</script>");
            // The watermark script is appended after every validator render.
            result.Append(Infragistics.Web.Mvc.ScriptFile.GetWatermarkScript());

            return result.ToString();
        }
        #endregion API Methods

        #region Properties
        /// <summary>
        /// Gets the name of the igValidator widget.
        /// </summary>
        public override string Resource
        {
            get { return "igValidator"; }
        }
        #endregion Properties

    }
}
