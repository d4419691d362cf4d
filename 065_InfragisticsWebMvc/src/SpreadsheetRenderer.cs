/*
 * Turns a SpreadsheetModel into an HTML fragment. The fragment holds an optional div container and
 * a script block that starts the igSpreadsheet jQuery widget on that element, using the model's
 * JSON options. When a workbook URL is set, the script also downloads that file and loads it into
 * the widget. Render assigns an ID first if none is set, because the container tag and every
 * script selector must use the same ID.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    using System.Text;

    public class SpreadsheetRenderer : RendererBase
    {
        private SpreadsheetModel _model;
        private HtmlHelper _helper;

        /// <summary>
        /// The model is required, but the helper is stored unchecked and is only used when an ID
        /// has to be generated.
        /// </summary>
        public SpreadsheetRenderer(HtmlHelper helper, SpreadsheetModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            _helper = helper;
            _model = model;
        }

        public override string Resource
        {
            get { return "igSpreadsheet"; }
        }

        /// <summary>
        /// When useExistingElement is true, no div is written, so the page must already contain an
        /// element with the model's ID. If the model has no ID, a generated one is written back
        /// into the model.
        /// </summary>
        public string Render(bool useExistingElement = false)
        {
            if (string.IsNullOrEmpty(this._model.ID))
            {
                this._model.ID = HelperExtensions.GenerateSequentialID(this._helper, "Spreadsheet");
            }

            StringBuilder builder = new StringBuilder();

            if (!useExistingElement)
            {
                // Create the container tag
                TagBuilder tag = new TagBuilder("div");
                tag.MergeAttribute("id", this._model.ID);
                tag.MergeAttributes(this._model.HtmlAttributes);
                builder.Append(tag.ToString(TagRenderMode.Normal));
            }

            builder.Append("\r\n");
            builder.Append("<script type=\"text/javascript\">");
            // StartString and EndString come from RendererBase and wrap the widget code that is
            // appended between them.
            builder.Append(this.StartString());

            builder.Append("$('#");
            builder.Append(this._model.ID);
            builder.Append("').igSpreadsheet(");
            builder.Append(this._model.ToJson());
            builder.Append(");");

            // This is appended after the igSpreadsheet call, so the widget is created before the
            // request that later sets its workbook option.
            builder = this.RenderExcelLoadingScript(builder);

            builder.Append(this.EndString());
            builder.Append("</script>");

            return builder.ToString();
        }

        /// <summary>
        /// Nothing is emitted when WorkbookURL is null or empty. Otherwise the script requests the
        /// file as an arraybuffer and passes its bytes to $.ig.excel.Workbook.load. On success, the
        /// loaded workbook becomes the widget's workbook option. On failure, the error message is
        /// logged to the console.
        /// </summary>
        private StringBuilder RenderExcelLoadingScript(StringBuilder builder)
        {
            var url = _model.WorkbookURL;

            if (!string.IsNullOrEmpty(url))
            {
                builder.Append("var workbook = null;");
                builder.Append("var xhr = new XMLHttpRequest();");
                builder.Append("xhr.open('GET', '" + url + "', true);");
                builder.Append("xhr.responseType = 'arraybuffer';");
                builder.Append("xhr.onload = function (e) {");
                builder.Append("var responseArray = new Uint8Array(this.response);");
                builder.Append("$.ig.excel.Workbook.load(responseArray,");
                builder.Append("function() { workbook = arguments[0]; $('#" + this._model.ID + "').igSpreadsheet('option', 'workbook', workbook); },");
                builder.Append("function(err) { console.log(err.message()); }) };");
                builder.Append("xhr.send();");
            }

            return builder;
        }
    }
}
