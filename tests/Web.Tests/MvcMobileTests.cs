using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Infragistics.Web.Mvc;
using Infragistics.Web.Mvc.Mobile;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The jQuery Mobile helpers (Html.InfragisticsMobile()): page structure, buttons and links,
    /// the form widgets bound to the view model, the loader, and the list view's data action.
    /// </summary>
    public class MvcMobileTests
    {
        /// <summary>
        /// One member for each form widget type bound below.
        /// </summary>
        public class Profile
        {
            public bool Subscribed { get; set; }
            public string Name { get; set; }
            public double Volume { get; set; }
            public double Stars { get; set; }
            public bool Notify { get; set; }
            public string Color { get; set; }
        }

        static MvcMobileTests()
        {
            // Under Mono the serializer's type initializer reads the web configuration of the
            // current request and fails for a request no hosted application runs; run it before
            // any test sets one.
            HttpContext.Current = null;
            new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(0);
        }

        private static HtmlHelper<Profile> Html()
        {
            // These values decide which inputs the For widgets render as checked or selected.
            return MvcTestContext.Helper(new Profile { Subscribed = true, Name = "Ann", Volume = 7, Stars = 3.5, Notify = true, Color = "red" });
        }

        [Fact]
        public void PageWritesHeaderContentCollapsiblePopupAndFooterAndClosesEachBlock()
        {
            var html = Html();
            // The blocks write straight into the view's writer, which the test reads back at the
            // end.
            var writer = html.ViewContext.Writer;
            var mobile = html.InfragisticsMobile();

            // BeginRender writes the opening tag and disposing it writes the closing tag, so the
            // nesting of using blocks is the nesting of elements.
            using (mobile.Page().ID("home").Title("Home").BeginRender())
            {
                using (mobile.PageHeader().ID("head").Theme("b").BeginRender()) { writer.Write("<h1>Shop</h1>"); }
                using (mobile.PageContent().ID("main").BeginRender())
                {
                    using (mobile.Collapsible("details").HeaderText("Details").Collapsed(false).BeginRender()) { writer.Write("text"); }
                    using (mobile.Popup().ID("tip").Transition(Transitions.Pop).BeginRender()) { writer.Write("tip"); }
                }
                using (mobile.PageFooter().ID("foot").BeginRender()) { }
            }
            string s = writer.ToString();

            // TagBuilder writes attributes in sorted order, hence data-role, then data-title, then
            // id.
            Assert.StartsWith("<div data-role=\"page\" data-title=\"Home\" id=\"home\"><div data-role=\"header\" data-theme=\"b\" id=\"head\"><h1>Shop</h1></div><div class=\"ui-content\" data-role=\"content\" id=\"main\"><div ", s);
            Assert.Contains("data-collapsed=\"false\" data-expand-cue-text=\"click to expand contents\" data-role=\"collapsible\" id=\"details\"><h2>Details</h2>", s);
            // The collapsible posts its state in a hidden field named after it.
            Assert.Contains("<input name=\"details\" type=\"hidden\" value=\"expand\" />text</div>", s);
            // The second closing div ends the content block, since the popup is its last child.
            Assert.Contains("<div data-role=\"popup\" data-transition=\"pop\" id=\"tip\" type=\"Popup\">tip</div></div>", s);
            Assert.EndsWith("<div data-role=\"footer\" id=\"foot\"></div></div>", s);
        }

        [Fact]
        public void ButtonLinkNavBarAndLoaderRenderTheirMarkup()
        {
            var mobile = Html().InfragisticsMobile();

            // An icon adds both the data-icon attribute and the ui-btn-icon-left and ui-icon-check
            // classes.
            Assert.Equal("<button class=\"ui-btn-icon-left ui-icon-check ui-btn\" data-icon=\"check\" data-role=\"button\" id=\"buy\">Buy</button>",
                mobile.Button().ID("buy").Text("Buy").Icon(DefaultIcons.Check).Render().ToHtmlString());
            Assert.Equal("<a data-transition=\"slide\" href=\"/Home/More\" id=\"more\">More</a>",
                mobile.Link().ID("more").Text("More").NavigateUrl("/Home/More").Transition(Transitions.Slide).Render().ToHtmlString());
            Assert.Equal("<div data-role=\"navbar\" id=\"nav\"><ul><li><a>One</a></li><li><a>Two</a></li></ul></div>",
                mobile.NavBar().ID("nav").Items(i => { i.NavBarItem().Text("One"); i.NavBarItem().Text("Two"); }).Render().ToHtmlString());
            // The loader renders a script block, not markup.
            Assert.Equal("<script type=\"text/javascript\">$.ig.loader({ scriptPath: '/js/', cssPath: '/css/', resources: 'igmList' });</script>",
                mobile.Loader().ScriptPath("/js/").CssPath("/css/").Resources("igmList").Render().ToHtmlString());
        }

        [Fact]
        public void FormWidgetsForBindTheModelsNamesAndValues()
        {
            var mobile = Html().InfragisticsMobile();

            // Subscribed is true, so the checkbox is checked and carries value "true".
            Assert.Equal("<input checked=\"checked\" id=\"Subscribed\" name=\"Subscribed\" type=\"checkbox\" value=\"true\"></input><label for=\"Subscribed\">Subscribe</label>",
                mobile.CheckBoxFor(m => m.Subscribed).Text("Subscribe").Render().ToHtmlString());
            Assert.Equal("<label for=\"Name\">Name</label><input data-clear-search-button-text=\"Clear\" id=\"Name\" name=\"Name\" type=\"text\" value=\"Ann\"></input>",
                mobile.TextBoxFor(m => m.Name).Label("Name").Render().ToHtmlString());
            // The Volume of 7.0 is written as "7", with no decimal part.
            Assert.Equal("<label for=\"Volume\"></label><input id=\"Volume\" max=\"10\" min=\"0\" name=\"Volume\" style=\"display:inline-block\" type=\"range\" value=\"7\"></input>",
                mobile.SliderFor(m => m.Volume).MinValue(0).MaxValue(10).Render().ToHtmlString());
            // Off is listed first, and Notify being true selects the 'true' option.
            Assert.Equal("<label for=\"Notify\"></label><select data-role=\"slider\" id=\"Notify\" name=\"Notify\"><option value='false'>Off</option><option value='true' selected='selected'>On</option></select>",
                mobile.ToggleSwitchFor(m => m.Notify).OnText("On").OffText("Off").Render().ToHtmlString());
            Assert.Equal("<div data-role=\"igrating\" data-value=\"3.5\" data-vote-count=\"5\" id=\"Stars\"><input name=\"Stars\" type=\"hidden\"></input></div>",
                mobile.RatingFor(m => m.Stars).VoteCount(5).Render().ToHtmlString());
            // Color "red" selects the matching item by its value.
            Assert.Equal("<label for=\"Color\"></label><select data-close-text=\"Close\" id=\"Color\" name=\"Color\"><option selected=\"selected\" value=\"red\">Red</option><option value=\"blue\">Blue</option></select>",
                mobile.SelectMenuFor(m => m.Color).Items(i => { i.MenuItem().Text("Red").Value("red"); i.MenuItem().Text("Blue").Value("blue"); }).Render().ToHtmlString());
            // Each radio takes its id from ID() and its name from the model member, so the group
            // posts as Color.
            Assert.Equal("<fieldset data-role=\"controlgroup\" id=\"Color\"><input checked=\"checked\" id=\"red\" name=\"Color\" type=\"radio\" value=\"red\"></input><label for=\"red\">Red</label><input id=\"blue\" name=\"Color\" type=\"radio\" value=\"blue\"></input><label for=\"blue\">Blue</label></fieldset>",
                mobile.RadioButtonGroupFor(m => m.Color).Items(i => { i.RadioButton().ID("red").Text("Red"); i.RadioButton().ID("blue").Text("Blue"); }).Render().ToHtmlString());
        }

        [Fact]
        public void SliderWritesItsNumbersInvariantUnderACommaDecimalCulture()
        {
            // The thread culture is restored in finally so later tests on this thread keep their
            // own culture.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var html = MvcTestContext.Helper(new Profile { Volume = 7.5 });
                // Under de-DE, 7.5 would format as "7,5"; the attributes must keep a dot.
                Assert.Equal("<label for=\"Volume\"></label><input id=\"Volume\" max=\"10.5\" min=\"0.5\" name=\"Volume\" step=\"0.5\" style=\"display:inline-block\" type=\"range\" value=\"7.5\"></input>",
                    html.InfragisticsMobile().SliderFor(m => m.Volume).MinValue(0.5).MaxValue(10.5).Step(0.5).Render().ToHtmlString());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ContentBlocksRefuseTheMiniOption()
        {
            var mobile = Html().InfragisticsMobile();
            // The content block rejects Mini by throwing from the setter.
            Assert.Throws<NotSupportedException>(() => mobile.PageContent().Model.Mini = true);
        }

        /// <summary>
        /// Three of the four names start with "An".
        /// </summary>
        private static readonly List<Profile> People = new List<Profile>
        {
            new Profile { Name = "Ann", Stars = 4 },
            new Profile { Name = "Bob", Stars = 2 },
            new Profile { Name = "Anton", Stars = 5 },
            new Profile { Name = "Annie", Stars = 1 },
        };

        public class ListController : Controller
        {
            public ActionResult People()
            {
                // Never invoked; the attribute works from ViewData.Model.
                return null;
            }
        }

        /// <summary>
        /// Returns the result the attribute leaves, unwritten, so tests can inspect its data.
        /// </summary>
        private static ActionResult Execute(string query, bool ajax)
        {
            var request = new HttpRequest("", "http://127.0.0.1/Home/People", query);
            // The list view reads the request's query string through the current context.
            HttpContext.Current = new HttpContext(request, new HttpResponse(new StringWriter()));
            var context = new AjaxContext(HttpContext.Current, ajax);
            var controller = new ListController();
            controller.ViewData.Model = People.AsQueryable();
            var controllerContext = new ControllerContext(context, new RouteData(), controller);
            var executed = new ActionExecutedContext(controllerContext, new ReflectedActionDescriptor(typeof(ListController).GetMethod("People"), "People", new ReflectedControllerDescriptor(typeof(ListController))), false, null);
            executed.Result = new EmptyResult();

            new ListViewDataSourceActionAttribute().OnActionExecuted(executed);
            return executed.Result;
        }

        private static List<string> Names(ActionResult result)
        {
            var response = (WrappedListViewResponse)((JsonResult)result).Data;
            // Name is read by reflection so the check does not depend on the record type.
            return ((IEnumerable<object>)response.Records).Select(r => (string)r.GetType().GetProperty("Name").GetValue(r, null)).ToList();
        }

        [Fact]
        public void ListViewDataActionFiltersSortsAndLoadsThePageAskedFor()
        {
            var result = Execute("filter(Name)=startsWith(An)&sort(Name)=desc&page=0&pageSize=2", true);

            // Three names match; sorted descending, page 0 of size 2 holds the first two, and
            // TotalRecordsCount is 3.
            Assert.Equal(new[] { "Anton", "Annie" }, Names(result));
            Assert.Equal(3, ((WrappedListViewResponse)((JsonResult)result).Data).TotalRecordsCount);
            // Page 1 holds the single remaining match.
            Assert.Equal(new[] { "Ann" }, Names(Execute("filter(Name)=startsWith(An)&sort(Name)=desc&page=1&pageSize=2", true)));
        }

        [Fact]
        public void ListViewDataActionLeavesAPlainRequestAndRefusesAnUnboundFilterKey()
        {
            Assert.IsType<EmptyResult>(Execute("sort(Name)=desc", false));
            // Password is no member of Profile, and such a filter key is refused with a plain
            // Exception.
            Assert.Throws<Exception>(() => Execute("filter(Password)=equals(x)", true));
        }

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

        /// <summary>
        /// Unlike the grid and combo wrappers, this one builds a new header collection on each
        /// read.
        /// </summary>
        private class AjaxRequest : HttpRequestWrapper
        {
            private readonly bool _ajax;

            public AjaxRequest(HttpRequest request, bool ajax) : base(request)
            {
                _ajax = ajax;
            }

            public override string this[string key]
            {
                get { return key == "X-Requested-With" && _ajax ? "XMLHttpRequest" : base[key]; }
            }

            public override System.Collections.Specialized.NameValueCollection Headers
            {
                get
                {
                    var headers = new System.Collections.Specialized.NameValueCollection();
                    if (_ajax)
                    {
                        headers["X-Requested-With"] = "XMLHttpRequest";
                    }
                    return headers;
                }
            }
        }
    }
}
