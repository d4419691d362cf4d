using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infragistics.Olap.Core;
using Infragistics.Olap.Core.Data;
using Infragistics.Olap.FlatData;
using Xunit;

public class OlapFlatDataTests
{
    public class Sale
    {
        public string Region { get; set; }
        public string Product { get; set; }
        public int Year { get; set; }
        public double Amount { get; set; }
    }

    static readonly Sale[] Sales =
    {
        new Sale { Region = "East", Product = "Apples", Year = 2020, Amount = 10 },
        new Sale { Region = "East", Product = "Pears", Year = 2020, Amount = 5 },
        new Sale { Region = "East", Product = "Apples", Year = 2021, Amount = 7 },
        new Sale { Region = "West", Product = "Apples", Year = 2020, Amount = 1 },
        new Sale { Region = "West", Product = "Pears", Year = 2021, Amount = 30 },
        new Sale { Region = "North", Product = "Pears", Year = 2021, Amount = 2 },
    };

    /// <summary>
    /// Amount is the only measure. Initialize must finish before Update is called.
    /// </summary>
    static FlatDataSourceInternal CreateSource(System.Collections.IEnumerable items, string rows, string columns)
    {
        var source = new FlatDataSourceInternal(new FlatDataSourceOptions
        {
            ItemsSource = items,
            DataSourceMetadata = new DataSourceMetadata { MeasureProperties = new[] { "Amount" } },
            Rows = rows,
            Columns = columns,
            Measures = "[Measures].[Amount]",
        });
        // Wait rethrows any failure wrapped in an AggregateException, which the bad-axis check
        // below relies on.
        source.Initialize().Wait();
        return source;
    }

    /// <summary>
    /// Cells are numbered row by row, so ordinal = row × column count + column. Cells without data
    /// are absent and give NaN.
    /// </summary>
    static double CellValue(Result result, int column, int row)
    {
        int columns = result.Axes[0].Tuples.Count;
        var cell = result.Cells.FirstOrDefault(c => c.CellOrdinal == row * columns + column);
        return cell == null ? double.NaN : Convert.ToDouble(cell.Properties["Value"]);
    }

    [Fact]
    public void PivotSumsAndTableViewInTheSortOrderAsked()
    {
        var source = CreateSource(Sales, "[Region].[Region].[Region]", "[Year].[Year].[Year]");
        var result = source.Update().Result;

        var years = result.Axes[0].Tuples.Select(t => t.Members[0].Caption).ToList();
        var regions = result.Axes[1].Tuples.Select(t => t.Members[0].Caption).ToList();
        Assert.Equal(new[] { "2020", "2021" }, years);
        // Members come back ordered by caption, not in the order the data lists them.
        Assert.Equal(new[] { "East", "North", "West" }, regions);
        // East in 2020 is 10 + 5 = 15.
        Assert.Equal(15, CellValue(result, 0, 0));
        Assert.Equal(7, CellValue(result, 1, 0));
        Assert.Equal(30, CellValue(result, 1, 2));
        // North has no 2020 sale, so no cell exists for that position.
        Assert.True(double.IsNaN(CellValue(result, 0, 1)));

        var view = new TableView(result, true, true, new TableViewSettings());
        Assert.Equal(regions, view.RowHeaders.OrderBy(h => h.RowIndex).Select(h => h.Caption));
        Assert.Equal(years, view.ColumnHeaders.OrderBy(h => h.ColumnIndex).Select(h => h.Caption));

        // Rows by the 2021 column, descending: West 30, East 7, North 2.
        view.ColumnSortDirections.Add(new TupleSortDirection { TupleIndex = 1, SortDirection = ListSortDirection.Descending });
        Assert.Equal(new[] { "West", "East", "North" }, view.RowHeaders.OrderBy(h => h.RowIndex).Select(h => h.Caption));
        // After the sort West is row 0, so its 2021 cell has ordinal 0 × 2 + 1.
        var westIn2021 = view.ResultCells.Single(c => c.CellOrdinal == 0 * 2 + 1);
        Assert.Equal(30, Convert.ToDouble(westIn2021.Value));
        Assert.Single(view.AppliedColumnSortDirections);

        // Level sort first, then the value sort on the level-sorted rows.
        view.ColumnSortDirections.Clear();
        view.LevelSortDirections.Add(new LevelSortDirection { LevelUniqueName = "[Year].[Year].[Year]", SortDirection = ListSortDirection.Descending });
        Assert.Equal(new[] { "2021", "2020" }, view.ColumnHeaders.OrderBy(h => h.ColumnIndex).Select(h => h.Caption));
        // With the years descending, column 0 is 2021, where East has 7.
        Assert.Equal(7, Convert.ToDouble(view.ResultCells.Single(c => c.CellOrdinal == 0).Value));
        // The tuple index still names the original column (2020): North (empty) 1st, West 1, East 15.
        view.ColumnSortDirections.Add(new TupleSortDirection { TupleIndex = 0, SortDirection = ListSortDirection.Ascending });
        Assert.Equal(new[] { "North", "West", "East" }, view.RowHeaders.OrderBy(h => h.RowIndex).Select(h => h.Caption));
        // The applied sort keeps index 0 even though 2020 is now shown second.
        Assert.Equal(0, view.AppliedColumnSortDirections[0].TupleIndex);
    }

    [Fact]
    public void CompactRowHeadersShareOneColumn()
    {
        var source = CreateSource(Sales, "[Region].[Region].[Region],[Product].[Product].[Product]", "[Year].[Year].[Year]");
        var result = source.Update().Result;

        var full = new TableView(result, true, true, new TableViewSettings());
        var compact = new TableView(result, true, true, new TableViewSettings { CompactRowHeaders = true });

        int rows = result.Axes[1].Tuples.Count;
        // East spans its two products; the full layout has a column per hierarchy.
        var east = full.RowHeaders.Single(h => h.Caption == "East");
        Assert.Equal(2, east.RowSpan);
        Assert.Equal(new[] { 0, 1 }, full.RowHeaders.Select(h => h.ColumnIndex).Distinct().OrderBy(i => i));
        Assert.Equal(rows, compact.RowHeaders.Count);
        // The compact layout gives one header per row tuple, all in column 0, while the cells stay
        // the same.
        Assert.All(compact.RowHeaders, h => Assert.Equal(0, h.ColumnIndex));
        Assert.Equal(full.ResultCells.Count, compact.ResultCells.Count);
    }

    [Fact]
    public void EmptyItemsSourceGivesAnEmptyResultAndUnknownLevelNoMembers()
    {
        // Only the items are given, with no axes or measures, so the result is empty and the view
        // leaves headers and cells null.
        var empty = new FlatDataSourceInternal(new FlatDataSourceOptions { ItemsSource = new Sale[0] });
        empty.Initialize().Wait();
        var result = empty.Update().Result;
        Assert.True(result.IsEmpty);
        var view = new TableView(result, false, false, null);
        Assert.Null(view.RowHeaders);
        Assert.Null(view.ResultCells);

        var source = CreateSource(Sales, "[Region].[Region].[Region]", null);
        // An unknown level asked for here gives an empty list, but used as an axis below it fails
        // initialization.
        Assert.Empty(source.GetMembersOfLevel("[Nope].[Nope].[Nope]").Result);
        Assert.Equal(new[] { "East", "North", "West" }, source.GetMembersOfLevel("[Region].[Region].[Region]").Result.Select(m => m.Caption));

        // A name the cube does not have, given as an axis, fails the initialization.
        var bad = new FlatDataSourceInternal(new FlatDataSourceOptions { ItemsSource = Sales, Rows = "[Nope].[Nope].[Nope]" });
        var error = Assert.Throws<AggregateException>(() => bad.Initialize().Wait());
        // GetBaseException unwraps the AggregateException from Wait to reach the
        // ArgumentException.
        Assert.IsType<ArgumentException>(error.GetBaseException());
    }
}
