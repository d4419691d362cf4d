using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Olap;
using Infragistics.Olap.FlatData;
using Infragistics.Win;
using Infragistics.Win.UltraWinPivotGrid;
using Infragistics.Win.UltraWinPivotGrid.DataSelector;
using Infragistics.Win.UltraWinPivotGrid.UIElements;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Win.Tests
{
	public class PivotGridTests
	{
		/// <summary>
		/// One fact row: Region, Product and Year become hierarchies, and Amount is the measure.
		/// </summary>
		public class Sale
		{
			public string Region { get; set; }
			public string Product { get; set; }
			public int Year { get; set; }
			public double Amount { get; set; }
		}

		/// <summary>
		/// Sums used below: East 2020 is 10 + 5 = 15, all of 2020 is 16, and all of 2021 is 7 + 30
		/// + 2 = 39.
		/// </summary>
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
		/// About 400 ms: twenty rounds of a 20 ms sleep followed by a message pump.
		/// </summary>
		static void Pump()
		{
			for (int i = 0; i < 20; i++)
			{
				Thread.Sleep(20);
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Calls a protected Control handler such as OnMouseDown by reflection, bypassing real
		/// input, then pumps. An unknown name makes GetMethod return null and the call fail.
		/// </summary>
		static void Call(Control control, string handler, EventArgs e)
		{
			typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
			Pump();
		}

		/// <summary>
		/// Down, then up, at the element's centre, with a click count of 1.
		/// </summary>
		static void ClickAt(Control control, UIElement element)
		{
			Rectangle r = element.Rect;
			var e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
			Call(control, "OnMouseDown", e);
			Call(control, "OnMouseUp", e);
		}

		/// <summary>
		/// Every descendant, depth first, with each parent listed before its children.
		/// </summary>
		internal static List<Control> Controls(Control parent)
		{
			var found = new List<Control>();
			foreach (Control child in parent.Controls)
			{
				found.Add(child);
				found.AddRange(Controls(child));
			}
			return found;
		}

		/// <summary>
		/// Every descendant of type T, depth first; matches nested inside a match are included too.
		/// </summary>
		internal static List<T> Elements<T>(UIElement parent) where T : UIElement
		{
			var found = new List<T>();
			foreach (UIElement child in parent.ChildElements)
			{
				if (child is T)
					found.Add((T)child);
				found.AddRange(Elements<T>(child));
			}
			return found;
		}

		// The grid as shown: each cell's text under its row header's and column header's captions.
		internal static Dictionary<string, string> Shown(UltraPivotGrid grid, bool rowPath = false)
		{
			grid.UIElement.VerifyChildElements(true);
			var headers = Elements<PivotGridHeaderUIElement>(grid.UIElement);
			var rows = headers.Where(h => h.AxisType == AxisType.Rows).ToList();
			var columns = headers.Where(h => h.AxisType == AxisType.Columns).ToList();
			var shown = new Dictionary<string, string>();
			foreach (var cell in Elements<PivotGridCellUIElement>(grid.UIElement))
			{
				// The innermost row header beside the cell.
				var beside = rows.Where(h => h.Rect.Top <= cell.Rect.Top && cell.Rect.Top < h.Rect.Bottom).OrderBy(h => h.Rect.Left).ToList();
				string row = rowPath ? string.Join(".", beside.Select(h => h.Header.Caption)) : beside.Last().Header.Caption;
				var column = columns.Single(h => h.Rect.Left == cell.Rect.Left && h.Rect.Width == cell.Rect.Width);
				shown[row + "/" + column.Header.Caption] = cell.Text;
			}
			return shown;
		}

		static UltraPivotGrid ShowGrid(Form form, string rows, string filters = null, OlapDataSelector selector = null)
		{
			var grid = new UltraPivotGrid { Dock = DockStyle.Fill, FormatProvider = System.Globalization.CultureInfo.InvariantCulture };
			form.Controls.Add(grid);
			if (selector != null)
			{
				selector.Dock = DockStyle.Right;
				form.Controls.Add(selector);
			}
			form.Show();
			var source = new FlatDataSource(Sales, typeof(Sale), new FlatDataSourceInitialSettings
			{
				Rows = rows,
				Filters = filters,
				Columns = "[Year].[Year].[Year]",
				Measures = "[Measures].[Amount]",
			});
			source.GenerateCube(new CubeGenerationParameters { MeasureProperties = new[] { "Amount" } });
			// The selector and the grid share one source.
			if (selector != null)
				selector.DataSource = source;
			grid.SetDataSource(source);
			// At most 50 pumps of about 400 ms each.
			for (int i = 0; i < 50 && (source.IsBusy || source.Result == null); i++)
				Pump();
			Assert.True(source.IsInitialized);
			return grid;
		}

		[Fact]
		public void RegionOnRowsYearOnColumnsShowsTheSumsOfAmount()
		{
			using (var form = new Form { ClientSize = new Size(600, 400) })
			{
				var grid = ShowGrid(form, "[Region].[Region].[Region]");
				var shown = Shown(grid);
				Assert.Equal("15", shown["East/2020"]);
				Assert.Equal("7", shown["East/2021"]);
				Assert.Equal("1", shown["West/2020"]);
				Assert.Equal("30", shown["West/2021"]);
				Assert.Equal("2", shown["North/2021"]);
				// North sold nothing in 2020, so its cell shows an empty string, not "0".
				Assert.Equal("", shown["North/2020"]);
				// Three regions by two years.
				Assert.Equal(6, shown.Count);
			}
		}
	
		[Fact]
		public void ASourceTheGridNoLongerShowsStillUpdatesForItsOtherUsers()
		{
			using (var form = new Form { ClientSize = new Size(600, 400) })
			{
				var grid = ShowGrid(form, "[Region].[Region].[Region]");
				var first = grid.DataSource;
				grid.SetDataSource(null);
				// A data selector that shares the source still updates it.
				first.UpdateAsync(form);
				for (int i = 0; i < 50 && first.IsBusy; i++)
					Pump();
				Assert.False(first.IsBusy);
				Assert.Null(grid.DataSource);
			}
		}

		[Fact]
		public void ExpandingTheAllMemberAndFilteringAProductInTheFilterSelectorChangeTheFigures()
		{
			using (var form = new Form { ClientSize = new Size(600, 400) })
			{
				var grid = ShowGrid(form, "[Region].[Region]", "[Product].[Product]");
				// Rows at the hierarchy level show only the collapsed All: 16 and 39.
				Assert.Equal(new Dictionary<string, string> { { "All/2020", "16" }, { "All/2021", "39" } }, Shown(grid));

				var indicator = Elements<PivotGridExpansionIndicatorUIElement>(grid.UIElement).Single();
				ClickAt(grid, indicator);
				for (int i = 0; i < 50 && grid.DataSource.IsBusy; i++)
					Pump();
				var shown = Shown(grid);
				Assert.Equal("15", shown["East/2020"]);
				Assert.Equal("30", shown["West/2021"]);
				Assert.Equal("2", shown["North/2021"]);

				// The filter button of Product (on the filters area) drops the filter selector down
				// with the products checked; unchecking Pears and OK keeps the apples only.
				var filterButton = Elements<PivotGridFilterButtonUIElement>(grid.UIElement).Single();
				ClickAt(grid, filterButton);
				var selector = grid.FilterSelector;
				var tree = Controls(selector).OfType<UltraTree>().Single();
				for (int i = 0; i < 50 && !tree.Enabled; i++)
					Pump();
				var all = tree.Nodes[0];
				Assert.Equal(new[] { "Apples", "Pears" }, all.Nodes.Cast<UltraTreeNode>().Select(n => n.Text));
				Assert.True(all.Nodes.Cast<UltraTreeNode>().All(n => n.CheckedState == CheckState.Checked));
				// With one of the two products unchecked, All becomes indeterminate.
				all.Nodes[1].CheckedState = CheckState.Unchecked;
				Assert.Equal(CheckState.Indeterminate, all.CheckedState);
				var panel = Controls(selector).Single(c => !(c is UltraTree) && c is UltraControlBase);
				var ok = Elements<FilterSelectorButtonUIElement>(((IUltraControlElement)panel).MainUIElement).Single(b => b.DialogResult == DialogResult.OK);
				Assert.True(ok.Enabled);
				ClickAt(panel, ok);
				for (int i = 0; i < 50 && grid.DataSource.IsBusy; i++)
					Pump();
				Assert.Null(DropDownManager.GetCurrentDropDownControl(grid));
				shown = Shown(grid);
				// Without Pears, 2020 is 10 + 1 = 11, and West has nothing in 2021.
				Assert.Equal("11", shown["All/2020"]);
				Assert.Equal("10", shown["East/2020"]);
				Assert.Equal("7", shown["East/2021"]);
				Assert.Equal("1", shown["West/2020"]);
				Assert.Equal("", shown["West/2021"]);

				// The remove button takes Product off the filters, and its filter with it.
				ClickAt(grid, Elements<PivotGridRemoveButtonUIElement>(grid.UIElement).Single());
				for (int i = 0; i < 50 && grid.DataSource.IsBusy; i++)
					Pump();
				// (The full query after the filters change shows the rows collapsed again.)
				Assert.Equal(new Dictionary<string, string> { { "All/2020", "16" }, { "All/2021", "39" } }, Shown(grid));
				Assert.Empty(grid.FilterDropArea.Items);
			}
		}
	
		[Fact]
		public void DataSelectorListsCatalogAndFieldsAndAFieldDraggedToTheRowsAreaUpdatesTheGrid()
		{
			using (var form = new Form { ClientSize = new Size(700, 400) })
			{
				// The MDX selector also lists the source's catalogs (the one read checked) and its cube.
				var selector = new MdxDataSelector { Width = 150 };
				var grid = ShowGrid(form, "[Region].[Region].[Region]", null, selector);
				Pump();
				selector.UIElement.VerifyChildElements(true);
				var lines = Elements<DataSelectorCatalogUIElement>(selector.UIElement).Select(l => l.Line).ToList();
				// Both lines are named FlatData: the catalog read, then its cube.
				Assert.Equal(new[] { "FlatData", "FlatData" }, lines.Select(l => l.Name));
				Assert.True(lines[0].IsCurrent && !lines[0].IsCube && lines[1].IsCube);
				var items = Elements<DataSelectorItemUIElement>(selector.UIElement);
				Assert.Equal(new[] { "Amount" }, items.Where(i => i.Item.IsMeasure).Select(i => i.Item.Caption));
				// Intersect ignores any other non-measure items; only these three must be listed.
				Assert.Equal(new[] { "Product", "Region", "Year" }, items.Where(i => !i.Item.IsMeasure).Select(i => i.Item.Caption).Intersect(new[] { "Product", "Region", "Year" }).OrderBy(c => c));

				// Press on Product, let go over the grid's rows drop area.
				grid.UIElement.VerifyChildElements(true);
				var rowsArea = Elements<PivotGridDropAreaUIElement>(grid.UIElement).Single(a => a.AxisType == AxisType.Rows);
				Assert.Equal(new[] { "Region" }, rowsArea.ChildElements.OfType<PivotGridDropAreaItemUIElement>().Select(i => i.Caption));
				// Year is on the columns: the filters area refuses it.
				var filtersArea = Elements<PivotGridDropAreaUIElement>(grid.UIElement).Single(a => a.AxisType == AxisType.Filters);
				var year = items.Single(i => i.Item.Caption == "Year");
				var yearAt = new Point(year.Rect.X + 5, year.Rect.Y + year.Rect.Height / 2);
				// The mouse events go to the selector, so the drop point is mapped from grid to
				// selector coordinates, 5 pixels inside the area's right edge.
				var filtersAt = selector.PointToClient(grid.PointToScreen(new Point(filtersArea.Rect.Right - 5, filtersArea.Rect.Y + filtersArea.Rect.Height / 2)));
				Call(selector, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, yearAt.X, yearAt.Y, 0));
				Call(selector, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, filtersAt.X, filtersAt.Y, 0));
				// The refused drop starts no update and adds no filter.
				Assert.False(grid.DataSource.IsBusy);
				Assert.Empty(grid.FilterDropArea.Items);

				var product = items.Single(i => i.Item.Caption == "Product");
				var from = new Point(product.Rect.X + 5, product.Rect.Y + product.Rect.Height / 2);
				var to = selector.PointToClient(grid.PointToScreen(new Point(rowsArea.Rect.Right - 5, rowsArea.Rect.Y + rowsArea.Rect.Height / 2)));
				Call(selector, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
				// A move over the rows area between press and release, as a real drag would have.
				Call(selector, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
				Call(selector, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
				for (int i = 0; i < 50 && grid.DataSource.IsBusy; i++)
					Pump();

				var shown = Shown(grid, true);
				// Each region now has the product hierarchy's All member (expandable) beside it.
				Assert.Equal("15", shown["East.All/2020"]);
				Assert.Equal("30", shown["West.All/2021"]);
				Assert.Equal("2", shown["North.All/2021"]);
				// Still six cells, as each region has one collapsed product All.
				Assert.Equal(6, shown.Count);
				// One expansion indicator for each region's product All.
				Assert.Equal(3, Elements<PivotGridExpansionIndicatorUIElement>(grid.UIElement).Count);
				// Read again from the element tree after the update.
				rowsArea = Elements<PivotGridDropAreaUIElement>(grid.UIElement).Single(a => a.AxisType == AxisType.Rows);
				Assert.Equal(new[] { "Region", "Product" }, rowsArea.ChildElements.OfType<PivotGridDropAreaItemUIElement>().Select(i => i.Caption));
			}
		}
	}
}
