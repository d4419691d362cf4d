using System.Web;
using Infragistics.Web.Mvc;
using Xunit;

namespace Web.Tests
{
    public class MvcSuiteTests
    {
        [Fact]
        public void SuiteWidgetsRenderTheirElementAndInitScript()
        {
            // The helper is built while the fake context is set. The context is cleared only after
            // that.
            var ig = MvcTestContext.Helper(new object()).Infragistics();
            // JavaScriptSerializer fails under Mono while a fake current context is set.
            HttpContext.Current = null;

            Assert.Contains("$('#dlg').igDialog(", ig.Dialog().ID("dlg").Render().ToString());
            Assert.Contains("$('#split').igSplitter(", ig.Splitter().ID("split").Render().ToString());
            Assert.Contains("$('#tiles').igTileManager(", ig.TileManager().ID("tiles").Render().ToString());
            Assert.Contains("$('#layout').igLayoutManager(", ig.LayoutManager().ID("layout").Render().ToString());
            Assert.Contains("$('#stars').igRating(", ig.Rating().ID("stars").Render().ToString());
            Assert.Contains("$('#time').igTimePicker(", ig.TimePicker().ID("time").Render().ToString());
            // The zoombar's target (required) gets its '#'.
            string zoombar = ig.Zoombar().ID("zoom").Target("chart1").Render().ToString();
            Assert.Contains("$('#zoom').igZoombar(", zoombar);
            Assert.Contains("'#chart1'", zoombar);
            Assert.Contains("$('#editor').igHtmlEditor(", ig.HtmlEditor().ID("editor").Render().ToString());
            Assert.Contains("$('#video').igVideoPlayer(", ig.VideoPlayer().ID("video").Render().ToString());
            Assert.Contains("$('#cal').igScheduler(", ig.Scheduler().ID("cal").Render().ToString());
            Assert.Contains("$('#sheet').igSpreadsheet(", ig.Spreadsheet().ID("sheet").Render().ToString());
            Assert.Contains("$('#form').igValidator(", ig.Validator().ID("form").Render().ToString());
            // RadialMenu takes the id and the model directly and returns rendered output without
            // Render().
            Assert.Contains("$('#menu').igRadialMenu(", ig.RadialMenu("menu", new RadialMenuModel()).ToString());
            // An empty id is refused before the model is touched.
            Assert.Equal("The ID cannot be empty.", Assert.Throws<System.ArgumentException>(() => ig.RadialMenu("", new RadialMenuModel())).Message);
            // The upload mode enum is rendered as a lowercase string and is the first option.
            Assert.Contains("$('#files').igUpload({ mode: 'multiple'", ig.Upload().ID("files").Mode(UploadMode.Multiple).Render().ToString());
        }

        [Fact]
        public void ContainerWidgetsCloseTheirElementBeforeTheScript()
        {
            var html = MvcTestContext.Helper(new object());
            var ig = html.Infragistics();
            HttpContext.Current = null;

            // Container widgets render an empty element, and the script follows it.
            Assert.StartsWith("<div id=\"tiles\"></div>", ig.TileManager().ID("tiles").Render().ToString());
            Assert.StartsWith("<div id=\"editor\"></div>", ig.HtmlEditor().ID("editor").Render().ToString());
            Assert.StartsWith("<div id=\"menu\"></div>", ig.RadialMenu("menu", new RadialMenuModel()).ToString());
            Assert.StartsWith("<div id=\"ring\"></div>", new DoughnutChart<object>(html).ID("ring").Render().ToHtmlString());
            // The rating renders a div with an input inside. Attribute order isn't pinned, so a
            // pattern is used.
            Assert.Matches("^<div [^>]*id=\"stars\"[^>]*><input [^>]*/></div>", ig.Rating().ID("stars").Render().ToString());
        }
    }
}
