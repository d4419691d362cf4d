using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Infragistics.Web.Mvc;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// Combo rendering, and ComboDataSourceActionAttribute, which replaces an action's result for
    /// an Ajax request.
    /// </summary>
    public class MvcComboTests
    {
        public class Person
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Two of the three names start with "An", so the filter tests expect two matches out of
        /// three.
        /// </summary>
        private static readonly List<Person> People = new List<Person>
        {
            new Person { Id = 1, Name = "Ann" },
            new Person { Id = 2, Name = "Bob" },
            new Person { Id = 3, Name = "Anton" },
        };

        [Fact]
        public void ComboRendersItsServerDataIntoTheDataSourceOption()
        {
            var html = MvcTestContext.Helper(new object());
            HttpContext.Current = null; // see Execute

            string s = new ComboWrapper(html).ID("people").DataSource(People)
                .ValueKey("Id").TextKey("Name").Render().ToHtmlString();

            Assert.Contains("<div id=\"people\"></div>", s);
            Assert.Contains("$('#people').igCombo({ ", s);
            Assert.Contains("dataSource: [{\"Id\":1,\"Name\":\"Ann\"},{\"Id\":2,\"Name\":\"Bob\"},{\"Id\":3,\"Name\":\"Anton\"}]", s);
            Assert.Contains("valueKey: 'Id'", s);
        }

        [Fact]
        public void ComboActionFiltersAnAjaxRequestAndAppendsTheTotals()
        {
            string body = Execute(People, "valueKey=Id&textKey=Name&filter(Name)=startsWith(An)", true);

            // The totals are appended as a last object holding the filtered count and then the
            // full count: 2 of 3 match startsWith(An), giving "2:3".
            Assert.Equal("[{\"Id\":1,\"Name\":\"Ann\"},{\"Id\":3,\"Name\":\"Anton\"},{\":totals:\":\"2:3\"}]", body);
        }

        [Fact]
        public void ComboActionKeepsTheActionResultForAPlainRequestAndIgnoresUnsafeKeys()
        {
            // Without the X-Requested-With header the attribute leaves the EmptyResult in place,
            // so Execute returns null.
            Assert.Null(Execute(People, "filter(Name)=startsWith(An)", false));
            // A column key that is not a plain member path is not filtered on.
            Assert.Equal("[{\"Id\":1,\"Name\":\"Ann\"},{\"Id\":2,\"Name\":\"Bob\"},{\"Id\":3,\"Name\":\"Anton\"}]",
                Execute(People, "textKey=Name&filter(Name;drop)=startsWith(An)", true));
        }

        /// <summary>
        /// Runs the combo attribute on the given model and query. Returns null if the result is
        /// left as it was, otherwise the body the new result writes.
        /// </summary>
        private static string Execute(object model, string query, bool ajax)
        {
            var output = new StringWriter();
            var request = new HttpRequest("", "http://127.0.0.1/Home/People", query);
            HttpContext.Current = new HttpContext(request, new HttpResponse(output));
            var context = new AjaxContext(HttpContext.Current, ajax);
            var controller = new TestController();
            controller.ViewData.Model = model;
            var controllerContext = new ControllerContext(context, new RouteData(), controller);
            var executed = new ActionExecutedContext(controllerContext, new ReflectedActionDescriptor(typeof(TestController).GetMethod("People"), "People", new ReflectedControllerDescriptor(typeof(TestController))), false, null);
            // EmptyResult marks "not handled", so a replaced result can be told apart below.
            executed.Result = new EmptyResult();
            // Under Mono, JavaScriptSerializer reads the web configuration of the current request,
            // which fails for a request that no hosted application runs; the filter and the result
            // work from the contexts built above.
            HttpContext.Current = null;

            new ComboDataSourceActionAttribute().OnActionExecuted(executed);

            if (executed.Result is EmptyResult)
            {
                return null;
            }
            // The result is written after Current has been cleared; the response still goes to
            // output through controllerContext.
            executed.Result.ExecuteResult(controllerContext);
            return output.ToString();
        }

        public class TestController : Controller
        {
            public ActionResult People()
            {
                return View();
            }
        }

        /// <summary>
        /// Substitutes a request whose X-Requested-With value the test controls.
        /// </summary>
        private class AjaxContext : HttpContextWrapper
        {
            private readonly HttpRequestBase _request;

            public AjaxContext(HttpContext context, bool ajax) : base(context)
            {
                _request = new AjaxRequest(context.Request, ajax);
            }

            public override HttpRequestBase Request
            {
                get { return _request; }
            }
        }

        private class AjaxRequest : HttpRequestWrapper
        {
            private readonly NameValueCollection _headers = new NameValueCollection();

            public AjaxRequest(HttpRequest request, bool ajax) : base(request)
            {
                if (ajax)
                {
                    // MVC's IsAjaxRequest checks for this header value, so a plain request leaves
                    // the header unset.
                    _headers["X-Requested-With"] = "XMLHttpRequest";
                }
            }

            public override NameValueCollection Headers
            {
                get { return _headers; }
            }

            public override string this[string key]
            {
                // Every other key goes to the real request, so query values still resolve.
                get { return key == "X-Requested-With" ? _headers[key] : base[key]; }
            }
        }
    }
}
