using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Web.Tests
{
    /// <summary>
    /// Builds an HttpContext, a ViewContext and an HtmlHelper for a view, as MVC does for a page,
    /// so the helpers can render without a web server.
    /// </summary>
    internal static class MvcTestContext
    {
        public static HtmlHelper<T> Helper<T>(T model)
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var httpContext = new HttpContextWrapper(HttpContext.Current);
            var controllerContext = new ControllerContext(httpContext, new RouteData(), new TestController());
            var viewData = new ViewDataDictionary<T>(model);
            var viewContext = new ViewContext(controllerContext, new TestView(), viewData, new TempDataDictionary(), new StringWriter());
            return new HtmlHelper<T>(viewContext, new TestViewDataContainer { ViewData = viewData });
        }

        private class TestController : Controller
        {
        }

        private class TestView : IView
        {
            public void Render(ViewContext viewContext, TextWriter writer)
            {
            }
        }

        private class TestViewDataContainer : IViewDataContainer
        {
            public ViewDataDictionary ViewData { get; set; }
        }
    }
}
