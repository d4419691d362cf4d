using System;
using System.Text;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders a <see cref="ComboModel"/>: the combo's element and the script that makes it an
    /// igCombo with the model's options (its server data bound first when DataBind was not called).
    /// </summary>
    public class ComboRenderer : RendererBase
    {
        private readonly HtmlHelper _helper;
        private readonly ComboModel _model;

        public ComboRenderer(HtmlHelper helper, ComboModel model)
        {
            // Only the helper is left unchecked: it is used just to generate an ID when the model
            // has none.
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }
            _helper = helper;
            _model = model;
        }

        public override string Resource
        {
            get { return "igCombo"; }
        }

        public string Render(bool useExistingElement)
        {
            string id = _model.ID;
            if (string.IsNullOrEmpty(id))
            {
                // Stored back on the model so the generated ID is the one the element gets and the
                // selector below uses.
                id = _model.ID = _helper.GenerateSequentialID("Combo");
            }
            // Binds only while the "dataSource" option is still unset, so an earlier DataBind call
            // is not repeated.
            if (_model.DataSource != null && _model.GetObjectInternal("dataSource") == null)
            {
                _model.DataBind();
            }

            StringBuilder sb = new StringBuilder();
            if (!useExistingElement)
            {
                TagBuilder tag = new TagBuilder("div");
                id = GenerateId(tag, id);
                if (_model.HtmlAttributes != null)
                {
                    tag.MergeAttributes(_model.HtmlAttributes);
                }
                sb.Append(tag.ToString());
            }
            sb.Append("\n<script type=\"text/javascript\">");
            sb.Append(StartString());
            // With useExistingElement the page must already hold an element with this ID.
            sb.Append("$('#" + id + "').igCombo(");
            sb.Append(_model.ToJson());
            sb.Append(");");
            sb.Append(EndString());
            sb.Append("</script>");
            return sb.ToString();
        }
    }
}
