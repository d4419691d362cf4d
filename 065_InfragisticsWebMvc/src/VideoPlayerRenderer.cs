/*
 * Turns a VideoPlayerModel into HTML. The output is an optional div carrying the model's ID and
 * HTML attributes, followed by a script block that calls igVideoPlayer on that element with the
 * model's JSON. The constructor rejects a null model.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{    
    internal class VideoPlayerRenderer : RendererBase
    {
        private VideoPlayerModel _model = null;
        private HtmlHelper _helper = null;

        public VideoPlayerRenderer(HtmlHelper helper, VideoPlayerModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            _helper = helper;
            _model = model;
        }

        public string Render(bool useExistingElement = false)
        {
            // An empty ID is replaced by one from the helper and written back into the model. The
            // div and the script selector then share it, and later renders reuse it.
            if (string.IsNullOrEmpty(_model.ID))
                _model.ID = _helper.GenerateSequentialID("VideoPlayer");

            var result = new StringBuilder();
            
            // With useExistingElement true no div is written, so the page must already hold an
            // element with this ID.
            if (!useExistingElement)
            { 
                var div = new TagBuilder("div");
                div.MergeAttribute("id", _model.ID);
                div.MergeAttributes(_model.HtmlAttributes);
                result.Append(div.ToString());
            }

            result.Append("\r\n");
            result.Append("<script type=" + "\"" + "text/javascript" + "\">");
            result.Append(StartString());
            result.Append("$('#");
            result.Append(_model.ID);
            result.Append("')");
            result.Append(".igVideoPlayer(");
            result.Append(_model.ToJson());
            result.Append(");");
            result.Append(EndString());
            result.Append("</script>"); 

            return result.ToString();
        }

        public override string Resource
        {
            get
            {
                return "igVideoPlayer";
            }
        }
    }
}
