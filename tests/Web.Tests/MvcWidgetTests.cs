using System.Collections.Generic;
using System.Web;
using Infragistics.Web.Mvc;
using Xunit;

namespace Web.Tests
{
    public class MvcWidgetTests
    {
        [Fact]
        public void ColorPickerRendersElementAndInitScriptWithItsOptions()
        {
            var html = MvcTestContext.Helper(new object());

            string s = new ColorPickerWrapper(html).ID("picker")
                .StandardColors(new[] { "#ff0000", "#00ff00" })
                .AddClientEvent("colorSelected", "onColor")
                .Render().ToHtmlString();

            Assert.Contains("<div id=\"picker\"></div>", s);
            // The init call is wrapped in a document-ready function. Colors render as a JSON
            // array, and the handler name is unquoted.
            Assert.Contains("$(function () {$('#picker').igColorPicker({ standardColors: [\"#ff0000\",\"#00ff00\"], colorSelected: onColor });});", s);
        }

        [Fact]
        public void LoaderRequestWrapsTheScriptInTheLoaderCall()
        {
            var html = MvcTestContext.Helper(new object());
            // The useLoader flag in the current request's items switches the output to the loader
            // call. The context is left set here.
            HttpContext.Current.Items["useLoader"] = true;

            string s = new ColorPickerWrapper(html).ID("picker").Render().ToHtmlString();

            Assert.Contains("$.ig.loader('igColorPicker', function () {$('#picker').igColorPicker();});", s);
        }

        [Fact]
        public void PickerWithoutIdGetsSequentialIdsPerRequest()
        {
            var html = MvcTestContext.Helper(new object());

            string first = new ColorPickerWrapper(html).Render().ToHtmlString();
            string second = new ColorPickerWrapper(html).Render().ToHtmlString();

            // Widgets without an ID are numbered from 1, counting within the request.
            Assert.Contains("id=\"ColorPicker1\"", first);
            Assert.Contains("id=\"ColorPicker2\"", second);
        }
    }
}
