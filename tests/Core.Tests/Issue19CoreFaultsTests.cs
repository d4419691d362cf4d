using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Infragistics.Documents.Reports.Report;
using Infragistics.Olap.Core;
using Infragistics.Olap.Core.Data;
using Infragistics.Olap.Xmla;
using Xunit;

/// <summary>
/// Faults of issue 19 in the OLAP data source (against the XMLA stand-in on 127.0.0.1), the
/// report text and the spreadsheet's undo.
/// </summary>
public class Issue19CoreFaultsTests : IDisposable
{
    readonly XmlaServer.XmlaServer _server;
    readonly string _url;

    public Issue19CoreFaultsTests()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        this._url = "http://127.0.0.1:" + port + "/xmla/";
        this._server = new XmlaServer.XmlaServer(this._url);
        this._server.Start();
    }

    public void Dispose()
    {
        this._server.Dispose();
    }

    XmlaDataSourceInternal CreateSource(string catalog, string cube, string rows)
    {
        return new XmlaDataSourceInternal(new MdxDataSourceOptions
        {
            Catalog = catalog,
            Cube = cube,
            Rows = rows,
            Columns = "[Year].[Year].[Year]",
            Measures = "[Measures].[Amount]",
            DataProviderFactory = new RemoteXmlaDataProviderFactory(this._url, null),
        });
    }

    [Fact]
    public void UnknownCubeFailsTheInitialization()
    {
        var source = CreateSource("SalesCatalog", "Nope", "[Region].[Region].[Region]");
        var error = Assert.Throws<AggregateException>(() => source.Initialize().Wait());
        Assert.IsType<ArgumentException>(error.GetBaseException());
        Assert.StartsWith("Cube 'Nope' not found.", error.GetBaseException().Message);
        Assert.False(source.IsInitialized);
    }

    [Fact]
    public void ExpandedRowHeaderReadsExpanded()
    {
        var source = CreateSource("SalesCatalog", "Sales", "[Region].[Region]");
        source.Initialize().Wait();
        var result = source.Update().Result;
        var all = new TableView(result, true, true, new TableViewSettings()).RowHeaders.Single();
        Assert.False(all.IsExpanded);

        source.ExpandTupleMember(all.AxisName, all.TupleIndex, all.MemberIndex);
        result = source.Update().Result;
        var headers = new TableView(result, true, true, new TableViewSettings()).RowHeaders.OrderBy(h => h.RowIndex).ToList();
        Assert.Equal(new[] { "All", "East", "South", "West" }, headers.Select(h => h.Caption));
        Assert.True(headers[0].IsExpanded);

        source.CollapseTupleMember(all.AxisName, all.TupleIndex, all.MemberIndex);
        result = source.Update().Result;
        Assert.False(new TableView(result, true, true, new TableViewSettings()).RowHeaders.Single().IsExpanded);
    }

    [Fact]
    public void RightAndCenterAlignedTextIsPlacedWithinItsCell()
    {
        var report = new Report();
        var cell = report.AddSection().AddTable().AddRow().AddCell();
        cell.AddText().AddContent("Left");
        var right = cell.AddText();
        right.Alignment = TextAlignment.Right;
        right.AddContent("Right");
        var center = cell.AddText();
        center.Alignment = TextAlignment.Center;
        center.AddContent("Center");
        var stream = new MemoryStream();
        report.Publish(stream, FileFormat.PDF);
        string pdf = Encoding.ASCII.GetString(stream.ToArray());
        Func<string, float> x = text => float.Parse(Regex.Match(pdf, "([\\d.]+) [\\d.]+ Td \\(" + text + "\\) Tj").Groups[1].Value, CultureInfo.InvariantCulture);

        // A letter page with 36pt margins: the cell spans 36 to 576, its text 39 to 573.
        Assert.Equal(39, x("Left"));
        Assert.InRange(x("Right"), 530, 560);
        Assert.InRange(x("Center"), 280, 300);
    }
}
