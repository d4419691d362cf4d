using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Infragistics;
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer;
using Infragistics.ReportPlus.DataLayer.Api;
using Infragistics.ReportPlus.DataLayer.Api.Dataset;
using Infragistics.ReportPlus.DataLayer.Engine;
using Infragistics.ReportPlus.DataLayer.Engine.Db;
using Infragistics.ReportPlus.DataLayer.Providers.BigQuery;
using Reveal.Engine.Api;
using Reveal.Sdk.Data;
using Reveal.Sdk.Data.Google.BigQuery;
using Xunit;

namespace DataProviders.Tests
{
    /// <summary>Against the BigQuery replacement (one entry per page, so every list and query pages).</summary>
    [Collection("servers")]
    public class BigQueryTests
    {
        private readonly DataSourceRegistry _registry = new DataSourceRegistry().RegisterGoogleBigQuery();
        private IDataProvider Provider { get { return _registry.GetProvider(ProviderKeys.BigQueryProviderKey); } }
        /// <summary>
        /// Every call made through this context authenticates with the fixture's token.
        /// </summary>
        private readonly DataLayerContext _context = Host.Context(new BearerTokenAuthentication(ServerFixture.Token));

        private static BaseDataSource DataSource()
        {
            return new RVBigQueryDataSource { Id = "bq", Title = "Warehouse", ProjectId = ServerFixture.Project }.ToModel();
        }

        private static BaseDataSourceItem Item(string project, string table)
        {
            var item = new DataSourceItem { Id = table, DataSourceId = "bq" };
            // The item's project may differ from the data source's own project.
            BigQueryProviderModel.SetDataSourceItemData(item, project, "sales_ds", table);
            return item;
        }

        private List<MetadataItem> Children(IMetadataProvider mp, BaseDataSource ds, MetadataItem parent, IDataLayerContext context = null)
        {
            // GetChildren answers through callbacks: the list goes to the first Host.Run handler,
            // errors to the second.
            return Host.Run<List<MetadataItem>>((h, e) => mp.GetChildren(context ?? _context, new MetadataProviderChildrenRequest { DataSource = ds, ParentItem = parent, Context = Host.Request }, l => h(l), e));
        }

        [Fact]
        public void Metadata_ListsProjectsDatasetsTablesAndModels()
        {
            var mp = Provider.GetMetadataProvider();
            var ds = DataSource();
            var root = mp.GetRoot(_context, new MetadataProviderRootRequest { DataSource = ds });
            var projects = Children(mp, ds, root);
            // The user's own project comes first, then the two public projects.
            Assert.Equal(new[] { ServerFixture.Project, "bigquery-public-data", "properati-data-public" }, projects.Select(p => p.Id).ToArray());

            var datasets = Children(mp, ds, projects[0]);
            Assert.Equal("sales_ds", Assert.Single(datasets).Id);

            var tables = Children(mp, ds, datasets[0]);
            // The view comes before the table, each marked with its item type.
            Assert.Equal(new[] { "north_orders:View", "orders:Table" }, tables.Select(t => t.Id + ":" + t.ItemType).ToArray());
            // The table id is also kept in the item's properties, apart from Id.
            Assert.Equal("orders", tables[1].DataSourceItem.Properties.GetObjectValue("tableId"));

            // The parent only needs the models item type to list models.
            var models = Children(mp, ds, new MetadataItem { ItemType = BigQueryProviderModel.METADATA_ITEM_TYPE_MODELS });
            var model = Assert.Single(models);
            Assert.Equal("demo-project.sales_ds.amount_forecast", model.Id);
            Assert.Equal(new DateTime(2024, 2, 1), model.Properties.GetObjectValue("lastModifiedTime"));
            // With the model item type, GetChildren lists the model's columns instead.
            model.ItemType = BigQueryProviderModel.METADATA_ITEM_TYPE_MODEL;
            var columns = Children(mp, ds, model);
            // GroupId separates input columns from output columns, and type holds the BigQuery
            // type name.
            Assert.Equal(new[] { "input:region:STRING", "input:order_date:DATE", "output:predicted_amount:FLOAT64" },
                columns.Select(c => c.GroupId + ":" + c.DisplayName + ":" + c.Properties.GetObjectValue("type")).ToArray());

            // A wrong token: the message the service puts in its error JSON, as an authentication failure.
            var error = Host.RunError<List<MetadataItem>>((h, e) => mp.GetChildren(Host.Context(new BearerTokenAuthentication("expired")), new MetadataProviderChildrenRequest { DataSource = ds, ParentItem = root, Context = Host.Request }, l => h(l), e));
            // The error is reported as an authentication failure, and the service's message is
            // kept.
            Assert.Equal(ReportPlusErrorCode.AuthenticationFailed, error.ErrorCode);
            Assert.StartsWith("Request had invalid authentication credentials", error.Message);
        }

        [Fact]
        public void DataQuery_ReadsEveryPageWithTheColumnTypes()
        {
            // The adapter collects the loaded rows into QueryResult.
            var loader = new LoaderToQueryResultAdapter(null);
            var fields = new List<Field> { new Field("order_date", DashboardDataType.Date), new Field("amount", DashboardDataType.Number), new Field("region", DashboardDataType.Text), new Field("created_at", DashboardDataType.DateTime) };
            var request = new ProviderDataRequest { DataSource = DataSource(), DataSourceItem = Item(ServerFixture.Project, "orders"), SelectedFields = fields, RequestContext = Host.Request };
            Host.Run<bool>((ok, err) => Provider.GetData(_context, request, loader, () => ok(true), err));

            var result = loader.QueryResult;
            Assert.Equal(new[] { DashboardDataType.Date, DashboardDataType.Number, DashboardDataType.Text, DashboardDataType.DateTime }, result.Fields.Select(f => f.Type).ToArray());
            // All five rows arrive, although each page holds one.
            Assert.Equal(5, result.Rows.Count);
            Assert.Equal(new object[] { new DateTime(2024, 1, 5), 10.5, "North", new DateTime(2024, 1, 5, 8, 30, 0) }, result.Rows[0]);
            // A missing TIMESTAMP comes as null; amount always comes as double, 50.0 here.
            Assert.Equal(new object[] { new DateTime(2024, 3, 1), 50.0, "South", null }, result.Rows[4]);
            Assert.True(Host.Run<bool>((ok, err) => Provider.VerifyConnection(_context, Host.Request, DataSource(), null, () => ok(true), err)));

            // A query naming a public project runs as a job of the user's own first project.
            var publicItem = Item("bigquery-public-data", "orders");
            // The custom query replaces the table; it names the table without a project.
            publicItem.Parameters.SetObjectValue(SettingsConstants.RPCustomQuery, "SELECT COUNT(*) AS n FROM orders");
            var count = new LoaderToQueryResultAdapter(null);
            Host.Run<bool>((ok, err) => Provider.GetData(_context, new ProviderDataRequest { DataSource = DataSource(), DataSourceItem = publicItem, RequestContext = Host.Request }, count, () => ok(true), err));
            // COUNT(*) arrives as the double 5.0.
            Assert.Equal(5.0, count.QueryResult.Rows.Single()[0]);

            var missing = Host.RunError<bool>((ok, err) => Provider.GetData(_context, new ProviderDataRequest { DataSource = DataSource(), DataSourceItem = Item(ServerFixture.Project, "no_such_table"), RequestContext = Host.Request }, new LoaderToQueryResultAdapter(null), () => ok(true), err));
            // The service's message is passed on unchanged.
            Assert.Equal("relation \"no_such_table\" does not exist", missing.Message);
        }

        [Fact]
        public void Response_ARepeatedOrRecordCellTakesOneColumn()
        {
            // BigQuery gives a REPEATED cell as an array and a RECORD cell as an object: one column each.
            string json = "{\"schema\":{\"fields\":[{\"name\":\"tags\",\"type\":\"STRING\",\"mode\":\"REPEATED\"},"
                + "{\"name\":\"who\",\"type\":\"RECORD\",\"fields\":[{\"name\":\"n\",\"type\":\"STRING\"}]},{\"name\":\"region\",\"type\":\"STRING\"}]},"
                + "\"rows\":[{\"f\":[{\"v\":[{\"v\":\"a\"},{\"v\":\"b\"}]},{\"v\":{\"f\":[{\"v\":\"x\"}]}},{\"v\":\"North\"}]}],\"totalRows\":\"1\"}";
            var loader = new LoaderToQueryResultAdapter(null);
            // The handler is not public and is found by its full name; renaming the type breaks
            // this test.
            var handlerType = typeof(BigQueryClient).Assembly.GetType("Infragistics.ReportPlus.DataLayer.Providers.BigQuery.BigQueryResponseJsonEventHandler");
            // Parse errors are thrown so that the test fails at once.
            DataLayerErrorBlock fail = e => { throw new ProviderException(e); };
            var handler = (JsonPushEventHandler)Activator.CreateInstance(handlerType, loader, _context, fail);
            new JsonPushParser(new StringReader(json), handler).Parse();

            // Both the array cell and the object cell become null; the next column still lines up.
            Assert.Equal(new object[] { null, null, "North" }, loader.QueryResult.Rows.Single());
        }

        [Fact]
        public void Aggregation_RunsGeneratedSqlOnTheService()
        {
            // Sum of amount by month of order_date and MONTH(created_at) (a calculated field), North only.
            var ds = DataSource();
            var item = Item(ServerFixture.Project, "orders");
            var spec = new SummarizationSpec();
            spec.Rows.Add(new SummarizationRow { FieldName = "order_date", DateAggregation = DashboardDateAggregationType.Month });
            spec.Rows.Add(new SummarizationRow { FieldName = "created_month" });
            spec.Values.Add(new SummarizationValue { FieldName = "amount", Aggregation = DashboardAggregationType.Sum });
            // Column 0 descending puts February before January.
            spec.Sorting.Add(new SummarizationSort { ColumnIndex = 0, Descending = true });
            Assert.True(Provider.IsAggregationSupported(ds, item, spec));
            // The calculated field is built from MONTH over created_at and joins the rows as
            // created_month.
            var month = new Field("created_month", DashboardDataType.Number) { Expression = new DatasetQueryFunctionNode("MONTH", new DatasetQueryFieldReferenceNode("created_at")) };
            var fields = new List<Field> { new Field("order_date", DashboardDataType.Date), new Field("amount", DashboardDataType.Number), new Field("region", DashboardDataType.Text), new Field("created_at", DashboardDataType.DateTime) };
            var request = new ProviderDataRequest { DataSource = ds, DataSourceItem = item, SelectedFields = fields, RequestContext = Host.Request };
            var dataset = (DbDataset)Host.Run<object>((h, e) => Provider.GetAggregationDataset(_context, request, new List<Field> { month }, o => h(o), e));
            // Only North rows count toward the sums.
            var north = new Field("region", DashboardDataType.Text) { Filter = new FieldFilter(FilterOperator.In, "North") };

            var result = (QueryResult)Host.Run<object>((h, e) => { dataset.Query(_context, new DatasetQuery { Summarization = spec, Filters = new List<Field> { north }, RequestContext = Host.Request }, o => h(o), e); return new TaskHandle(); });

            // Each row reads month bucket, created_month, sum of amount: February 2024 with month
            // 2 sums to 70, January with month 1 to 10.5.
            Assert.Equal(new[] { "2024-02-01 2 70", "2024-01-01 1 10.5" },
                result.Rows.Select(r => ((DateTime)r[0]).ToString("yyyy-MM-dd") + " " + Convert.ToString(r[1], CultureInfo.InvariantCulture) + " " + Convert.ToString(r[2], CultureInfo.InvariantCulture)).ToArray());
        }

        [Fact]
        public void DataSourceModel_RoundTrips()
        {
            var factory = _registry.GetFactory(ProviderKeys.BigQueryProviderKey);
            var source = new RVBigQueryDataSource { ProjectId = ServerFixture.Project };
            var model = source.ToModel();
            Assert.Equal(ServerFixture.Project, ((RVBigQueryDataSource)factory.DataSourceFromModel(model)).ProjectId);

            // The item's project differs from the source's project and must survive the round
            // trip.
            var item = new RVBigQueryDataSourceItem(source) { ProjectId = "other-project", DatasetId = "sales_ds", Table = "orders" };
            var itemModel = item.CreateModelDataSourceItem();
            Assert.True(itemModel.HasTabularData);
            var loaded = (RVBigQueryDataSourceItem)factory.DataSourceItemFromModel(itemModel, model, null);
            // An item with no custom query loads with CustomQuery null.
            Assert.Equal(new[] { "other-project", "sales_ds", "orders", null }, new[] { loaded.ProjectId, loaded.DatasetId, loaded.Table, loaded.CustomQuery });
        }
    }
}
