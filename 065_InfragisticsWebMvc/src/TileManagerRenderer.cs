using System;
using System.Text;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Provides an implementation that renders an TileManager widget
    /// </summary>
    public class TileManagerRenderer : RendererBase
    {
        #region Members

        private HtmlHelper _helper;
        private TileManagerModel _model;
        #endregion Members

        #region Constructor

        /// <summary>
        /// Constructor for wrapper
        /// </summary>
        /// <param name="helper">The HtmlHelper instance
        /// </param><param name="tileManagerModel">The <see cref="Infragistics.Web.Mvc.TileManagerModel">TileManagerModel</see> model</param>
        public TileManagerRenderer(HtmlHelper helper, TileManagerModel tileManagerModel)
        {
            // helper is not checked here; Render uses it only when the model has no ID.
            if (tileManagerModel == null)
                throw new ArgumentNullException("tileManagerModel");

            _helper = helper;
            _model = tileManagerModel;
        }
        #endregion // Constructor

        #region Methods

        /// <summary>
        /// Renders the TileManager control including the enclosing tags and client script.
        /// </summary>
        /// <param name="useExistingElement">Whether to use an existing element.</param>
        public string Render(bool useExistingElement = false)
        {
            // The generated ID is written back into the model. The script below, and any later
            // render of the same model, use that same id.
            if (string.IsNullOrEmpty(_model.ID))
                _model.ID = _helper.GenerateSequentialID("TileManager");

            StringBuilder sb = new StringBuilder();


            // Add the outer div
            if (!useExistingElement)
            {
                TagBuilder tagBuilder = new TagBuilder("div");
                // The id is merged before HtmlAttributes, and MergeAttributes does not replace
                // existing keys by default. An "id" entry in HtmlAttributes therefore cannot
                // override the model ID.
                tagBuilder.MergeAttribute("id", _model.ID);
                tagBuilder.MergeAttributes<string, object>(_model.HtmlAttributes);
                // The whole element is written, including its closing </div>.
                sb.Append(tagBuilder.ToString(TagRenderMode.Normal));
            }
            
            sb.Append("\r\n");

            // Add the inner script
            sb.Append(@"<script type=""text/javascript"">");
            sb.Append(StartString());
            // The ID goes into the "#" selector unescaped, so it must not contain characters
            // jQuery reads as selector syntax, such as '.' or ':'.
            sb.Append("$('#").Append(_model.ID).Append("').igTileManager(").Append(_model.ToJson()).Append(");");
            sb.Append(EndString());
            sb.Append(@"</script>");

            return sb.ToString();
        }
        #endregion // Methods

        #region Properties

        /// <summary>
        /// Gets the resource include directive.
        /// </summary>
        public override string Resource
        {
            // Matches the widget name called in the script Render writes.
            get { return "igTileManager"; }
        }
        #endregion // Properties
    }
}
