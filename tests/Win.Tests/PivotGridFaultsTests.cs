using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Olap;
using Infragistics.Olap.FlatData;
using Infragistics.Win;
using Infragistics.Win.UltraWinPivotGrid;
using Infragistics.Win.UltraWinPivotGrid.UIElements;
using Infragistics.Win.UltraWinTree;
using Xunit;
using Sale = Win.Tests.PivotGridTests.Sale;

namespace Win.Tests
{
	// The pivot grid's filter selector opened again, sorting with expanded
	// members, and collapsing after a sort; clicks are the X server's real pointer.
	public class PivotGridFaultsTests
	{
		/// <summary>
		/// The same sales as PivotGridTests: 2020 sums to 16 (East 15, West 1) and 2021 to 39 (East
		/// 7, West 30, North 2).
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
		/// Waits at most 100 pump rounds for the source and the UI to go idle, then pumps once
		/// more. It does not fail on a timeout; the asserts after it do.
		/// </summary>
		static void WaitIdle(UltraPivotGrid grid)
		{
			for (int i = 0; i < 100 && (grid.DataSource.IsBusy || grid.IsUILocked); i++)
				RealInput.Pump(20);
			RealInput.Pump(100);
		}

		static void ClickElement(Control control, UIElement element)
		{
			Rectangle r = element.Rect;
			// Clicks the element's centre; the element's rect is in the control's client
			// coordinates.
			RealInput.Click(control, new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
		}

		static UltraPivotGrid ShowGrid(Form form, string rows, string columns, string filters = null)
		{
			// The invariant culture keeps cell text such as "10" the same on every machine.
			var grid = new UltraPivotGrid { Dock = DockStyle.Fill, FormatProvider = System.Globalization.CultureInfo.InvariantCulture };
			form.Controls.Add(grid);
			form.Show();
			var source = new FlatDataSource(Sales, typeof(Sale), new FlatDataSourceInitialSettings
			{
				Rows = rows,
				Columns = columns,
				Filters = filters,
				Measures = "[Measures].[Amount]",
			});
			source.GenerateCube(new CubeGenerationParameters { MeasureProperties = new[] { "Amount" } });
			grid.SetDataSource(source);
			// At most 100 rounds; the IsInitialized assert fails the test if no result came.
			for (int i = 0; i < 100 && (source.IsBusy || source.Result == null); i++)
				RealInput.Pump(20);
			Assert.True(source.IsInitialized);
			grid.Refresh();
			RealInput.Pump();
			return grid;
		}

		// The row headers' captions from the top down.
		static List<string> RowCaptions(UltraPivotGrid grid)
		{
			grid.UIElement.VerifyChildElements(true);
			// Row headers at the same top are nested levels, so ordering by left puts the outer
			// one first.
			return PivotGridTests.Elements<PivotGridHeaderUIElement>(grid.UIElement).Where(h => h.AxisType == AxisType.Rows)
				.OrderBy(h => h.Rect.Top).ThenBy(h => h.Rect.Left).Select(h => h.Header.Caption).ToList();
		}

		static List<PivotGridHeaderUIElement> ColumnHeaders(UltraPivotGrid grid)
		{
			grid.UIElement.VerifyChildElements(true);
			return PivotGridTests.Elements<PivotGridHeaderUIElement>(grid.UIElement).Where(h => h.AxisType == AxisType.Columns).ToList();
		}

		// The filter selector dropped down from the filters-area item, its members loaded.
		static UltraTree OpenFilterSelector(UltraPivotGrid grid)
		{
			grid.UIElement.VerifyChildElements(true);
			// Single requires exactly one filter button, one for each hierarchy on the filters
			// area.
			ClickElement(grid, PivotGridTests.Elements<PivotGridFilterButtonUIElement>(grid.UIElement).Single());
			Assert.Same(grid.FilterSelector, DropDownManager.GetCurrentDropDownControl(grid));
			var tree = PivotGridTests.Controls(grid.FilterSelector).OfType<UltraTree>().Single();
			// The tree stays disabled until its members are loaded.
			for (int i = 0; i < 100 && !tree.Enabled; i++)
				RealInput.Pump(20);
			Assert.True(tree.Enabled);
			return tree;
		}

		static void ClickSelectorButton(UltraPivotGrid grid, DialogResult result)
		{
			// The button panel is the only UltraControlBase under the selector apart from the
			// tree.
			var panel = PivotGridTests.Controls(grid.FilterSelector).Single(c => !(c is UltraTree) && c is UltraControlBase);
			// Refreshed so the buttons' elements exist and have their rects before one is clicked.
			panel.Refresh();
			var main = ((IUltraControlElement)panel).MainUIElement;
			main.VerifyChildElements(true);
			var button = PivotGridTests.Elements<FilterSelectorButtonUIElement>(main).Single(b => b.DialogResult == result);
			// Drawn (a disposed element draws nothing).
			Assert.False(button.Disposed);
			ClickElement(panel, button);
		}

		[Fact]
		public void FilterSelectorOpenedAgainClosesOnCancelAndFiltersOnOk()
		{
			var errors = new List<Exception>();
			// Exceptions on the UI thread go to ThreadException instead of the test, so they are
			// collected and must stay empty. The handler is removed in finally because the event
			// is static.
			ThreadExceptionEventHandler onError = (sender, e) => errors.Add(e.Exception);
			Application.ThreadException += onError;
			try
			{
				using (var form = new Form { ClientSize = new Size(600, 400), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) })
				{
					var grid = ShowGrid(form, "[Region].[Region].[Region]", "[Year].[Year].[Year]", "[Product].[Product]");

					// Opened and cancelled three times: each Cancel closes it, once.
					for (int opening = 1; opening <= 3; opening++)
					{
						OpenFilterSelector(grid);
						ClickSelectorButton(grid, DialogResult.Cancel);
						WaitIdle(grid);
						Assert.Empty(errors);
						Assert.Null(DropDownManager.GetCurrentDropDownControl(grid));
					}

					// Opened once more: Pears unchecked and OK keeps the apples only.
					var tree = OpenFilterSelector(grid);
					// The first node is All, with one child node per product.
					var all = tree.Nodes[0];
					all.Nodes.Cast<UltraTreeNode>().Single(n => n.Text == "Pears").CheckedState = CheckState.Unchecked;
					ClickSelectorButton(grid, DialogResult.OK);
					WaitIdle(grid);
					Assert.Empty(errors);
					Assert.Null(DropDownManager.GetCurrentDropDownControl(grid));
					Assert.Equal(new[] { "[Product].[Product].&[Apples]" }, grid.DataSource.GetFilterMemberNames("[Product].[Product]"));
					grid.UIElement.VerifyChildElements(true);
					var cells = PivotGridTests.Elements<PivotGridCellUIElement>(grid.UIElement).Select(c => c.Text).ToList();
					// 30 is West's Pears in 2021 and must go; 10 is East's Apples in 2020 and must
					// stay.
					Assert.DoesNotContain("30", cells);
					Assert.Contains("10", cells);
				}
			}
			finally
			{
				Application.ThreadException -= onError;
			}
		}

		[Fact]
		public void SortingByAColumnKeepsExpandedParentsAboveTheirChildren()
		{
			using (var form = new Form { ClientSize = new Size(600, 400), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) })
			{
				var grid = ShowGrid(form, "[Region].[Region]", "[Year].[Year].[Year]");
				grid.UIElement.VerifyChildElements(true);
				// The only indicator here is Region's All on the rows.
				ClickElement(grid, PivotGridTests.Elements<PivotGridExpansionIndicatorUIElement>(grid.UIElement).Single());
				WaitIdle(grid);
				Assert.Equal(new[] { "All", "East", "North", "West" }, RowCaptions(grid));

				// 2020: All 16, East 15, West 1, North none. The parent stays on top, its children
				// are sorted among themselves, ascending and then descending.
				ClickElement(grid, ColumnHeaders(grid).Single(h => h.Header.Caption == "2020"));
				WaitIdle(grid);
				Assert.Equal(new[] { "All", "North", "West", "East" }, RowCaptions(grid));
				ClickElement(grid, ColumnHeaders(grid).Single(h => h.Header.Caption == "2020"));
				WaitIdle(grid);
				Assert.Equal(new[] { "All", "East", "West", "North" }, RowCaptions(grid));
			}
		}

		[Fact]
		public void CollapsingAColumnMemberAfterASortDropsTheSortOfTheColumnGone()
		{
			var errors = new List<Exception>();
			ThreadExceptionEventHandler onError = (sender, e) => errors.Add(e.Exception);
			Application.ThreadException += onError;
			try
			{
				using (var form = new Form { ClientSize = new Size(600, 400), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) })
				{
					var grid = ShowGrid(form, "[Region].[Region].[Region]", "[Year].[Year]");
					grid.UIElement.VerifyChildElements(true);
					// Here the only indicator is the Year hierarchy's All on the columns.
					ClickElement(grid, PivotGridTests.Elements<PivotGridExpansionIndicatorUIElement>(grid.UIElement).Single());
					WaitIdle(grid);
					Assert.Equal(new[] { "All", "2020", "2021" }, ColumnHeaders(grid).OrderBy(h => h.Rect.Left).Select(h => h.Header.Caption));

					// Sorted by 2021 (East 7, West 30, North 2), then the year's All collapsed by its indicator.
					ClickElement(grid, ColumnHeaders(grid).Single(h => h.Header.Caption == "2021"));
					WaitIdle(grid);
					// Ascending by 2021: North 2, East 7, West 30.
					Assert.Equal(new[] { "North", "East", "West" }, RowCaptions(grid));
					// Still the single column indicator; clicking it collapses 2020 and 2021 back
					// into All.
					ClickElement(grid, PivotGridTests.Elements<PivotGridExpansionIndicatorUIElement>(grid.UIElement).Single());
					WaitIdle(grid);
					grid.Refresh();
					RealInput.Pump();

					Assert.Empty(errors);
					Assert.Equal(new[] { "All" }, ColumnHeaders(grid).Select(h => h.Header.Caption));
					// With the sorted column gone, the sort is dropped and the rows return to
					// their unsorted order.
					Assert.Equal(0, grid.SortedColumns.Count);
					Assert.Equal(new[] { "East", "North", "West" }, RowCaptions(grid));
				}
			}
			finally
			{
				Application.ThreadException -= onError;
			}
		}
	}
}
