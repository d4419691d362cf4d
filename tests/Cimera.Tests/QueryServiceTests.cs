using System;
using System.Collections;
using System.Configuration.Install;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.ServiceProcess;
using System.Xml;
using Xunit;
using ZalvaRen.Cimera.Common;
using ZalvaRen.Cimera.Server;
using ZalvaRen.Cimera.Services;

namespace Cimera.Tests
{
    /// <summary>The service started once under mono-service for the tests that call it over tcp.</summary>
    public sealed class RunningService : IDisposable
    {
        /// <summary>
        /// Null leaves the configuration as it is, unlike the start test, which removes TCPPort.
        /// </summary>
        public readonly int Port = ServiceHost.ConfiguredPort();
        public readonly ServiceHost Host = new ServiceHost(null);

        public RunningService()
        {
            // Registering a second channel named "tcp" throws, so it is registered only when
            // absent.
            if (ChannelServices.GetChannel("tcp") == null)
                ChannelServices.RegisterChannel(new TcpChannel(), false);
            // Waits up to 30 s. The service's event log goes into the failure message.
            Assert.True(Host.WaitForPort(Port, 30000), "the service did not listen on " + Port + ":\n" + Host.EventLogText());
        }

        public IQueryServer Client()
        {
            // A remoting proxy: no connection is made until the first call.
            return (IQueryServer)Activator.GetObject(typeof(IQueryServer), "tcp://127.0.0.1:" + Port + "/CimeraQueryServer.rem");
        }

        public void Dispose()
        {
            Host.Dispose();
        }
    }

    internal static class Requests
    {
        public static ServerRequest_Query Query(params string[] ids)
        {
            KeyList keys = new KeyList();
            // Add takes its argument by ref and a foreach variable cannot be passed by ref, hence
            // the local copy.
            foreach (string id in ids) { string key = id; keys.Add(ref key); }
            return new ServerRequest_Query(new CIQuery(CIObject.CIObjectType.TLiveObjects, ge_CIDetail.Counters, ge_CIDetail.None, ge_CIDetail.None,
                new QueryCondition("FLD:A$CIOBJID", QueryCondition.QueryOperator.IsInSet, keys)), null);
        }

        /// <summary>
        /// Only the SERVERS bucket's two types are readable, so a CI in any other bucket is left
        /// out.
        /// </summary>
        public static ReadPermittedBucketsAndItemTypes ServersReadable()
        {
            ReadPermittedBucketsAndItemTypes readable = new ReadPermittedBucketsAndItemTypes();
            readable.Add("SERVERS", "WEBSERVER");
            readable.Add("SERVERS", "DBSERVER");
            return readable;
        }

        /// <summary>
        /// Token and database are fixed. Status, error and bucket start null and are filled by the
        /// server.
        /// </summary>
        public static int Process(IQueryServer server, ref ServerRequestList requests, out ErrorInfo err, out LiveObjects bucket, string dbid = "TESTDB")
        {
            SecurityToken token = new SecurityToken("USER1", "SESSION1");
            DBInfo db = new DBInfo(dbid);
            CimeraStatus status = null;
            err = null;
            bucket = null;
            return server.ProcessRequests(ref token, ref db, ref requests, ServersReadable(), ref bucket, ref status, ref err);
        }
    }

    /// <summary>
    /// One service is started for all of this class's tests and disposed after the last one.
    /// </summary>
    public class QueryServiceOverTcpTests : IClassFixture<RunningService>
    {
        private readonly RunningService service;

        public QueryServiceOverTcpTests(RunningService service)
        {
            this.service = service;
        }

        [Fact]
        public void Service_answers_Test_and_fills_a_query_and_a_get_new_CI_request()
        {
            IQueryServer server = service.Client();
            Assert.Equal("Hello", server.Test());

            SecurityToken token = new SecurityToken("USER1", "SESSION1");
            DBInfo db = new DBInfo("TESTDB");
            // The ids are given in mixed case and come back upper-cased, e.g. "ci1" as "CI1";
            // bucket and type in the request below likewise.
            ServerRequestList requests = new ServerRequestList(Requests.Query("ci1", "CI2"));
            requests.Add(new ServerRequest_GetNewCI("servers", "webserver"));
            LiveObjects bucket = null;
            CimeraStatus status = null;
            ErrorInfo err = null;

            int rc = server.ProcessRequests(ref token, ref db, ref requests, Requests.ServersReadable(), ref bucket, ref status, ref err);

            // err is read only to build the failure message.
            Assert.True(rc == 0, err.ToString());
            LiveObjects results = ((ServerRequest_Query)requests[0]).Results;
            Assert.Equal(new[] { "CI1", "CI2" }, new[] { ((CimeraObject)results[0]).ObjectID, ((CimeraObject)results[1]).ObjectID });
            Assert.Equal("web01", ((CIObject)results[0]).GetFieldValue("A$NAME"));
            // The bucket holds both CIs the query found.
            Assert.Equal(2, bucket.Count);
            CIObject newCI = ((ServerRequest_GetNewCI)requests[1]).NewCI;
            Assert.Equal("SERVERS", newCI.BucketObjID);
            Assert.Equal("WEBSERVER", newCI.TypeObjID);
            Assert.False(string.IsNullOrEmpty(newCI.ObjectID));
            Assert.Equal(CimeraStatus.DBStatus.Running, status.Status);
        }

        [Fact]
        public void Request_not_taken_and_unknown_bucket_come_back_in_ErrorInfo()
        {
            CIObject ci = new CIObject("CI9", "SERVERS", "WEBSERVER");
            ServerRequestList requests = new ServerRequestList(new ServerRequest_CreateCI(ref ci));
            requests.Add(new ServerRequest_GetNewCI("NOSUCHBUCKET", "WEBSERVER"));
            requests.Add(Requests.Query("CI1"));

            int rc = Requests.Process(service.Client(), ref requests, out ErrorInfo err, out LiveObjects bucket);

            // Any failed request gives 8. Errors come in request order: CIM002 for the create,
            // CIM003 for the unknown bucket.
            Assert.Equal(8, rc);
            Assert.Equal(8, err.RC);
            Assert.Equal(new[] { "CIM002", "CIM003" }, new[] { ((CimeraError)err.Errors[0]).ID, ((CimeraError)err.Errors[1]).ID });
            Assert.Contains("NOSUCHBUCKET", err.ToString());
            Assert.Null(((ServerRequest_GetNewCI)requests[1]).NewCI);
            Assert.Single(((ServerRequest_Query)requests[2]).Results);   // the other requests are still filled
        }
    }

    public class QueryServiceStartTests
    {
        [Fact]
        public void Service_without_TCPPort_logs_CIM001_and_ends()
        {
            // The delegate edits the configuration XML before the service starts.
            using (ServiceHost host = new ServiceHost(config =>
            {
                XmlNode port = config.SelectSingleNode("//appSettings/add[@key='TCPPort']");
                port.ParentNode.RemoveChild(port);
            }))
            {
                // Without a port the service ends by itself; waits up to 30 s.
                Assert.True(host.Process.WaitForExit(30000), "the service did not end");
                string log = host.EventLogText();
                Assert.Contains("CIM001", log);
                Assert.Contains("Cimera Query Server", log);
            }
        }

        [Fact]
        public void Installer_has_the_service_and_process_installers()
        {
            using (QueryServerInstaller installer = new QueryServerInstaller())
            {
                // The process installer comes first, then the service installer.
                ServiceProcessInstaller process = Assert.IsType<ServiceProcessInstaller>(installer.Installers[0]);
                ServiceInstaller service = Assert.IsType<ServiceInstaller>(installer.Installers[1]);
                Assert.Equal(ServiceAccount.LocalSystem, process.Account);
                Assert.Equal("Cimera Query Server", service.ServiceName);
            }
        }
    }

    /// <summary>The request processor's rules, through the query server in this process.</summary>
    public class QueryRequestRulesTests
    {
        [Fact]
        public void Query_and_read_only_CI_give_only_read_permitted_CIs()
        {
            ServerRequestList requests = new ServerRequestList(Requests.Query("CI1", "CI3"));
            requests.Add(new ServerRequest_GetReadOnlyCI("ci3", ge_CIDetail.Counters));
            requests.Add(new ServerRequest_GetReadOnlyCI("ci2", ge_CIDetail.Counters));

            // The query server in this process, called without tcp.
            int rc = Requests.Process(new QueryServer(), ref requests, out ErrorInfo err, out LiveObjects bucket);

            LiveObjects results = ((ServerRequest_Query)requests[0]).Results;
            Assert.Equal("CI1", ((CimeraObject)Assert.Single(results)).ObjectID);   // CI3 is in the SECRET bucket
            // ci3 is not readable, so the request gets no CI and adds CIM003, which makes the rc
            // 8.
            Assert.Null(((ServerRequest_GetReadOnlyCI)requests[1]).CI);
            Assert.Equal("CI2", ((ServerRequest_GetReadOnlyCI)requests[2]).CI.ObjectID);
            Assert.Equal(8, rc);
            Assert.Equal("CIM003", ((CimeraError)Assert.Single(err.Errors)).ID);
        }

        [Fact]
        public void CI_for_update_copies_and_unknown_ids()
        {
            CIObject source = new CIObject("CI1", "SERVERS", "WEBSERVER");
            source.SetFieldValue("A$NAME", "web01");
            ServerRequestList requests = new ServerRequestList(new ServerRequest_GetCIForUpdate("ci2"));
            requests.Add(new ServerRequest_GetCIForUpdate("CI404"));
            requests.Add(new ServerRequest_GetNewCopiedCI(source));
            requests.Add(new ServerRequest_GetNewCI("SERVERS", "VAULT"));   // a type of another bucket

            int rc = Requests.Process(new QueryServer(), ref requests, out ErrorInfo err, out LiveObjects bucket);

            Assert.Equal("db01", ((ServerRequest_GetCIForUpdate)requests[0]).CI.GetFieldValue("A$NAME"));
            // An unknown id leaves the CI null and adds an error naming it.
            Assert.Null(((ServerRequest_GetCIForUpdate)requests[1]).CI);
            CIObject copy = ((ServerRequest_GetNewCopiedCI)requests[2]).CopiedCI;
            // The copy gets a new id but keeps the source's fields.
            Assert.NotEqual("CI1", copy.ObjectID);
            Assert.Equal("web01", copy.GetFieldValue("A$NAME"));
            Assert.Null(((ServerRequest_GetNewCI)requests[3]).NewCI);
            Assert.Equal(8, rc);
            Assert.Equal(2, err.Errors.Count);
            Assert.Contains("CI404", err.ToString());
            Assert.Contains("VAULT", err.ToString());
        }

        [Fact]
        public void Unknown_DB_instance_is_an_error()
        {
            ServerRequestList requests = new ServerRequestList(Requests.Query("CI1"));

            int rc = Requests.Process(new QueryServer(), ref requests, out ErrorInfo err, out LiveObjects bucket, "NODB");

            Assert.Equal(8, rc);
            Assert.Contains("NODB", err.ToString());
            // With an unknown database, no request is filled.
            Assert.Null(((ServerRequest_Query)requests[0]).Results);
        }
    }
}
