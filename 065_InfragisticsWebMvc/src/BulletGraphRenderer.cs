using System.Text;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders the bullet graph: its div and the script that creates igBulletGraph on it with the
    /// model's options.
    /// </summary>
    public class BulletGraphRenderer : RendererBase
    {
        private HtmlHelper _helper;
        private BulletGraphModel _model;

        public BulletGraphRenderer() { }

        public BulletGraphRenderer(HtmlHelper helper, BulletGraphModel model) : base(helper, model)
        {
            _helper = helper;
            _model = model;
        }

        public override string Resource
        {
            get { return "igBulletGraph"; }
        }

        public string Render(bool useExistingElement = false)
        {
            // The id is fixed first: the div and the selector must use the same one.
            if (string.IsNullOrEmpty(_model.ID))
            {
                _model.ID = _helper.GenerateSequentialID("BulletGraph");
            }
            StringBuilder sb = new StringBuilder();
            if (!useExistingElement)
            {
                TagBuilder div = new TagBuilder("div");
                div.MergeAttribute("id", _model.ID);
                div.MergeAttributes(_model.HtmlAttributes);
                sb.Append(div.ToString(TagRenderMode.Normal));
            }
            sb.Append("\r\n");
            sb.Append("<script type=\"text/javascript\">");
            sb.Append(StartString());
            sb.Append("$('#");
            sb.Append(_model.ID);
            sb.Append("').igBulletGraph(");
            sb.Append(_model.ToJson());
            sb.Append(");");
            sb.Append(EndString());
            sb.Append("</script>");
            return sb.ToString();
        }
    }
}
