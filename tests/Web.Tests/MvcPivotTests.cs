using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Infragistics.Web.Mvc;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The pivot widgets: the OLAP data source, pivot grid, pivot view and data selector render
    /// their element and a script with the data source options set.
    /// </summary>
    public class MvcPivotTests
    {
        public class Sale
        {
            public string Region { get; set; }
            public double Amount { get; set; }
        }

        /// <summary>
        /// The helper is built while the fake context is current. The context is cleared before any
        /// widget renders.
        /// </summary>
        private static HtmlHelper<object> Html()
        {
            var html = MvcTestContext.Helper(new object());
            HttpContext.Current = null; // see MvcChartTests.Html
            return html;
        }

        [Fact]
        public void OlapDataSourceAndPivotGridRenderTheirXmlaOptions()
        {
            var html = Html();
            string ds = new OlapDataSourceWrapper(html).ID("olap")
                .DataSourceOptions(o => o.Rows("[Date].[Calendar]").Measures("[Measures].[Sales]")
                    .XmlaOptions(x => x.ServerUrl("http://127.0.0.1/olap/msmdpump.dll").Catalog("Sales").Cube("Sales")))
                .Render().ToHtmlString();

            // The data source has no visible element, so it renders a hidden input rather than a
            // div.
            Assert.StartsWith("<input id=\"olap\" type=\"hidden\"></input>", ds);
            // The options are written in a fixed order, not in call order: xmlaOptions comes
            // before rows and measures.
            Assert.Contains("$('#olap').igOlapDataSourceWidget({ dataSourceOptions: { xmlaOptions: { serverUrl: 'http://127.0.0.1/olap/msmdpump.dll', catalog: 'Sales', cube: 'Sales' }, rows: '[Date].[Calendar]', measures: '[Measures].[Sales]' } });", ds);

            string grid = new PivotGridWrapper(html).ID("pivot").Width("600px").AllowSorting(true)
                .DataSourceOptions(o => o.Columns("[Product].[Category]")
                    .XmlaOptions(x => x.ServerUrl("http://127.0.0.1/olap").Catalog("Sales")))
                .Render().ToHtmlString();

            Assert.StartsWith("<div id=\"pivot\"></div>", grid);
            // The widget's own options follow dataSourceOptions, whatever order they were set in.
            Assert.Contains("$('#pivot').igPivotGrid({ dataSourceOptions: { xmlaOptions: { serverUrl: 'http://127.0.0.1/olap', catalog: 'Sales' }, columns: '[Product].[Category]' }, width: '600px', allowSorting: true });", grid);
        }

        [Fact]
        public void DataSelectorAndPivotViewRenderFlatDataWithItsCubeMetadata()
        {
            var html = Html();
            var rows = new List<Sale> { new Sale { Region = "North", Amount = 5 } };
            string selector = new PivotDataSelectorWrapper(html).ID("selector").DeferUpdate(true)
                .DataSourceOptions(o => o.Measures("Amount").FlatDataOptions(f => f.DataSource(rows).DataBind()
                    .Metadata(m => m.Cube(c => c.Name("Sales")
                        .MeasuresDimension(md => md.Caption("Measures").Measures(ms => ms.AddMeasure().Name("Amount").Aggregator("sum")))
                        .Dimensions(d => d.AddDimension().Name("Region")
                            .Hierarchies(h => h.AddHierarchy().Name("Region").Levels(l => l.AddLevel().Name("Region"))))))))
                .Render().ToHtmlString();

            Assert.StartsWith("<div id=\"selector\"></div>", selector);
            // The bound rows are serialized as JSON with double quotes, while the other strings
            // are single-quoted. The aggregator is written unquoted.
            Assert.Contains("$('#selector').igPivotDataSelector({ dataSourceOptions: { flatDataOptions: { dataSource: [{\"Region\":\"North\",\"Amount\":5}], metadata: { cube: { measuresDimension: { measures: [{ name: 'Amount', aggregator: sum }], caption: 'Measures' }, dimensions: [{ hierarchies: [{ levels: [{ name: 'Region' }], name: 'Region' }], name: 'Region' }], name: 'Sales' } } }, measures: 'Amount' }, deferUpdate: true });", selector);

            string view = new PivotViewWrapper(html).ID("view").Height("500px")
                .PivotGridOptions(g => g.CompactRowHeaders = true)
                .DataSourceOptions(o => o.FlatDataOptions(f => f.DataSourceUrl("/Home/Sales")))
                .Render().ToHtmlString();

            // Options set through a property assignment in the lambda still render, nested under
            // pivotGridOptions.
            Assert.Contains("$('#view').igPivotView({ dataSourceOptions: { flatDataOptions: { dataSourceUrl: '/Home/Sales' } }, pivotGridOptions: { compactRowHeaders: true }, height: '500px' });", view);
        }
    }
}
