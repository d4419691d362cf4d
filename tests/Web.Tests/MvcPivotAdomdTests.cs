using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Infragistics.Web.Mvc;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// 049's [AdomdDataSourceAction]: the pivot widgets' discover requests, posted to an action,
    /// answered from the OLAP server the model's connection string names (the XMLA stand-in,
    /// stubs/XmlaServer, on 127.0.0.1).
    /// </summary>
    public class MvcPivotAdomdTests : IDisposable
    {
        private readonly XmlaServer.XmlaServer _server;
        private readonly string _url;

        public MvcPivotAdomdTests()
        {
            // A server URL from the environment takes precedence. Without one, the stub is started
            // on a free loopback port.
            _url = Environment.GetEnvironmentVariable("XMLA_SERVER_URL");
            if (string.IsNullOrEmpty(_url))
            {
                // Port 0 lets the system choose a free port. The listener only reads that port and
                // is stopped so the stub can bind it.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                _url = "http://127.0.0.1:" + port + "/xmla/";
            }
            _server = new XmlaServer.XmlaServer(_url);
            _server.Start();
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        /// <summary>
        /// The action body is never run. Only its method and descriptors are used to build the
        /// executed context the attribute reads.
        /// </summary>
        public class OlapController : Controller
        {
            public ActionResult Olap()
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the context the attribute reads: the model in ViewData and the posted text as the
        /// request's input stream.
        /// </summary>
        private ActionResult Post(string body)
        {
            var request = new HttpRequest("", "http://127.0.0.1/Home/Olap", "");
            HttpContext.Current = new HttpContext(request, new HttpResponse(new StringWriter()));
            var context = new PostedContext(HttpContext.Current, body);
            var controller = new OlapController();
            // The catalog named here is the one the catalog request expects back from the stub.
            controller.ViewData.Model = new AdomdDataSourceModel { ConnectionString = "Data Source=" + _url + ";Catalog=SalesCatalog" };
            var controllerContext = new ControllerContext(context, new RouteData(), controller);
            // Not canceled and no exception, so the attribute treats the action as completed
            // normally.
            var executed = new ActionExecutedContext(controllerContext, new ReflectedActionDescriptor(typeof(OlapController).GetMethod("Olap"), "Olap", new ReflectedControllerDescriptor(typeof(OlapController))), false, null);
            // JavaScriptSerializer under Mono fails while a request no hosted application runs
            // is current (see MvcComboTests.Execute).
            HttpContext.Current = null;

            // The attribute writes its answer into executed.Result, which is returned as the
            // action's result.
            new AdomdDataSourceActionAttribute().OnActionExecuted(executed);
            return executed.Result;
        }

        /// <summary>
        /// A request as the client's remote provider posts it: type, properties, restrictions,
        /// parameters and statement.
        /// </summary>
        private static string Request(int type, string restrictions)
        {
            // Restrictions are spliced in as raw JSON text. A null argument is written as JSON
            // null, not as an empty object.
            return "{\"t\":" + type + ",\"p\":null,\"r\":" + (restrictions ?? "null") + ",\"par\":null,\"s\":null}";
        }

        [Fact]
        public void CatalogCubeAndMemberRequestsAreAnsweredFromTheServer()
        {
            var catalogs = (ContentResult)Post(Request(0, null));
            Assert.Equal("application/json", catalogs.ContentType);
            Assert.Contains("SalesCatalog", catalogs.Content);

            var cubes = (ContentResult)Post(Request(1, "{\"CATALOG_NAME\":\"SalesCatalog\"}"));
            Assert.Contains("\"Sales\"", cubes.Content);

            var members = (ContentResult)Post(Request(8, "{\"CATALOG_NAME\":\"SalesCatalog\",\"CUBE_NAME\":\"Sales\",\"LEVEL_UNIQUE_NAME\":\"[Region].[Region].[Region]\"}"));
            Assert.Contains("East", members.Content);
            Assert.Contains("West", members.Content);
            Assert.Contains("South", members.Content);
        }

        [Fact]
        public void AnUnknownRequestTypeIsABadRequestAndAMissingModelThrows()
        {
            // A type the attribute doesn't know gets a 400 result, not an exception.
            var result = (HttpStatusCodeResult)Post(Request(42, null));
            Assert.Equal(400, result.StatusCode);
            Assert.Equal("Unknown XmlaRequestType.", result.StatusDescription);

            var controller = new OlapController();
            // No model is set in ViewData, so the attribute throws before any server is asked.
            var executed = new ActionExecutedContext(new ControllerContext(new PostedContext(null, ""), new RouteData(), controller), new ReflectedActionDescriptor(typeof(OlapController).GetMethod("Olap"), "Olap", new ReflectedControllerDescriptor(typeof(OlapController))), false, null);
            Assert.Equal("AdomdDataSourceModel is null.", Assert.Throws<Exception>(() => new AdomdDataSourceActionAttribute().OnActionExecuted(executed)).Message);
        }

        /// <summary>
        /// A request context whose request body is the posted text.
        /// </summary>
        private class PostedContext : HttpContextWrapper
        {
            private readonly PostedRequest _request;

            /// <summary>
            /// The wrapper needs a real HttpContext. When none is given, a throwaway one is built.
            /// </summary>
            public PostedContext(HttpContext context, string body) : base(context ?? new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter())))
            {
                _request = new PostedRequest(body);
            }

            /// <summary>
            /// Replaces the empty request of the wrapped context, so the attribute reads the posted
            /// body.
            /// </summary>
            public override HttpRequestBase Request
            {
                get { return _request; }
            }
        }

        private class PostedRequest : HttpRequestBase
        {
            private readonly Stream _body;

            public PostedRequest(string body)
            {
                _body = new MemoryStream(Encoding.UTF8.GetBytes(body));
            }

            public override Stream InputStream
            {
                get { return _body; }
            }
        }
    }
}
