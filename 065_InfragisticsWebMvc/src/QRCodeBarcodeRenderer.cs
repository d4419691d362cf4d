namespace Infragistics.Web.Mvc
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Web.UI;
    using System.Web.Mvc;
    using System.Web;

    /// <summary>
    /// Wrapper class used to build markup and script for QRCodeBarcode instance
    /// </summary>
    public class QRCodeBarcodeRenderer : RendererBase
    {
        /// <summary>
        /// HTML Helper.
        /// </summary>
        private HtmlHelper _helper;

        /// <summary>
        /// Model.
        /// </summary>
        private QRCodeBarcodeModel _model;

        /// <summary>
        /// Constructor
        /// </summary>
        public QRCodeBarcodeRenderer() : base() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="helper">Current HtmlHelper</param>
        /// <param name="model">Model of the barcode</param>
        public QRCodeBarcodeRenderer(HtmlHelper helper, QRCodeBarcodeModel model) : base(helper, model)
        {
            this._helper = helper;
            this._model = model;
        }

        /// <summary>
        /// Creates string that contains QRCodeBarcode's JavaScript and HTML.
        /// </summary>
        /// <param name="useExistingElement">Whether to create new HTML element or reuse existing one.</param>
        public string Render(bool useExistingElement = false)
        {
            // A null or empty ID falls back to a sequential ID from the helper, so unnamed
            // barcodes on one page do not collide.
            string id = this._model.ID;

            // The generated ID is used only for this render and is never written back to the
            // model.
            if (String.IsNullOrEmpty(id))
            {
                id = HelperExtensions.GenerateSequentialID(this._helper, "QRCodeBarcode");
            }

            System.Text.StringBuilder result = new StringBuilder();
            // With useExistingElement set, no div is written and the page must already contain an
            // element with this id, otherwise the script selects nothing.
            if (!useExistingElement)
            {
                TagBuilder wrapper = new TagBuilder("div");
                wrapper.MergeAttribute("id", id);
                // This is merged after the id, so by TagBuilder's default a later "id" entry in
                // HtmlAttributes does not replace it.
                wrapper.MergeAttributes(this._model.HtmlAttributes);
                result.Append(wrapper.ToString(TagRenderMode.Normal));
            }

            result.Append("\r\n");

            result.Append("<script type=\"text/javascript\">");
            // StartString and EndString come from the base class and wrap the widget call; they
            // must stay paired around it.
            result.Append(StartString());
            result.Append("$('#");
            // The id is inserted into the selector unescaped, so ids containing CSS selector
            // characters will not match their element.
            result.Append(id);
            result.Append("').igQRCodeBarcode(");
            result.Append(this._model.ToJson());
            result.Append(");");

            result.Append(EndString());
            result.Append("</script>");
            return result.ToString();
        }

        public override string Resource
        {
            // Name of the client widget; it must match the plugin called in Render.
            get { return "igQRCodeBarcode"; }
        }
    }
}
