using System.Linq;
using System.Text;
using System.Web;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Utility class for all script file related methods
    /// </summary>
    internal static class ScriptFile
    {
        /// <summary>
        /// Gets the watermark script file as a string
        /// </summary>
        public static string GetWatermarkScript()
        {
            StringBuilder script = new StringBuilder();

            script.Append("<script type='text/javascript'>");
            script.Append("(function ($) {"); //IIFE
            // Reuses an element with the id __ig_wm__ if the page has one, so running the script
            // more than once makes only one watermark element.
            script.Append("$(document).ready(function () {var wm = $(\"#__ig_wm__\").length > 0 ? $(\"#__ig_wm__\") : $('<div id=\"__ig_wm__\"></div>').appendTo(document.body);wm.css({position: 'fixed',bottom: 0,right: 0,zIndex: 1000}).addClass('ui-igtrialwatermark');});");
            script.Append("}(jQuery));");
            script.Append("</script>");
            // The trailing line break keeps the next markup on its own line.
            script.Append("\r\n");
            return script.ToString();
        }
    }
}
