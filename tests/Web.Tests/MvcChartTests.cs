using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Infragistics.Web.Mvc;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The chart family, gauges and barcode: each builder renders its element and the script that
    /// creates the widget with the options set.
    /// </summary>
    public class MvcChartTests
    {
        /// <summary>
        /// Row type for the chart data. The dataSource assertions expect its members serialized in
        /// the order Month, Amount, Cost.
        /// </summary>
        public class Sale
        {
            public string Month { get; set; }
            public double Amount { get; set; }
            public double Cost { get; set; }
        }

        /// <summary>
        /// The Amount of 12.5 checks that a fractional double is written as 12.5.
        /// </summary>
        private static readonly List<Sale> Sales = new List<Sale>
        {
            new Sale { Month = "Jan", Amount = 10, Cost = 4 },
            new Sale { Month = "Feb", Amount = 12.5, Cost = 6 },
        };

        private static HtmlHelper<object> Html()
        {
            var html = MvcTestContext.Helper(new object());
            // Under Mono, JavaScriptSerializer (which writes the chart data) reads the web
            // configuration of the current request; the helper works without it.
            HttpContext.Current = null;
            return html;
        }

        [Fact]
        public void CategoryChartRendersItsDataAndAxisOptions()
        {
            // XAxisLabel is set but not checked; the test checks the serialized rows and the
            // width.
            string s = new CategoryChart<Sale>(Html()).ID("sales").DataSource(Sales).DataBind()
                .XAxisLabel("Month").Width("400px").Render().ToHtmlString();

            Assert.Contains("<div id=\"sales\"></div>", s);
            Assert.Contains("$('#sales').igCategoryChart({ ", s);
            Assert.Contains("dataSource: [{\"Month\":\"Jan\",\"Amount\":10,\"Cost\":4},{\"Month\":\"Feb\",\"Amount\":12.5,\"Cost\":6}]", s);
            Assert.Contains("width: '400px'", s);
        }

        [Fact]
        public void DataChartRendersAxesAndSeriesAsJQueryMobileAttributes()
        {
            // The mobile data chart reads the jQuery Mobile namespace of the request.
            var html = MvcTestContext.Helper(new object());

            string s = new DataChart<Sale>(html).ID("chart").Width("500px")
                .Axes(a =>
                {
                    a.CategoryX("x").Label(m => m.Month);
                    a.NumericY("y");
                })
                .Series(se => se.Column("amount").XAxis("x").YAxis("y").ValueMemberPath(m => m.Amount))
                .Render().ToHtmlString();

            // The mobile chart has no init script. Its options are data- attributes on the div,
            // read by the data-role widget.
            Assert.StartsWith("<div ", s);
            Assert.Contains("id=\"chart\"", s);
            Assert.Contains("data-role=\"igdatachart\"", s);
            Assert.Contains("data-width=\"500px\"", s);
            // The JSON inside an attribute is HTML-encoded, each quote as &quot;. Label(m =>
            // m.Month) is written as the member name, Month.
            Assert.Contains("data-axes=\"[ {&quot;type&quot;:&quot;categoryX&quot;,&quot;name&quot;:&quot;x&quot;,&quot;label&quot;:&quot;Month&quot;}, {&quot;type&quot;:&quot;numericY&quot;,&quot;name&quot;:&quot;y&quot;} ]\"", s);
            Assert.Contains("data-series=\"[ {&quot;type&quot;:&quot;column&quot;,&quot;name&quot;:&quot;amount&quot;,&quot;xAxis&quot;:&quot;x&quot;,&quot;yAxis&quot;:&quot;y&quot;,&quot;valueMemberPath&quot;:&quot;Amount&quot;} ]\"", s);
        }

        [Fact]
        public void DataChartAxisOptionsKeepTheirBooleanAndNumberTypes()
        {
            var html = MvcTestContext.Helper(new object());

            string s = new DataChart<Sale>(html).ID("chart")
                .Axes(a => a.NumericY("y").IsInverted(true).MinorStrokeThickness(2))
                .Series(se => se.Column("amount").YAxis("y").ValueMemberPath(m => m.Amount))
                .Render().ToHtmlString();

            // Only the start of the axis is matched; the later options are checked one at a time,
            // so their order does not matter. true and 2 must appear unquoted, as a JSON boolean
            // and number.
            Assert.Contains("data-axes=\"[ {&quot;type&quot;:&quot;numericY&quot;,&quot;name&quot;:&quot;y&quot;,", s);
            Assert.Contains("&quot;isInverted&quot;:true", s);
            Assert.Contains("&quot;minorStrokeThickness&quot;:2", s);
        }

        [Fact]
        public void DataChartLocalSchemaTransformKeepsOnlyTheBoundMembersForItsDataAction()
        {
            var chart = new DataChart<Sale>(Html()).ID("chart").LocalSchemaTransform(true)
                .Axes(a => a.CategoryX("x").Label(m => m.Month))
                .Series(se => se.Line("amount").XAxis("x").ValueMemberPath(m => m.Amount));
            // The data source is set on the model and read back through GetData instead of being
            // rendered.
            chart.Model.DataSource = Sales.AsQueryable();

            // GetData gives each row as a dictionary from member name to value.
            var data = (List<Dictionary<string, object>>)chart.Model.GetData().Data;

            Assert.Equal(2, data.Count);
            // Cost is bound by no axis or series, so the schema transform drops it; only Amount
            // (series value) and Month (axis label) remain. The keys are sorted so the check does
            // not depend on dictionary order.
            Assert.Equal(new[] { "Amount", "Month" }, data[1].Keys.OrderBy(k => k));
            Assert.Equal(12.5, data[1]["Amount"]);
            Assert.Equal("Feb", data[1]["Month"]);
        }

        [Fact]
        public void PieAndDoughnutChartsRenderTheirSlicesOptions()
        {
            var pie = new PieChart<Sale>(Html()).ID("pie").ValueMemberPath("Amount").LabelMemberPath("Month");
            pie.Model.DataSource = Sales;
            string p = pie.DataBind().Render().ToHtmlString();

            Assert.Contains("$('#pie').igPieChart({ ", p);
            Assert.Contains("valueMemberPath: 'Amount'", p);
            Assert.Contains("labelMemberPath: 'Month'", p);
            // A value from the second row shows that every row was written, not only the first.
            Assert.Contains("\"Month\":\"Feb\"", p);

            // A ring carries its own data source, passed to Ring rather than to the chart.
            string d = new DoughnutChart<Sale>(Html()).ID("ring").InnerExtent(0.3)
                .Series(r => r.Ring("costs", Sales.AsQueryable()).ValueMemberPath("Cost").LabelMemberPath("Month"))
                .DataBind().Render().ToHtmlString();

            Assert.Contains("$('#ring').igDoughnutChart({ ", d);
            Assert.Contains("innerExtent: 0.3", d);
            Assert.Contains("valueMemberPath: 'Cost'", d);
            // Without a schema transform every member is kept, Cost included.
            Assert.Contains("dataSource: [{\"Month\":\"Jan\",\"Amount\":10,\"Cost\":4}", d);
        }

        [Fact]
        public void FunnelChartRendersItsSlicesFromTheBoundMembers()
        {
            string s = new FunnelChart<Sale>(Html()).ID("funnel").DataSource(Sales.AsQueryable())
                .LocalSchemaTransform(true).ValueMemberPath(m => m.Amount).InnerLabelMemberPath("Month")
                .IsInverted(true).FunnelSliceDisplay(FunnelSliceDisplay.Weighted).DataBind().Render().ToHtmlString();

            Assert.Contains("<div id=\"funnel\"></div>", s);
            Assert.Contains("$('#funnel').igFunnelChart({ ", s);
            Assert.Contains("valueMemberPath: 'Amount'", s);
            Assert.Contains("isInverted: true", s);
            Assert.Contains("funnelSliceDisplay: 'weighted'", s);
            // With LocalSchemaTransform only the bound Amount and Month are written, and Cost is
            // left out. Compare the category chart, which keeps all three.
            Assert.Contains("dataSource: [{\"Amount\":10,\"Month\":\"Jan\"},{\"Amount\":12.5,\"Month\":\"Feb\"}]", s);
        }

        [Fact]
        public void SparklineMapAndZoombarRenderTheirWidgets()
        {
            string spark = new Sparkline<Sale>(Html()).ID("spark").DataSource(Sales).DataBind()
                .ValueMemberPath(m => m.Amount).DisplayType(SparklineDisplayType.Area).Render().ToHtmlString();
            Assert.Contains("$('#spark').igSparkline({ ", spark);
            Assert.Contains("displayType: 'area'", spark);
            Assert.Contains("valueMemberPath: 'Amount'", spark);

            // A map needs no data source; object stands in for the row type.
            string map = new Map<object>(Html()).ID("map").Width("600px")
                .BackgroundContent(b => b.OpenStreetMaps()).Render().ToHtmlString();
            Assert.Contains("$('#map').igMap({ ", map);
            // OpenStreetMaps() is written as a background object of type 'openStreet'.
            Assert.Contains("backgroundContent: { type: 'openStreet' }", map);

            string zoom = new ZoombarWrapper(Html()).ID("zoom").Target("#chart").Width("500px").Render().ToHtmlString();
            Assert.Contains("$('#zoom').igZoombar({ ", zoom);
            Assert.Contains("target: '#chart'", zoom);
        }

        [Fact]
        public void GaugesRenderTheirScaleAndRanges()
        {
            string linear = new LinearGauge<object>(Html()).ID("lg").MinimumValue(0).MaximumValue(100).Value(42)
                .Orientation(LinearScaleOrientation.Vertical)
                .Ranges(r => r.Range().Name("low").StartValue(0).EndValue(30))
                .Render().ToHtmlString();
            Assert.Contains("<div id=\"lg\"></div>", linear);
            Assert.Contains("$('#lg').igLinearGauge({ ", linear);
            // Enum options are written as strings with a lowercase first letter, as here and in
            // 'needleWithBulb', 'weighted', 'area' and 'high'.
            Assert.Contains("orientation: 'vertical'", linear);
            Assert.Contains("value: 42", linear);
            // Ranges are written as object literals with unquoted keys, unlike the JSON data
            // sources.
            Assert.Contains("ranges: [{ name: 'low', startValue: 0, endValue: 30 }]", linear);

            string radial = new RadialGauge<object>(Html()).ID("rg").Value(7).ScaleStartAngle(135)
                .NeedleShape(RadialGaugeNeedleShape.NeedleWithBulb).Render().ToHtmlString();
            Assert.Contains("$('#rg').igRadialGauge({ ", radial);
            Assert.Contains("needleShape: 'needleWithBulb'", radial);

            string bullet = new BulletGraph<object>(Html()).ID("bg").Value(60).TargetValue(80)
                .Ranges(r => r.Range().StartValue(0).EndValue(50)).Render().ToHtmlString();
            Assert.Contains("$('#bg').igBulletGraph({ ", bullet);
            Assert.Contains("targetValue: 80", bullet);
            // A range with no Name leaves the name key out entirely.
            Assert.Contains("ranges: [{ startValue: 0, endValue: 50 }]", bullet);
        }

        [Fact]
        public void QRCodeBarcodeRendersItsDataAndLevel()
        {
            string s = new QRCodeBarcode<object>(Html()).ID("qr").Data("http://127.0.0.1/")
                .ErrorCorrectionLevel(QRCodeErrorCorrectionLevel.High).Render().ToHtmlString();

            Assert.Contains("<div id=\"qr\"></div>", s);
            Assert.Contains("$('#qr').igQRCodeBarcode({ ", s);
            Assert.Contains("data: 'http://127.0.0.1/'", s);
            Assert.Contains("errorCorrectionLevel: 'high'", s);
        }
    }
}
