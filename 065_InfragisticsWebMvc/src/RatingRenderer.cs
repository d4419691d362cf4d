using System;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders the Rating widget HTML and javascript
    /// </summary>
    internal class RatingRenderer : RendererBase
    {
        private RatingModel _model;
        private HtmlHelper _helper;

        /// <summary>
        /// Initializes a new instance of the <see cref="RatingRenderer"/> class.
        /// </summary>
        /// <param name="helper">The helper object</param>
        /// <param name="model">The control's view-model object</param>
        public RatingRenderer(HtmlHelper helper, RatingModel model)
        {
            // Only the model is checked. The helper is kept for generating an ID.
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            _helper = helper;
            _model = model;
        }

        /// <summary>
        /// Renders the HTML and javascript code.
        /// </summary>
        /// <returns>A string with HTML-encoded control</returns>
        public string Render()
        {
            // The host element ID comes from InputName only when InputName ends with ID at a name
            // boundary. For ID "Rating", "Model.Rating" is kept, while "MyRating" becomes
            // "Rating".
            string inputName = _model.InputName;
            string id = _model.ID;

            if (String.IsNullOrEmpty(inputName))
            {
                inputName = id;
            }
            else if (!String.IsNullOrEmpty(id))
            {
                // in majority of cases InputName ends with ID
                int pos = inputName.LastIndexOf(id);
                if (pos < 0 || inputName.Length != pos + id.Length || (pos > 0 && Char.IsLetterOrDigit(inputName[pos - 1])))
                {
                    inputName = id;
                }
            }

            // When both InputName and ID are empty, a sequential ID is generated.
            if (String.IsNullOrEmpty(inputName))
            {
                inputName = HelperExtensions.GenerateSequentialID(_helper, "Rating");
            }

            // The chosen name is written back only when none was given, so the hidden input and
            // the client options share it. This change stays on the model after rendering.
            if (String.IsNullOrEmpty(_model.InputName))
            {
                _model.InputName = inputName;
            }

            // Set before ToJson below, so the server culture's decimal separator goes out with the
            // options.
            _model.ServerDecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            TagBuilder htmlInput = new TagBuilder("input");
            htmlInput.MergeAttribute("name", _model.InputName);
            htmlInput.MergeAttribute("type", "hidden");

            TagBuilder htmlDiv = new TagBuilder("div");
            htmlDiv.MergeAttribute("id", inputName);
            htmlDiv.MergeAttributes(_model.HtmlAttributes);
            htmlDiv.InnerHtml = htmlInput.ToString(TagRenderMode.SelfClosing);

            StringBuilder js = new StringBuilder();
            js.Append(htmlDiv.ToString(TagRenderMode.Normal));
            js.Append("\n");

            js.Append(@"<script type=""text/javascript"">");
            js.Append(StartString());

            js.Append(@"$('#");

            // escape brackets if they exist ID because this ID is being used as CSS identifier in jQuery
            inputName = inputName
                .Replace(".", "\\\\.")
                .Replace("[", "\\\\[")
                .Replace("]", "\\\\]")
                .Replace(":", "\\\\:");

            // Each escaped character gets two backslashes in C#, which leaves one for jQuery in
            // the JavaScript string. For example, "a.b" is emitted as 'a\.b' and selects the
            // element with id a.b.
            js.Append(inputName);

            js.Append(@"').igRating(");

            js.Append(_model.ToJson());
            js.Append(@");");

            js.Append(EndString());
            js.Append(@"</script>");

            return js.ToString();
        }

        /// <summary>
        /// Gets a resource/widget name that's going to be rendered.
        /// </summary>
        public override string Resource
        {
            get { return "igRating"; }
        }
    }
}
