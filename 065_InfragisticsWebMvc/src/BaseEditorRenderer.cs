/*
 * Renders an editor as HTML markup followed by an inline script that starts the jQuery widget on
 * that element. Render settles the element id, copies InputName into the model's serialized
 * options, and can build the element through BuildMainElement before writing a script that calls
 * the model's widget name with the model's JSON. BuildMainElement can replace _id, so it has to
 * run before the selector is written.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renderer class for <see cref="BaseEditorModel"/>
    /// </summary>
    internal class BaseEditorRenderer<T> : RendererBase where T : BaseEditorModel
    {
        private T _model;
        private HtmlHelper _helper;
        private string _id;

        internal BaseEditorRenderer(HtmlHelper helper, T model)
        {
            // Only the model is checked; a null helper fails later, and only when the id has to be
            // generated.
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }
            _helper = helper;
            _model = model;
        }

        internal string Render(bool useExistingElement = false)
        {
            _id = _model.ID;

            // A null or empty ID falls back to an id that the helper generates from WidgetIdBase.
            if (String.IsNullOrEmpty(_id))
            {
                _id =  _helper.GenerateSequentialID(_model.WidgetIdBase);
            }

            if (_model.InputName != null)
            {
                // JSInitializationHelper needs to know about "inputName" 
                _model.SetObjectInternal("inputName", _model.InputName);
            }

            StringBuilder sb = new StringBuilder();

            // With an existing element no markup is emitted, so the element with _id must already
            // be on the page.
            if (!useExistingElement)
            {
                sb.Append(BuildMainElement());
            }

            sb.Append("\n");
            sb.Append("<script type=\"text/javascript\">");
            sb.Append(StartString());
            sb.Append("$('");
            sb.Append("#" + _id);
            sb.Append("')." + _model.WidgetName + "(");

            sb.Append(_model.ToJson());
            
            sb.Append(");");
            sb.Append(EndString());
            sb.Append("</script>");
            return sb.ToString();
        }

        protected virtual string BuildMainElement()
        {
            TagBuilder tagBuilder;

            // This is an exact type test, so subclasses of TextEditorModel always get an input,
            // even in multiline mode.
            if (typeof(T) == typeof(TextEditorModel))
            {
                if (((TextEditorModel)(object)_model).TextMode == TextEditorTextMode.Multiline)
                    tagBuilder = new TagBuilder("textarea");
                else
                    tagBuilder = new TagBuilder("input");
            }
            else
                tagBuilder = new TagBuilder("input");

            // GenerateId may sanitise the id, so the selector takes the id the element carries to
            // keep script and element in step.
            _id = GenerateId(tagBuilder, _id);

            // MergeAttributes keeps attributes already set, so a user-supplied id here does not
            // replace the generated one.
            if (_model.HtmlAttributes != null)
                tagBuilder.MergeAttributes(_model.HtmlAttributes);

            return tagBuilder.ToString();
        }

        public override string Resource { get { return "igEditors"; } }
    }
}
