/*
 * Builds the HTML for a pie chart from a PieChartModel: an optional host div, an optional legend
 * table, and a script block that calls igPieChart with the model's JSON. Render first gives the
 * model a sequential ID if it has none, so the div and the jQuery selector share one ID. Resource
 * names the client widgets needed.
 */
using System.Linq;
using System.Text;
using System.Web.Mvc;
namespace Infragistics.Web.Mvc {
    public class PieChartRenderer : RendererBase {

        private HtmlHelper _helper;
        private PieChartModel _model;

        public PieChartRenderer() { }

        public PieChartRenderer(HtmlHelper helper, PieChartModel model) : base(helper, model) {
            this._helper = helper;
            this._model = model;
        }

        public string Render(bool useExistingElement = false) {
            // The ID must be set before any markup is built, because both the div id and the
            // script selector read it.
            if (string.IsNullOrEmpty(this._model.ID)) {
                this._model.ID = Infragistics.Web.Mvc.HelperExtensions.GenerateSequentialID(this._helper, "PieChart");
            }

            var sb = new StringBuilder();

            // With useExistingElement true, no div is written and the script targets an element
            // with this ID that is already on the page.
            if (!useExistingElement) {
                var divTag = new TagBuilder("div");
                divTag.MergeAttribute("id", this._model.ID);
                divTag.MergeAttributes(this._model.HtmlAttributes);

                sb.Append(divTag.ToString(TagRenderMode.Normal));
            }

            // The legend table is written before the script and uses the legend's own ID, not the
            // chart's.
            if (_model.Legend != null) {
                sb.Append(RenderLegend(_model.Legend.ID));
            }

            sb.Append("\r\n");
            sb.Append("<script type=\"text/javascript\">");
            sb.Append(this.StartString());
            sb.Append("$('#");
            sb.Append(this._model.ID);
            sb.Append("').igPieChart(");
            sb.Append(this._model.ToJson());
            sb.Append(");");
            sb.Append(this.EndString());
            sb.Append("</script>");

            return sb.ToString();
        }

        private string RenderLegend(string id) {
            var divTag = new TagBuilder("table");
            divTag.MergeAttribute("id", id);
            divTag.MergeAttributes(this._model.Legend.HtmlAttributes);
            return divTag.ToString(TagRenderMode.Normal);
        }

        /// <summary>
        /// Returns "igPieChart" alone, or "igPieChart,igChartLegend" when a legend is set.
        /// </summary>
        public override string Resource {
            get {
                string resource = "igPieChart";
                if (_model.Legend != null) {
                    resource += ",igChartLegend";
                }
                return resource;
            }
        }
    }
}
