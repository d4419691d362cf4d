using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer;
using Infragistics.ReportPlus.DataLayer.Api;
using Infragistics.ReportPlus.DataLayer.Api.Dataset;
using Infragistics.ReportPlus.DataLayer.Engine;
using Infragistics.ReportPlus.DataLayer.Engine.Db;
using Npgsql;
using Reveal.Engine.Api;
using Reveal.Sdk.Data;
using Reveal.Sdk.Data.PostgreSQL;
using Xunit;

namespace DataProviders.Tests
{
    /// <summary>
    /// The shared "servers" collection keeps xUnit from running these tests in parallel with other
    /// classes in that collection.
    /// </summary>
    [Collection("servers")]
    public class PostgresTests
    {
        /// <summary>
        /// The registry holds only the PostgreSQL provider. Provider looks it up again on every
        /// access.
        /// </summary>
        private readonly DataSourceRegistry _registry = new DataSourceRegistry().RegisterPostgreSQL();
        private IDataProvider Provider { get { return _registry.GetProvider(ProviderKeys.PostgresProviderKey); } }
        /// <summary>
        /// The default credentials for every call. VerifyConnection takes explicit credentials that
        /// replace them, as the wrong-password check shows.
        /// </summary>
        private readonly DataLayerContext _context = Host.Context(new AuthenticationCredentials(ServerFixture.User, ServerFixture.Password));

        /// <summary>
        /// Each call builds a new data source, so a test that sets a property (the Schema in
        /// Metadata) changes only its own copy.
        /// </summary>
        private static BaseDataSource DataSource()
        {
            var ds = new DataSource { Id = "pg", Provider = ProviderKeys.PostgresProviderKey, Description = "local" };
            ds.Properties.SetObjectValue("Host", ServerFixture.Host);
            ds.Properties.SetObjectValue("Port", 5432);
            ds.Properties.SetObjectValue("Database", ServerFixture.Database);
            return ds;
        }

        /// <summary>
        /// key names the kind of item, "Table" or "Function", and gets the object's name. The Id is
        /// that name and the schema is always public.
        /// </summary>
        private static BaseDataSourceItem Item(string key, string name)
        {
            var item = new DataSourceItem { Id = name, DataSourceId = "pg" };
            item.Properties.SetObjectValue("Database", ServerFixture.Database);
            item.Properties.SetObjectValue("Schema", "public");
            item.Properties.SetObjectValue(key, name);
            return item;
        }

        private static Field F(string name, DashboardDataType type) { return new Field(name, type); }

        /// <summary>
        /// Runs GetData to completion through Host.Run and returns the rows the adapter collected.
        /// context falls back to the class's credentials.
        /// </summary>
        private QueryResult Load(BaseDataSourceItem item, List<Field> fields, DataLayerContext context = null)
        {
            var loader = new LoaderToQueryResultAdapter(null);
            var request = new ProviderDataRequest { DataSource = DataSource(), DataSourceItem = item, SelectedFields = fields, RequestContext = Host.Request };
            // ok(true) only marks completion. The rows are read from loader afterwards.
            Host.Run<bool>((ok, err) => Provider.GetData(context ?? _context, request, loader, () => ok(true), err));
            return loader.QueryResult;
        }

        [Fact]
        public void Metadata_ListsDatabasesTablesViewsFunctionsAndParameters()
        {
            var mp = Provider.GetMetadataProvider();
            var ds = DataSource();
            var root = mp.GetRoot(_context, new MetadataProviderRootRequest { DataSource = ds, Context = Host.Request });
            var databases = Host.Run<List<MetadataItem>>((h, e) => mp.GetChildren(_context, new MetadataProviderChildrenRequest { DataSource = ds, ParentItem = root, Context = Host.Request }, l => h(l), e));
            // Single fails if the fixture's database is missing or listed more than once.
            var db = databases.Single(d => d.Id == ServerFixture.Database);

            var elements = Host.Run<List<MetadataItem>>((h, e) => mp.GetChildren(_context, new MetadataProviderChildrenRequest { DataSource = ds, ParentItem = db, Context = Host.Request }, l => h(l), e));
            var table = elements.Single(i => i.DisplayName == "sales");
            Assert.Equal("Table", table.ItemType);
            Assert.Equal("public", table.Properties.GetObjectValue("Schema"));
            // Tables are marked for server aggregation. For the function below the key is absent,
            // not false.
            Assert.True(table.DataSourceItem.Properties.GetBoolValue(ProviderKeys.ServerAggregationMode));
            Assert.Equal("View", elements.Single(i => i.DisplayName == "sales_2024").ItemType);
            Assert.Contains(elements, i => i.DisplayName == "orders" && (string)i.Properties.GetObjectValue("Schema") == "sales_ds");
            // System schemas never appear among the elements.
            Assert.DoesNotContain(elements, i => (string)i.Properties.GetObjectValue("Schema") == "pg_catalog");
            var function = elements.Single(i => i.DisplayName == "sales_in_region");
            Assert.Equal("TableValuedFunction", function.ItemType);
            Assert.False(function.DataSourceItem.Properties.ContainsKey(ProviderKeys.ServerAggregationMode));

            // Only the input parameter is listed; the function's output columns are left out.
            var parameters = Host.Run<List<PropertyDescriptor>>((h, e) => mp.GetParameters(_context, new MetadataProviderParametersRequest { DataSource = ds, DataSourceItem = function.DataSourceItem, Context = Host.Request }, l => h(l), e));
            var p = Assert.Single(parameters);
            Assert.Equal("p_region", p.Name);
            Assert.Equal(PropertyDescriptorType.String, p.Type);
            Assert.True(p.IsRequired);

            // A schema set on the data source narrows the lists to that schema.
            ds.Properties.SetObjectValue("Schema", "sales_ds");
            elements = Host.Run<List<MetadataItem>>((h, e) => mp.GetChildren(_context, new MetadataProviderChildrenRequest { DataSource = ds, ParentItem = db, Context = Host.Request }, l => h(l), e));
            // An ordinal sort puts "_models" first whatever the current culture.
            Assert.Equal(new[] { "_models", "north_orders", "orders" }, elements.Select(i => i.DisplayName).OrderBy(n => n, StringComparer.Ordinal));
        }

        [Fact]
        public void DataQuery_LoadsRowsWithTheirTypes()
        {
            var result = Load(Item("Table", "sales"), new List<Field> { F("sale_date", DashboardDataType.Date), F("amount", DashboardDataType.Number), F("region", DashboardDataType.Text), F("shipped", DashboardDataType.Number) });

            // region comes back typed Any although Text was asked for, and shipped comes back as
            // Number.
            Assert.Equal(new[] { DashboardDataType.Date, DashboardDataType.Number, DashboardDataType.Any, DashboardDataType.Number }, result.Fields.Select(f => f.Type).ToArray());
            Assert.Equal(6, result.Rows.Count);
            // Numbers come back as double, so shipped is 1.0 rather than 1.
            Assert.Equal(new object[] { new DateTime(2023, 3, 15), 100.5, "North", 1.0 }, result.Rows[0]);
            // The last row holds nulls and an apostrophe, which must pass through unchanged.
            Assert.Equal(new object[] { new DateTime(2024, 5, 5), null, "O'Brien", null }, result.Rows[5]);
        }

        [Fact]
        public void Function_RunsWithItsArgumentAndRequiresIt()
        {
            var item = Item("Function", "sales_in_region");
            item.Parameters.SetObjectValue("p_region", "North");
            // With no fields selected, the function's columns still come back, and the amount is
            // the second one.
            var result = Load(item, new List<Field>());
            Assert.Equal(new[] { 100.5, 50.25, 75.0 }, result.Rows.Select(r => (double)r[1]));

            // The same item without its argument fails before any row is loaded.
            var error = Host.RunError<bool>((ok, err) => Provider.GetData(_context, new ProviderDataRequest { DataSource = DataSource(), DataSourceItem = Item("Function", "sales_in_region"), RequestContext = Host.Request }, new LoaderToQueryResultAdapter(null), () => ok(true), err));
            Assert.Equal("Parameter required: p_region", error.Message);
        }

        [Fact]
        public void ConnectionCheck_AnswersOk_AndFailuresGiveTheProviderError()
        {
            Assert.True(Host.Run<bool>((ok, err) => Provider.VerifyConnection(_context, Host.Request, DataSource(), null, () => ok(true), err)));

            // 28P01 is PostgreSQL's invalid-password state, and the provider maps it to
            // AuthenticationFailed.
            var wrong = Host.RunError<bool>((ok, err) => Provider.VerifyConnection(_context, Host.Request, DataSource(), new AuthenticationCredentials(ServerFixture.User, "wrong"), () => ok(true), err));
            Assert.Equal(ReportPlusErrorCode.AuthenticationFailed, wrong.ErrorCode);
            Assert.Equal("28P01", ((PostgresException)wrong.Exception).SqlState);

            // 42P01, an undefined table, is kept as the inner exception but reported as a general
            // error.
            var missing = Host.RunError<bool>((ok, err) => Provider.GetData(_context, new ProviderDataRequest { DataSource = DataSource(), DataSourceItem = Item("Table", "no_such_table"), RequestContext = Host.Request }, new LoaderToQueryResultAdapter(null), () => ok(true), err));
            Assert.Equal(ReportPlusErrorCode.GeneralError, missing.ErrorCode);
            Assert.Equal("42P01", ((PostgresException)missing.Exception).SqlState);
        }

        /// <summary>
        /// Server aggregation is switched on for the item, and the spec must be accepted before the
        /// dataset is built. calculated may be null.
        /// </summary>
        private QueryResult Aggregate(SummarizationSpec spec, List<Field> filters, List<Field> calculated)
        {
            var ds = DataSource();
            var item = Item("Table", "sales");
            item.Properties.SetBoolValue(ProviderKeys.ServerAggregationMode, true);
            Assert.True(Provider.IsAggregationSupported(ds, item, spec));
            var fields = new List<Field> { F("sale_date", DashboardDataType.Date), F("amount", DashboardDataType.Number), F("region", DashboardDataType.Text) };
            var request = new ProviderDataRequest { DataSource = ds, DataSourceItem = item, SelectedFields = fields, RequestContext = Host.Request };
            // The query then runs against this dataset with the spec and filters, not through
            // GetData.
            var dataset = (DbDataset)Host.Run<object>((h, e) => Provider.GetAggregationDataset(_context, request, calculated, o => h(o), e));
            return (QueryResult)Host.Run<object>((h, e) => { dataset.Query(_context, new DatasetQuery { Summarization = spec, Filters = filters, RequestContext = Host.Request }, o => h(o), e); return new TaskHandle(); });
        }

        [Fact]
        public void Aggregation_GroupsFiltersAndSortsOnTheServer()
        {
            // Sum of amount by YEAR(sale_date) (a calculated field) and region, without O'Brien, largest first.
            var year = F("year", DashboardDataType.Number);
            year.Expression = new DatasetQueryFunctionNode("YEAR", new DatasetQueryFieldReferenceNode("sale_date"));
            var spec = new SummarizationSpec();
            spec.Rows.Add(new SummarizationRow { FieldName = "year" });
            spec.Rows.Add(new SummarizationRow { FieldName = "region" });
            spec.Values.Add(new SummarizationValue { FieldName = "amount", Aggregation = DashboardAggregationType.Sum });
            // Column 2 is the Sum: the row fields year and region take 0 and 1, and values follow
            // them.
            spec.Sorting.Add(new SummarizationSort { ColumnIndex = 2, Descending = true });
            var region = F("region", DashboardDataType.Text);
            // NotIn with an apostrophe in the value exercises quoting in the generated filter.
            region.Filter = new FieldFilter(FilterOperator.NotIn, "O'Brien");

            var result = Aggregate(spec, new List<Field> { region }, new List<Field> { year });

            Assert.Equal(new[] { "2024 South 300", "2023 South 200", "2024 North 125.25", "2023 North 100.5" },
                result.Rows.Select(r => string.Join(" ", r.Select(v => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)))));
        }

        [Fact]
        public void Aggregation_GroupsDatesByFiscalYearAndMonth()
        {
            // Fiscal years starting in April: 2023-03-15 belongs to the year from 2022-04-01.
            var spec = new SummarizationSpec();
            // With a start month of 4, each bucket begins on April 1, so 2023-03-15 falls in the
            // year from 2022-04-01.
            spec.Rows.Add(new SummarizationRow { FieldName = "sale_date", DateAggregation = DashboardDateAggregationType.Year, FiscalYearStartMonth = 4 });
            spec.Values.Add(new SummarizationValue { FieldName = "amount", Aggregation = DashboardAggregationType.Count });
            spec.Sorting.Add(new SummarizationSort { ColumnIndex = 0 });
            var years = Aggregate(spec, new List<Field>(), null);
            // The 2024-04-01 bucket counts 0 because its only row (2024-05-05) has a null amount,
            // and Count skips nulls.
            Assert.Equal(new[] { "2022-04-01:1", "2023-04-01:4", "2024-04-01:0" }, years.Rows.Select(r => ((DateTime)r[0]).ToString("yyyy-MM-dd") + ":" + r[1]));

            var months = new SummarizationSpec();
            months.Rows.Add(new SummarizationRow { FieldName = "sale_date", DateAggregation = DashboardDateAggregationType.Month });
            months.Values.Add(new SummarizationValue { FieldName = "amount", Aggregation = DashboardAggregationType.Max });
            months.Sorting.Add(new SummarizationSort { ColumnIndex = 0, Descending = true });
            var from2024 = F("sale_date", DashboardDataType.Date);
            // Between keeps both ends, so only January to March 2024 is grouped, by the first of
            // each month.
            from2024.Filter = new FieldFilter(FilterOperator.Between, new DateTime(2024, 1, 1), new DateTime(2024, 3, 31));
            var result = Aggregate(months, new List<Field> { from2024 }, null);
            Assert.Equal(new[] { "2024-02-01:300", "2024-01-01:50.25" }, result.Rows.Select(r => ((DateTime)r[0]).ToString("yyyy-MM-dd") + ":" + Convert.ToString(r[1], System.Globalization.CultureInfo.InvariantCulture)));
        }

        [Fact]
        public void DataSourceModel_RoundTrips()
        {
            var factory = _registry.GetFactory(ProviderKeys.PostgresProviderKey);
            // Port 5433 differs from the 5432 used elsewhere, so a round trip that fell back to a
            // default would show.
            var source = new RVPostgresDataSource { Title = "Sales", Host = ServerFixture.Host, Port = 5433, Database = "rvtest", Schema = "public" };
            var model = source.ToModel();
            var loaded = (RVPostgresDataSource)factory.DataSourceFromModel(model);
            Assert.Equal(new object[] { source.Id, "Sales", ServerFixture.Host, 5433, "rvtest", "public" }, new object[] { loaded.Id, loaded.Title, loaded.Host, loaded.Port, loaded.Database, loaded.Schema });

            // Function items carry their arguments in the model, and the p_region value must come
            // back.
            var item = new RVPostgresDataSourceItem(source) { Title = "By region", Database = "rvtest", Schema = "public", FunctionName = "sales_in_region", FunctionParameters = new Dictionary<string, object> { { "p_region", "North" } } };
            var itemModel = item.CreateModelDataSourceItem();
            var loadedItem = (RVPostgresDataSourceItem)factory.DataSourceItemFromModel(itemModel, model, null);
            Assert.Equal(new object[] { item.Id, "By region", "rvtest", "public", "sales_in_region", "North" },
                new object[] { loadedItem.Id, loadedItem.Title, loadedItem.Database, loadedItem.Schema, loadedItem.FunctionName, loadedItem.FunctionParameters["p_region"] });
        }
    }
}
