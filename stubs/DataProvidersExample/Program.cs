// Stand-in for the dashboard server (the host of the data providers): registers the PostgreSQL
// and BigQuery providers, then asks each, as the host does, for metadata, rows and a
// server-side aggregation. BigQuery is the replacement in stubs/BigQueryServer, started here on
// 127.0.0.1. Usage: DataProvidersExample.exe [PG_CONNECTION_STRING] (default: the test database).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer;
using Infragistics.ReportPlus.DataLayer.Api;
using Infragistics.ReportPlus.DataLayer.Engine;
using Infragistics.ReportPlus.DataLayer.Engine.Db;
using Infragistics.ReportPlus.DataLayer.Api.Dataset;
using Infragistics.ReportPlus.DataLayer.Providers.BigQuery;
using Npgsql;
using Reveal.Engine.Api;
using Reveal.Sdk.Data;

public static class Program
{
    private static readonly IDataLayerRequestContext Request = new BaseRequestContext(new UserContext("example"), "example");

    private static T Wait<T>(Func<Action<T>, DataLayerErrorBlock, TaskHandle> start)
    {
        var done = new TaskCompletionSource<T>();
        start(r => done.TrySetResult(r), e => done.TrySetException(new Exception(e.ToString(), e.Exception)));
        return done.Task.Result;
    }

    private static void Show(IDataProvider provider, IDataLayerContext context, BaseDataSource ds, Func<List<MetadataItem>, MetadataItem> pick, List<Field> fields, SummarizationSpec spec)
    {
        var mp = provider.GetMetadataProvider();
        MetadataItem item = mp.GetRoot(context, new MetadataProviderRootRequest { DataSource = ds, Context = Request });
        while (item.DataSourceItem == null)
        {
            var children = Wait<List<MetadataItem>>((h, e) => mp.GetChildren(context, new MetadataProviderChildrenRequest { DataSource = ds, ParentItem = item, Context = Request }, l => h(l), e));
            Console.WriteLine("  " + item.Id + ": " + string.Join(", ", children.Select(c => c.DisplayName)));
            item = pick(children);
        }
        var request = new ProviderDataRequest { DataSource = ds, DataSourceItem = item.DataSourceItem, SelectedFields = fields, RequestContext = Request };
        var loader = new LoaderToQueryResultAdapter(null);
        Wait<bool>((ok, e) => provider.GetData(context, request, loader, () => ok(true), e));
        Console.WriteLine("  rows of " + item.DisplayName + ":");
        foreach (var row in loader.QueryResult.Rows) Console.WriteLine("    " + string.Join(" | ", row));
        var dataset = (DbDataset)Wait<object>((h, e) => provider.GetAggregationDataset(context, request, null, o => h(o), e));
        var result = (QueryResult)Wait<object>((h, e) => { dataset.Query(context, new DatasetQuery { Summarization = spec, RequestContext = Request }, o => h(o), e); return new TaskHandle(); });
        Console.WriteLine("  sum of " + spec.Values[0].FieldName + " by month of " + spec.Rows[0].FieldName + ":");
        foreach (var row in result.Rows) Console.WriteLine("    " + string.Join(" | ", row));
    }

    private static SummarizationSpec ByMonth(string date, string value)
    {
        var spec = new SummarizationSpec();
        spec.Rows.Add(new SummarizationRow { FieldName = date, DateAggregation = DashboardDateAggregationType.Month });
        spec.Values.Add(new SummarizationValue { FieldName = value, Aggregation = DashboardAggregationType.Sum });
        spec.Sorting.Add(new SummarizationSort { ColumnIndex = 0 });
        return spec;
    }

    public static int Main(string[] args)
    {
        string cs = args.Length > 0 ? args[0] : "Host=127.0.0.1;Port=5432;Username=rvtest;Password=rvtest;Database=rvtest";
        var pg = new NpgsqlConnectionStringBuilder(cs);
        var registry = new DataSourceRegistry().RegisterPostgreSQL().RegisterGoogleBigQuery();

        Console.WriteLine("PostgreSQL at " + pg.Host + ":" + pg.Port);
        var pgContext = new DataLayerContext { AuthenticationResolver = (u, d) => new AuthenticationCredentials(pg.Username, pg.Password) };
        var pgSource = new DataSource { Id = "pg", Provider = ProviderKeys.PostgresProviderKey, Description = "PostgreSQL" };
        pgSource.Properties.SetObjectValue("Host", pg.Host);
        pgSource.Properties.SetObjectValue("Port", pg.Port);
        pgSource.Properties.SetObjectValue("Database", pg.Database);
        Show(registry.GetProvider(ProviderKeys.PostgresProviderKey), pgContext, pgSource,
            l => l.FirstOrDefault(i => i.Id == pg.Database) ?? l.First(i => i.DisplayName == "sales"),
            new List<Field> { new Field("sale_date", DashboardDataType.Date), new Field("amount", DashboardDataType.Number), new Field("region", DashboardDataType.Text) },
            ByMonth("sale_date", "amount"));

        using (var server = new BigQueryServer.BigQueryServer(new Dictionary<string, string> { { "demo-project", cs } }, "example-token", 2))
        {
            server.Start(0);
            BigQueryClient.BaseUrl = server.BaseUrl;
            Console.WriteLine("BigQuery replacement at " + server.BaseUrl);
            var bqContext = new DataLayerContext { AuthenticationResolver = (u, d) => new BearerTokenAuthentication("example-token") };
            var bqSource = new Reveal.Sdk.Data.Google.BigQuery.RVBigQueryDataSource { Title = "BigQuery", ProjectId = "demo-project" }.ToModel();
            Show(registry.GetProvider(ProviderKeys.BigQueryProviderKey), bqContext, bqSource,
                l => l.First(i => i.Id == "demo-project" || i.Id == "sales_ds" || i.Id == "orders"),
                new List<Field> { new Field("order_date", DashboardDataType.Date), new Field("amount", DashboardDataType.Number), new Field("region", DashboardDataType.Text) },
                ByMonth("order_date", "amount"));
        }
        return 0;
    }
}
