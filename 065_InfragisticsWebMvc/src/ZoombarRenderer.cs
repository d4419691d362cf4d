/*
 * Turns a ZoombarModel into HTML: an optional div with the model's ID and HTML attributes, then a
 * script block calling igZoombar on it with the model's JSON. Render changes the model before
 * serializing it, filling in a generated ID and prefixing the target with a hash.
 */
using System;
using System.Web.Mvc;
using System.Text;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    public class ZoombarRenderer : RendererBase
    {
        private HtmlHelper helper;
        private ZoombarModel model;

        public ZoombarRenderer( HtmlHelper helper, ZoombarModel zoombarModel )
        {
            if (zoombarModel == null) 
                throw new ArgumentNullException("zoombarModel");

            this.helper = helper;
            model = zoombarModel;
        }

        public string Render(bool useExistingElement = false)
        {
            if (string.IsNullOrEmpty(model.ID))
                model.ID = helper.GenerateSequentialID("Zoombar");
            // Target must be set before Render. It gets a leading '#', so "chart" becomes "#chart"
            // while "#chart" stays as is, and this runs before ToJson so the JSON carries it.
            if(!model.Target.StartsWith("#"))
                model.Target = model.Target.Insert(0, "#");
            StringBuilder result = new StringBuilder();

            // Skipping the div leaves the script to bind to an element with this ID that is
            // already on the page.
            if (!useExistingElement)
            { 
                TagBuilder scriptTag = new TagBuilder("div");
                scriptTag.MergeAttribute("id", model.ID);
                scriptTag.MergeAttributes(model.HtmlAttributes);
                result.Append(scriptTag.ToString());
            }

            result.Append("\r\n");
            result.Append("<script type=" + "\"" + "text/javascript" + "\">");
            result.Append(this.StartString());
            result.Append("$('#");
            result.Append(model.ID);
            result.Append("')");
            result.Append(".igZoombar(");
            result.Append(model.ToJson());
            result.Append(");");
            result.Append(this.EndString());
            result.Append("</script>");

            return result.ToString();
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public override string Resource
        {
            get {
                return "igZoombar";
            }
        }
    }
}
