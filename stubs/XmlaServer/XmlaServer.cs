// Stand-in for the XMLA server (Analysis Services) that the OLAP data sources query. It holds a
// small cube (a list of sales rows) and answers, on 127.0.0.1, the discover and execute requests
// that the remote provider (065's RemoteXmlaDataProvder) posts as JSON: the cube's catalogs, cubes,
// dimensions, hierarchies, levels, members and measures, and the Result of an MDX statement,
// worked out over the rows by Core's flat data provider. XMLA Discover and Execute methods sent as
// SOAP (text/xml) are answered from the same cube by XmlaSoapEndpoint. The endpoint is a setting:
// the first argument, else the XmlaServerUrl app setting or XMLA_SERVER_URL environment variable.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Infragistics.Olap;
using Infragistics.Olap.Core;
using Infragistics.Olap.FlatData;
using Infragistics.Olap.Xmla;

namespace XmlaServer
{
    public class Sale
    {
        public string Region { get; set; }
        public string Product { get; set; }
        public int Year { get; set; }
        public double Amount { get; set; }
        public int Quantity { get; set; }
    }

    public class XmlaServer : IDisposable
    {
        public const string CatalogName = "SalesCatalog";
        public const string CubeName = "Sales";

        readonly HttpListener _listener = new HttpListener();
        readonly FlatDataProvider _cube;
        readonly JsonRemoteRequestSerializer _serializer = new JsonRemoteRequestSerializer();
        readonly XmlaSoapEndpoint _soap;
        Thread _thread;

        public XmlaServer(string prefix)
        {
            var uri = new Uri(prefix);
            if (!IPAddress.IsLoopback(IPAddress.Parse(uri.Host)))
                throw new ArgumentException("The XMLA stand-in only listens on the loopback address.", "prefix");
            this._listener.Prefixes.Add(prefix.EndsWith("/") ? prefix : prefix + "/");
            this._cube = new FlatDataProvider(Rows(), new DataSourceMetadata
            {
                CatalogName = CatalogName,
                CubeName = CubeName,
                MeasureProperties = new[] { "Amount", "Quantity" },
            });
            this._soap = new XmlaSoapEndpoint(this._cube);
        }

        /// <summary>
        /// The rows of the cube.
        /// </summary>
        public static IList<Sale> Rows()
        {
            return new List<Sale>
            {
                new Sale { Region = "East", Product = "Apples", Year = 2020, Amount = 100, Quantity = 10 },
                new Sale { Region = "East", Product = "Pears", Year = 2020, Amount = 50, Quantity = 4 },
                new Sale { Region = "East", Product = "Apples", Year = 2021, Amount = 70, Quantity = 7 },
                new Sale { Region = "West", Product = "Apples", Year = 2020, Amount = 20, Quantity = 2 },
                new Sale { Region = "West", Product = "Pears", Year = 2021, Amount = 300, Quantity = 25 },
                new Sale { Region = "South", Product = "Plums", Year = 2021, Amount = 40, Quantity = 8 },
            };
        }

        public void Start()
        {
            this._listener.Start();
            this._thread = new Thread(this.Serve) { IsBackground = true, Name = "XmlaServer" };
            this._thread.Start();
        }

        void Serve()
        {
            while (this._listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = this._listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => this.Answer(context));
            }
        }

        void Answer(HttpListenerContext context)
        {
            string body;
            int status = 200;
            bool soap = (context.Request.ContentType ?? "").StartsWith("text/xml", StringComparison.Ordinal);
            try
            {
                string text;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    text = reader.ReadToEnd();
                if (soap)
                    body = this._soap.Answer(text, out status);
                else
                {
                    var request = this._serializer.DeserializeRequest(text);
                    body = this._serializer.SerializeResponse(this.Run(request), request.Type);
                }
            }
            catch (Exception ex)
            {
                status = 500;
                body = (ex is AggregateException ? ex.InnerException : ex).Message;
            }
            var bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = soap ? "text/xml; charset=utf-8" : "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        object Run(RemoteRequest request)
        {
            var properties = Items(request.Properties);
            var restrictions = Items(request.Restrictions);
            switch (request.Type)
            {
                case RemoteRequestType.DiscoverCatalogs: return this._cube.DiscoverCatalogsAsync(properties, restrictions).Result;
                case RemoteRequestType.DiscoverCubes: return this._cube.DiscoverCubesAsync(properties, restrictions).Result;
                case RemoteRequestType.DiscoverDimensions: return this._cube.DiscoverDimensionsAsync(properties, restrictions).Result;
                case RemoteRequestType.DiscoverHierarchies: return this._cube.DiscoverHierarchiesAsync(properties, restrictions).Result;
                case RemoteRequestType.DiscoverLevels: return this._cube.DiscoverLevelsAsync(properties, restrictions).Result;
                case RemoteRequestType.DiscoverMeasures: return this._cube.DiscoverMeasuresAsync(properties, restrictions).Result;
                case RemoteRequestType.DiscoverMeasureGroups: return this._cube.DiscoverMeasureGroupsAsync(properties, restrictions).Result;
                case RemoteRequestType.DiscoverMeasureGroupDimensions: return this._cube.DiscoverMeasureGroupDimensionsAsync(properties, restrictions).Result;
                case RemoteRequestType.DiscoverMembers: return this._cube.DiscoverMembersAsync(properties, restrictions).Result;
                case RemoteRequestType.DiscoverKpis: return this._cube.DiscoverKpisAsync(properties, restrictions).Result;
                case RemoteRequestType.ExecuteStatement: return this._cube.ExecuteStatementAsync(request.Statement, properties, Items(request.Parameters)).Result;
                default: throw new NotSupportedException("Request type " + request.Type + " is not answered.");
            }
        }

        static List<KeyValueItem> Items(Dictionary<string, string> values)
        {
            if (values == null)
                return null;
            var items = new List<KeyValueItem>();
            foreach (var entry in values)
                items.Add(new KeyValueItem { Key = entry.Key, Value = entry.Value });
            return items;
        }

        public void Dispose()
        {
            this._listener.Close();
        }

        public static int Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["XmlaServerUrl"];
            if (string.IsNullOrEmpty(url))
                url = Environment.GetEnvironmentVariable("XMLA_SERVER_URL");
            if (string.IsNullOrEmpty(url))
            {
                Console.Error.WriteLine("usage: XmlaServer.exe http://127.0.0.1:PORT/xmla/ (or the XmlaServerUrl setting / XMLA_SERVER_URL)");
                return 2;
            }
            using (var server = new XmlaServer(url))
            {
                server.Start();
                Console.WriteLine("XMLA stand-in listening on " + url);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
