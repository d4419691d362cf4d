using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders the markup of the TreeGrid.
    /// </summary>
    public class TreeGridRenderer : RendererBase
    {
        private HtmlHelper _helper;
        private ITreeGridModel _model;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeGridRenderer" /> class.
        /// </summary>
        /// <param name="helper">The helper.</param>
        /// <param name="treeGridModel">The tree grid model.</param>
        /// <exception cref="System.ArgumentNullException">tree grid model is null</exception>
        public TreeGridRenderer(HtmlHelper helper, ITreeGridModel treeGridModel)
        {
            if (treeGridModel == null)
            {
                throw new ArgumentNullException("treeGridModel");
            }

            this._helper = helper;
            this._model = treeGridModel;
        }

        /// <summary>
        /// Renders the Infragistics igTreeGrid widget markup.
        /// </summary>
        /// <returns></returns>
        public String Render(bool useExistingElement = false)
        {
            // Without an ID an ID is generated and written back to the model, so the element and
            // the script selector use the same one.
            if (String.IsNullOrEmpty(_model.ID))
            {
                _model.ID = this._helper.GenerateSequentialID("TreeGrid");
            }

            StringBuilder sb = new StringBuilder();

            // When useExistingElement is true, the page must already have an element with this ID
            // for the jQuery selector to find.
            if (!useExistingElement)
            {
                TagBuilder tag = new TagBuilder("table");
                tag.MergeAttribute("id", _model.ID);
                tag.MergeAttributes<String, Object>(_model.HtmlAttributes);

                sb.Append(tag.ToString(TagRenderMode.Normal));
            }
            sb.Append("\r\n");
            sb.Append("<script type=\"text/javascript\">");
            sb.Append(this.StartString());
            sb.Append("$('#");
            // The ID goes into the script and the selector without escaping, so characters that
            // are special in CSS or JS break the selector.
            sb.Append(_model.ID);
            sb.Append("').igTreeGrid(");
            sb.Append(_model.ToJson());
            sb.Append(");");
            sb.Append(this.EndString());
            sb.Append("</script>");

            return sb.ToString();
        }

        /// <summary>
        /// Gets the resource name.
        /// </summary>
        /// <value>The resource name.</value>
        public override string Resource
        {
            get { return "igTreeGrid"; }
        }
    }
}
