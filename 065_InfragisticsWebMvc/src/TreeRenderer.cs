/*
 * Produces the HTML a view emits for one tree: an optional container div and a script block that
 * calls igTree on the element with the model's JSON options. Render gives the model an ID when it
 * has none, so the div and the script selector share it.
 */
namespace Infragistics.Web.Mvc
{
    #region Using
    using System;
    using System.Linq;
    using System.Text;
    using System.Web.Mvc;
    #endregion

    public class TreeRenderer : RendererBase
    {
        #region Private Members
        private HtmlHelper _helper;
        private TreeModel _model;
        #endregion

        #region Constructors
        public TreeRenderer(HtmlHelper helper, TreeModel treeModel)
        {
            if (treeModel == null)
            {
                throw new ArgumentNullException("treeModel");
            }

            this._helper = helper;
            this._model = treeModel;
        }
        #endregion

        #region Base Class Overrides

        public override string Resource
        {
            get { return "igTree"; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// With useExistingElement set to true, no div is written, and the script targets an
        /// element with this ID that is already on the page.
        /// </summary>
        public string Render(bool useExistingElement = false)
        {
            // Add an ID if not exists
            if (string.IsNullOrEmpty(this._model.ID))
            {
                // The generated ID is stored on the model, so later renders of the same model
                // reuse it.
                this._model.ID = this._helper.GenerateSequentialID("Tree");
            }

            StringBuilder htmlString = new StringBuilder();

            if (!useExistingElement)
            {
                TagBuilder tbDiv = new TagBuilder("div");
                tbDiv.MergeAttribute("id", this._model.ID);
                // These attributes are merged after the id. By default TagBuilder's
                // MergeAttributes does not replace an existing key, so an "id" entry here leaves
                // the model's ID in place.
                tbDiv.MergeAttributes(this._model.HtmlAttributes);

                htmlString.Append(tbDiv.ToString(TagRenderMode.Normal));
            }

            htmlString.Append("\r\n");

            htmlString.Append(@"<script type=""text/javascript"">");
            htmlString.Append(this.StartString());
            htmlString.Append("$('#");
            htmlString.Append(this._model.ID);
            htmlString.Append("').igTree(");
            htmlString.Append(this._model.ToJson());
            htmlString.Append(");");
            htmlString.Append(this.EndString());
            htmlString.Append("</script>");
            
            return htmlString.ToString();
        }
        #endregion
    }
}
