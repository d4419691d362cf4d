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
using System.Threading.Tasks;
using Infragistics.Controls.Grids.Core;
using Infragistics.Core;
using Infragistics.Documents.Excel;
using Infragistics.Documents.Reports.Report;
using Infragistics.Olap.Core;
using Infragistics.Olap.Core.Data;
using Infragistics.Olap.Xmla;
using Xunit;

/// <summary>
/// Faults in the OLAP data source (against the XMLA stand-in on 127.0.0.1), the
/// report text and the spreadsheet's undo.
/// </summary>
public class CoreFaultsTests : IDisposable
{
    readonly XmlaServer.XmlaServer _server;
    readonly string _url;

    public CoreFaultsTests()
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
    public void MeasureChangedWithAnExpandPendingAppliesBoth()
    {
        var source = CreateSource("SalesCatalog", "Sales", "[Region].[Region]");
        source.Initialize().Wait();
        var all = new TableView(source.Update().Result, true, true, new TableViewSettings()).RowHeaders.Single();

        source.ExpandTupleMember(all.AxisName, all.TupleIndex, all.MemberIndex);
        source.Measures[0] = source.CubeCache.Measures.Single(m => m.UniqueName == "[Measures].[Quantity]");
        var result = source.Update().Result;
        Assert.Equal(new[] { "All", "East", "South", "West" }, result.Axes[1].Tuples.Select(t => t.Members[0].Caption));
        // Quantity of 2020 over all regions, not its Amount (170).
        Assert.Equal(16, Convert.ToDouble(result.Cells.Single(c => c.CellOrdinal == 0).Properties["Value"]));
    }

    [Fact]
    public void RowChangeWithNoColumnsDropsThePendingExpandOfTheRows()
    {
        var source = CreateSource("SalesCatalog", "Sales", "[Region].[Region]");
        source.Initialize().Wait();
        source.ColumnAxis.Clear();
        var all = new TableView(source.Update().Result, false, true, new TableViewSettings()).RowHeaders.Single();

        source.ExpandTupleMember(all.AxisName, all.TupleIndex, all.MemberIndex);
        source.RowAxis[0] = source.CubeCache.FindHierarchy("[Product].[Product]");
        var rows = source.Update().Result.Axes[0].Tuples.Select(t => t.Members[0].UniqueName);
        Assert.Equal(new[] { "[Product].[Product].[All]" }, rows);
    }

    // A provider whose members discover has completed when it returns: failed while Fail is set.
    class DoneMembersProvider : IOlapDataProviderFactory, IOlapDiscoverDataProvider
    {
        public bool Fail;
        public IOlapDiscoverDataProvider CreateDataProvider() { return this; }
        public Task<IEnumerable<Member>> DiscoverMembersAsync(IEnumerable<KeyValueItem> p, IEnumerable<KeyValueItem> r)
        {
            var done = new TaskCompletionSource<IEnumerable<Member>>();
            if (this.Fail)
                done.SetException(new WebException("The server is not reachable."));
            else
                done.SetResult(new[] { new Member { UniqueName = "[Region].[Region].&[East]" } });
            return done.Task;
        }
        public Task<IEnumerable<Catalog>> DiscoverCatalogsAsync(IEnumerable<KeyValueItem> p, IEnumerable<KeyValueItem> r) { return null; }
        public Task<IEnumerable<Cube>> DiscoverCubesAsync(IEnumerable<KeyValueItem> p, IEnumerable<KeyValueItem> r) { return null; }
        public Task<IEnumerable<Dimension>> DiscoverDimensionsAsync(IEnumerable<KeyValueItem> p, IEnumerable<KeyValueItem> r) { return null; }
        public Task<IEnumerable<Hierarchy>> DiscoverHierarchiesAsync(IEnumerable<KeyValueItem> p, IEnumerable<KeyValueItem> r) { return null; }
        public Task<IEnumerable<Level>> DiscoverLevelsAsync(IEnumerable<KeyValueItem> p, IEnumerable<KeyValueItem> r) { return null; }
        public Task<IEnumerable<Measure>> DiscoverMeasuresAsync(IEnumerable<KeyValueItem> p, IEnumerable<KeyValueItem> r) { return null; }
        public Task<IEnumerable<MeasureGroup>> DiscoverMeasureGroupsAsync(IEnumerable<KeyValueItem> p, IEnumerable<KeyValueItem> r) { return null; }
        public Task<IEnumerable<MeasureGroupDimension>> DiscoverMeasureGroupDimensionsAsync(IEnumerable<KeyValueItem> p, IEnumerable<KeyValueItem> r) { return null; }
        public Task<IEnumerable<Kpi>> DiscoverKpisAsync(IEnumerable<KeyValueItem> p, IEnumerable<KeyValueItem> r) { return null; }
    }

    [Fact]
    public void FailedMembersDiscoverLeavesTheCacheOpenToLaterLoads()
    {
        var provider = new DoneMembersProvider { Fail = true };
        var source = new XmlaDataSourceInternal(new MdxDataSourceOptions { DataProviderFactory = provider });
        Assert.True(source.GetMembersOfHierarchy("[Region].[Region]").IsFaulted);
        Assert.True(source.GetMembersOfLevel("[Region].[Region].[Region]").IsFaulted);
        // The level's cache continuation runs on the thread pool.
        Thread.Sleep(300);

        provider.Fail = false;
        var load = new Thread(() => source.GetMembersOfHierarchy("[Region].[Region]")) { IsBackground = true };
        load.Start();
        Assert.True(load.Join(5000));
        Member east;
        Assert.True(source.CubeCache.TryGetMember("[Region].[Region].&[East]", out east));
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

    // A filter menu with no items: the tests invoke its actions by their action strings.
    class NoItemsMenuBuilder : SpreadsheetMenuBuilder<object>
    {
        public NoItemsMenuBuilder(Spreadsheet spreadsheet) : base(spreadsheet) { }

        protected override IEnumerable<object> GetSubItems(object item) { return null; }
        protected override SpreadsheetCommandType? GetAction(object item) { return null; }
        protected override string GetCustomAction(object item) { return null; }
        protected override SpreadsheetContextMenuSubItem? GetSubItemType(object item) { return null; }
        protected override object CreateFontColorMenuItem(bool isFilter, bool isChecked, WorkbookColorInfo color) { return null; }
        protected override object CreateIconMenuItem(bool isFilter, bool isChecked, Tuple<FormatConditionIconSet, int?> icon) { return null; }
        protected override object CreateCellColorMenuItem(bool isFilter, bool isChecked, CellFill fill) { return null; }
        protected override object CreateItem(SpreadsheetCommandType action) { return null; }
        protected override void AppendChild(object parent, object child) { }
        protected override void ClearItems(object parent) { }
        protected override object CreateSeparator() { return null; }
        protected override object CreateSubItem(SpreadsheetContextMenuSubItem subItemType, object[] childItems) { return null; }
        protected override bool GetIsEnabled(object item) { return true; }
        protected override void SetIsEnabled(object item, bool isEnabled) { }
        protected override bool GetIsVisible(object item) { return true; }
        protected override void SetIsVisible(object item, bool isVisible) { }
        protected override bool IsSeparator(object item) { return false; }
        protected override void SetItemCaption(object item, string newCaption) { }
        protected override object CreateFilterItem(string caption, string action) { return null; }
    }

    [Fact]
    public void UndoOfAFilterMenuActionTakesBackTheFilter()
    {
        var workbook = new Workbook();
        var sheet = workbook.AddWorksheet("Sheet1");
        object[][] rows =
        {
            new object[] { "Qty", "Date" },
            new object[] { 3, new DateTime(2020, 3, 4) },
            new object[] { 10, new DateTime(2020, 5, 1) },
            new object[] { 7, new DateTime(2021, 3, 9) },
            new object[] { 1, new DateTime(2020, 1, 2) },
        };
        for (int r = 0; r < rows.Length; r++)
            for (int c = 0; c < 2; c++)
                sheet.SetCellValue(r, c, rows[r][c]);
        sheet.FilterRegion = new WorksheetRegion(0, 0, 4, 1);
        var spreadsheet = new Spreadsheet(workbook);
        var builder = new NoItemsMenuBuilder(spreadsheet);
        var qtyHeader = new SpreadsheetCell(0, 0);
        var dateHeader = new SpreadsheetCell(0, 1);
        Func<string> hidden = () => string.Join("", Enumerable.Range(1, 4).Select(r => sheet.IsRowHidden(r) ? "h" : "-"));
        Func<SpreadsheetCell, bool> canClear = cell =>
            spreadsheet.CanExecuteCommand(SpreadsheetCommandType.ClearFilter, cell, spreadsheet.GetCurrentState(LongValue.All(), cell), true);

        builder.InvokeFilterAction("DatePeriod_Month_3", dateHeader);
        Assert.Equal("-h-h", hidden());
        builder.InvokeFilterAction("CustomFilter_AboveAverage", qtyHeader);
        Assert.Equal("hh-h", hidden());

        Assert.True(spreadsheet.Undo());
        Assert.Equal("-h-h", hidden());
        Assert.True(spreadsheet.Undo());
        Assert.Equal("----", hidden());
        Assert.False(canClear(dateHeader));

        // With no filter left in force, sorting shows every row.
        spreadsheet.ExecuteCommand(SpreadsheetCommandType.SortAscending, qtyHeader);
        Assert.Equal("1,3,7,10", string.Join(",", Enumerable.Range(1, 4).Select(r => sheet.GetCellValue(r, 0))));
        Assert.Equal("----", hidden());
    }
}
