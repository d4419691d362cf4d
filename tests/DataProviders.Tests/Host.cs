using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer;
using Infragistics.ReportPlus.DataLayer.Api;
using Npgsql;
using Reveal.Engine.Api;
using Xunit;

namespace DataProviders.Tests
{
    /// <summary>
    /// The PostgreSQL server .ci/run starts (127.0.0.1:5432, role and database rvtest) with
    /// seed.sql loaded, and the BigQuery replacement on it; the host context the providers run in.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public const string Host = "127.0.0.1";
        public const string User = "rvtest";
        public const string Password = "rvtest";
        public const string Database = "rvtest";
        public const string Token = "test-token";
        public const string Project = "demo-project";

        public static readonly string ConnectionString = "Host=" + Host + ";Port=5432;Username=" + User + ";Password=" + Password + ";Database=" + Database;

        public ServerFixture()
        {
            using (var c = new NpgsqlConnection(ConnectionString))
            using (var cmd = new NpgsqlCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.sql")), c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
            }
            BigQuery = new BigQueryServer.BigQueryServer(new Dictionary<string, string> { { Project, ConnectionString } }, Token, 1);
            BigQuery.Start(0);
            Infragistics.ReportPlus.DataLayer.Providers.BigQuery.BigQueryClient.BaseUrl = BigQuery.BaseUrl;
        }

        public BigQueryServer.BigQueryServer BigQuery { get; }

        public void Dispose()
        {
            BigQuery.Dispose();
        }
    }

    [CollectionDefinition("servers")]
    public class ServersCollection : ICollectionFixture<ServerFixture>
    {
    }

    public static class Host
    {
        public static readonly IDataLayerRequestContext Request = new BaseRequestContext(new UserContext("tester"), "tests");

        /// <summary>A host context whose data sources all get the given credentials or token.</summary>
        public static DataLayerContext Context(AuthenticationInfo auth)
        {
            return new DataLayerContext { AuthenticationResolver = (user, ds) => auth };
        }

        /// <summary>Starts a provider call and waits for its result; a provider error fails with it.</summary>
        public static T Run<T>(Func<Action<T>, DataLayerErrorBlock, TaskHandle> start)
        {
            var done = new TaskCompletionSource<T>();
            start(r => done.TrySetResult(r), e => done.TrySetException(new ProviderException(e)));
            if (!done.Task.Wait(TimeSpan.FromSeconds(60))) throw new TimeoutException();
            return done.Task.Result;
        }

        /// <summary>Starts a provider call that must fail and returns its error.</summary>
        public static ReportPlusError RunError<T>(Func<Action<T>, DataLayerErrorBlock, TaskHandle> start)
        {
            var done = new TaskCompletionSource<ReportPlusError>();
            start(r => done.TrySetException(new InvalidOperationException("succeeded: " + r)), e => done.TrySetResult(e));
            if (!done.Task.Wait(TimeSpan.FromSeconds(60))) throw new TimeoutException();
            return done.Task.Result;
        }
    }

    public class ProviderException : Exception
    {
        public ProviderException(ReportPlusError error) : base(error.ToString(), error.Exception) { Error = error; }
        public ReportPlusError Error { get; }
    }
}
