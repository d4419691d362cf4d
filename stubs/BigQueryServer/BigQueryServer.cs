// Stand-in for Google BigQuery's REST API (v2): lists projects, datasets, tables and ML models,
// and runs queries with paged results, answering on 127.0.0.1. A project is a PostgreSQL
// database: its datasets are the database's schemas, a dataset's tables and views are the
// schema's, its models are the rows of the schema's "_models" table. Queries run on PostgreSQL
// after rewriting the BigQuery forms it lacks (backtick names, SAFE_CAST to DATETIME,
// DATETIME_TRUNC/TIME_TRUNC parts). Requests must carry the configured bearer token.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Script.Serialization;
using Npgsql;

namespace BigQueryServer
{
    public class BigQueryServer : IDisposable
    {
        private const string Root = "/bigquery/v2/projects";
        private readonly Dictionary<string, string> _projects = new Dictionary<string, string>();
        private readonly Dictionary<string, Job> _jobs = new Dictionary<string, Job>();
        private readonly string _accessToken;
        private readonly int _pageSize;
        private HttpListener _listener;
        private int _nextJob;

        private class Job
        {
            public List<object> Fields;
            public List<object[]> Rows;
            public string ProjectId;
        }

        /// <param name="projects">project id to the connection string of its database</param>
        /// <param name="pageSize">rows or list entries per page</param>
        public BigQueryServer(IDictionary<string, string> projects, string accessToken, int pageSize)
        {
            foreach (var kv in projects) _projects[kv.Key] = kv.Value;
            _accessToken = accessToken;
            _pageSize = pageSize;
        }

        public int Port { get; private set; }

        public string BaseUrl { get { return "http://127.0.0.1:" + Port + Root; } }

        /// <summary>Adds the BigQuery functions PostgreSQL lacks, then listens (port 0: a free one).</summary>
        public void Start(int port)
        {
            foreach (string cs in _projects.Values)
            {
                using (var c = new NpgsqlConnection(cs))
                using (var cmd = new NpgsqlCommand(
                    "CREATE OR REPLACE FUNCTION public.datetime_trunc(value timestamp, part text) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT date_trunc(lower(part), value) $$;" +
                    "CREATE OR REPLACE FUNCTION public.time_trunc(value time, part text) RETURNS time LANGUAGE sql IMMUTABLE AS $$ SELECT CAST(date_trunc(lower(part), date '2000-01-01' + value) AS time) $$;", c))
                {
                    c.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            _listener = new HttpListener();
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener?.Close();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            int status = 200;
            object body;
            try
            {
                body = Route(context.Request);
            }
            catch (HttpError e)
            {
                status = e.Status;
                body = Error(e.Status, e.Message);
            }
            catch (PostgresException e)
            {
                status = 400;
                body = Error(400, e.MessageText);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.Serialize(body));
            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json; charset=UTF-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                // the client went away (a cancelled request)
            }
        }

        private class HttpError : Exception
        {
            public HttpError(int status, string message) : base(message) { Status = status; }
            public int Status { get; }
        }

        private static Dictionary<string, object> Error(int code, string message)
        {
            string reason = code == 401 ? "UNAUTHENTICATED" : code == 404 ? "NOT_FOUND" : code == 403 ? "PERMISSION_DENIED" : "INVALID_ARGUMENT";
            return new Dictionary<string, object> { { "error", new Dictionary<string, object> { { "code", code }, { "message", message }, { "status", reason } } } };
        }

        private object Route(HttpListenerRequest request)
        {
            // The token is compared as a fixed string, with no expiry; BigQuery validates OAuth
            // access tokens with Google.
            if (request.Headers["Authorization"] != "Bearer " + _accessToken)
                throw new HttpError(401, "Request had invalid authentication credentials. Expected OAuth 2 access token.");
            string path = request.Url.AbsolutePath;
            if (!path.StartsWith(Root)) throw new HttpError(404, "Not found: " + path);
            string[] p = path.Substring(Root.Length).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
            // The page token here is a plain row offset in decimal, and maxResults is ignored;
            // BigQuery's page tokens are opaque and it honours maxResults.
            int offset = int.Parse(request.QueryString["pageToken"] ?? "0", CultureInfo.InvariantCulture);

            if (p.Length == 0 && request.HttpMethod == "GET")
                return Page("projects", _projects.Keys.Select(id => (object)new Dictionary<string, object> { { "id", id }, { "friendlyName", id }, { "projectReference", new Dictionary<string, object> { { "projectId", id } } } }).ToList(), offset);

            string projectId = p[0];
            if (!_projects.ContainsKey(projectId))
                throw new HttpError(403, "Access Denied: Project " + projectId + ": User does not have permission in project " + projectId + ".");
            string cs = _projects[projectId];

            if (p.Length == 2 && p[1] == "datasets")
                return Page("datasets", Rows(cs, "SELECT nspname FROM pg_namespace WHERE nspname NOT IN ('public', 'information_schema') AND nspname NOT LIKE 'pg\\_%' ORDER BY nspname", null)
                    .Select(r => (object)new Dictionary<string, object> { { "id", projectId + ":" + r[0] }, { "datasetReference", new Dictionary<string, object> { { "projectId", projectId }, { "datasetId", r[0] } } } }).ToList(), offset);

            if (p.Length == 4 && p[1] == "datasets" && p[3] == "tables")
                return Page("tables", Rows(cs, "SELECT table_name, table_type FROM information_schema.tables WHERE table_schema = @s AND table_name <> '_models' ORDER BY table_name", p[2])
                    .Select(r => (object)new Dictionary<string, object>
                    {
                        { "id", projectId + ":" + p[2] + "." + r[0] },
                        { "tableReference", new Dictionary<string, object> { { "projectId", projectId }, { "datasetId", p[2] }, { "tableId", r[0] } } },
                        { "type", (string)r[1] == "VIEW" ? "VIEW" : "TABLE" }
                    }).ToList(), offset);

            if (p.Length == 4 && p[1] == "datasets" && p[3] == "models")
                return Page("models", Models(cs, projectId, p[2], null).Cast<object>().ToList(), offset);

            if (p.Length == 5 && p[1] == "datasets" && p[3] == "models")
            {
                var model = Models(cs, projectId, p[2], p[4]).FirstOrDefault();
                if (model == null) throw new HttpError(404, "Not found: Model " + projectId + ":" + p[2] + "." + p[4]);
                return model;
            }

            if (p.Length == 2 && p[1] == "queries" && request.HttpMethod == "POST")
            {
                string text;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) text = reader.ReadToEnd();
                var body = (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(text);
                var defaultDataset = body.ContainsKey("defaultDataset") ? body["defaultDataset"] as Dictionary<string, object> : null;
                string dataset = defaultDataset != null && defaultDataset.ContainsKey("datasetId") ? defaultDataset["datasetId"] as string : null;
                // Only query and defaultDataset are read from the body; BigQuery also honours
                // fields such as useLegacySql, maxResults and timeoutMs.
                Job job = RunQuery(cs, (string)body["query"], dataset);
                job.ProjectId = projectId;
                string jobId;
                lock (_jobs)
                {
                    jobId = "job_" + (++_nextJob).ToString(CultureInfo.InvariantCulture);
                    _jobs[jobId] = job;
                }
                return QueryPage(jobId, job, 0);
            }

            if (p.Length == 3 && p[1] == "queries" && request.HttpMethod == "GET")
            {
                Job job;
                lock (_jobs)
                    if (!_jobs.TryGetValue(p[2], out job) || job.ProjectId != projectId) throw new HttpError(404, "Not found: Job " + projectId + ":" + p[2]);
                return QueryPage(p[2], job, offset);
            }
            throw new HttpError(404, "Not found: " + path);
        }

        /// <summary>One page of a list: the entries from offset, and the next page's token if any.</summary>
        private Dictionary<string, object> Page(string key, List<object> all, int offset)
        {
            var page = new Dictionary<string, object> { { key, all.Skip(offset).Take(_pageSize).ToList() } };
            if (offset + _pageSize < all.Count) page["nextPageToken"] = (offset + _pageSize).ToString(CultureInfo.InvariantCulture);
            return page;
        }

        private static List<object[]> Rows(string cs, string sql, string schema)
        {
            var rows = new List<object[]>();
            using (var c = new NpgsqlConnection(cs))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                if (schema != null) cmd.Parameters.AddWithValue("s", schema);
                c.Open();
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        var row = new object[r.FieldCount];
                        r.GetValues(row);
                        rows.Add(row);
                    }
            }
            return rows;
        }

        /// <summary>The dataset's models (or the one named modelId) as BigQuery model resources.</summary>
        private static List<Dictionary<string, object>> Models(string cs, string projectId, string dataset, string modelId)
        {
            var result = new List<Dictionary<string, object>>();
            List<object[]> rows;
            using (var c = new NpgsqlConnection(cs))
            using (var cmd = new NpgsqlCommand("SELECT to_regclass(quote_ident(@s) || '._models') IS NOT NULL", c))
            {
                cmd.Parameters.AddWithValue("s", dataset);
                c.Open();
                if (!(bool)cmd.ExecuteScalar()) return result;
            }
            rows = Rows(cs, "SELECT model_id, model_type, last_modified_ms, feature_columns, label_columns FROM \"" + dataset.Replace("\"", "\"\"") + "\"._models ORDER BY model_id", null);
            foreach (object[] r in rows)
            {
                if (modelId != null && (string)r[0] != modelId) continue;
                result.Add(new Dictionary<string, object>
                {
                    { "modelReference", new Dictionary<string, object> { { "projectId", projectId }, { "datasetId", dataset }, { "modelId", r[0] } } },
                    { "modelType", r[1] },
                    { "lastModifiedTime", Convert.ToString(r[2], CultureInfo.InvariantCulture) },
                    { "featureColumns", Columns(r[3] as string) },
                    { "labelColumns", Columns(r[4] as string) }
                });
            }
            return result;
        }

        /// <summary>"name:TYPE,..." as BigQuery standard SQL fields.</summary>
        private static List<object> Columns(string spec)
        {
            return (spec ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(c =>
            {
                string[] nt = c.Split(':');
                return (object)new Dictionary<string, object> { { "name", nt[0] }, { "type", new Dictionary<string, object> { { "typeKind", nt[1] } } } };
            }).ToList();
        }

        /// <summary>BigQuery SQL in PostgreSQL's form.</summary>
        public static string ToPostgres(string sql)
        {
            // `project.dataset.table` and `dataset.table` name the schema's table; the project is the database.
            sql = Regex.Replace(sql, "`([^`]*)`", m =>
            {
                string[] parts = m.Groups[1].Value.Split('.');
                return string.Join(".", parts.Skip(Math.Max(0, parts.Length - 2)).Select(x => "\"" + x.Replace("\"", "\"\"") + "\""));
            });
            sql = AliasSubqueries(sql);
            sql = Regex.Replace(sql, @"\bSAFE_CAST\((.*?) AS DATETIME\)", "CAST($1 AS timestamp)");
            return Regex.Replace(sql, @"\b(DATETIME_TRUNC|TIME_TRUNC)\((.*?), (YEAR|QUARTER|MONTH|DAY|HOUR|MINUTE|MICROSECOND)\)", "$1($2, '$3')");
        }

        /// <summary>BigQuery lets a subquery in FROM go without an alias; PostgreSQL needs one.</summary>
        private static string AliasSubqueries(string sql)
        {
            var sb = new StringBuilder(sql);
            int n = 0;
            foreach (Match m in Regex.Matches(sql, @"\bFROM\s*\(", RegexOptions.IgnoreCase).Cast<Match>().Reverse())
            {
                int depth = 0, i = m.Index + m.Length - 1;
                for (; i < sql.Length; i++)
                {
                    if (sql[i] == '(') depth++;
                    else if (sql[i] == ')' && --depth == 0) break;
                }
                string rest = sql.Substring(Math.Min(i + 1, sql.Length));
                if (!Regex.IsMatch(rest, @"^\s*(AS\s+)?(?!(WHERE|GROUP|ORDER|LIMIT|UNION|JOIN|LEFT|RIGHT|INNER|ON)\b)[A-Za-z_""]", RegexOptions.IgnoreCase))
                    sb.Insert(Math.Min(i + 1, sql.Length), " AS _subquery" + (n++));
            }
            return sb.ToString();
        }

        private static Job RunQuery(string cs, string query, string dataset)
        {
            var job = new Job { Fields = new List<object>(), Rows = new List<object[]>() };
            using (var c = new NpgsqlConnection(cs))
            {
                c.Open();
                using (var cmd = new NpgsqlCommand("SELECT set_config('search_path', quote_ident(@s) || ', public', false)", c))
                {
                    cmd.Parameters.AddWithValue("s", dataset ?? "public");
                    cmd.ExecuteNonQuery();
                }
                using (var cmd = new NpgsqlCommand(ToPostgres(query), c))
                using (var r = cmd.ExecuteReader())
                {
                    var types = new string[r.FieldCount];
                    for (int i = 0; i < r.FieldCount; i++)
                    {
                        types[i] = BigQueryType(r.GetDataTypeName(i));
                        // Every field is reported as NULLABLE here, where BigQuery also reports
                        // REQUIRED and REPEATED columns.
                        job.Fields.Add(new Dictionary<string, object> { { "name", r.GetName(i) }, { "type", types[i] }, { "mode", "NULLABLE" } });
                    }
                    while (r.Read())
                    {
                        var row = new object[r.FieldCount];
                        for (int i = 0; i < r.FieldCount; i++) row[i] = r.IsDBNull(i) ? null : Value(r.GetValue(i), types[i]);
                        job.Rows.Add(row);
                    }
                }
            }
            return job;
        }

        private static string BigQueryType(string pgType)
        {
            switch (pgType)
            {
                case "smallint": case "integer": case "bigint": return "INTEGER";
                case "real": case "double precision": return "FLOAT";
                case "numeric": return "NUMERIC";
                case "boolean": return "BOOLEAN";
                case "date": return "DATE";
                case "timestamp": case "timestamp without time zone": return "DATETIME";
                case "timestamptz": case "timestamp with time zone": return "TIMESTAMP";
                case "time": case "time without time zone": return "TIME";
                default: return "STRING";
            }
        }

        /// <summary>A value as BigQuery's JSON gives it: text (TIMESTAMP as epoch seconds).</summary>
        private static string Value(object v, string type)
        {
            switch (type)
            {
                case "BOOLEAN": return (bool)v ? "true" : "false";
                case "DATE": return ((DateTime)v).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                case "DATETIME": return ((DateTime)v).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                case "TIMESTAMP": return ((((DateTime)v).ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString("E", CultureInfo.InvariantCulture);
                case "TIME": return ((TimeSpan)v).ToString("c", CultureInfo.InvariantCulture);
                default: return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>A query response page: schema first, then job, counts, page token and rows.</summary>
        private Dictionary<string, object> QueryPage(string jobId, Job job, int offset)
        {
            var page = new Dictionary<string, object>
            {
                { "kind", "bigquery#queryResponse" },
                { "schema", new Dictionary<string, object> { { "fields", job.Fields } } },
                { "jobReference", new Dictionary<string, object> { { "projectId", job.ProjectId }, { "jobId", jobId }, { "location", "US" } } },
                { "totalRows", job.Rows.Count.ToString(CultureInfo.InvariantCulture) }
            };
            if (offset + _pageSize < job.Rows.Count) page["pageToken"] = (offset + _pageSize).ToString(CultureInfo.InvariantCulture);
            page["rows"] = job.Rows.Skip(offset).Take(_pageSize).Select(r => (object)new Dictionary<string, object>
            {
                { "f", r.Select(v => (object)new Dictionary<string, object> { { "v", v } }).ToList() }
            }).ToList();
            // The query has run to the end before the first answer, so jobComplete is always true
            // here; BigQuery may answer false and expect the client to poll.
            page["jobComplete"] = true;
            return page;
        }
    }

    public static class Program
    {
        /// <summary>BigQueryServer.exe PORT PROJECT_ID CONNECTION_STRING ACCESS_TOKEN [PAGE_SIZE]: serves until killed.</summary>
        public static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: BigQueryServer.exe PORT PROJECT_ID CONNECTION_STRING ACCESS_TOKEN [PAGE_SIZE]");
                return 2;
            }
            var server = new BigQueryServer(new Dictionary<string, string> { { args[1], args[2] } }, args[3], args.Length > 4 ? int.Parse(args[4], CultureInfo.InvariantCulture) : 1000);
            server.Start(int.Parse(args[0], CultureInfo.InvariantCulture));
            Console.WriteLine("BigQuery replacement at " + server.BaseUrl);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
