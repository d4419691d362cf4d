using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling.Runtime.Canvases;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace AppStylist.Tests
{
	// The grid canvas opened as the dialog opens it, and its options control (GridOptions)
	// changing the canvas's grid.
	public class GridCanvasOptionsTests
	{
		static List<UIElement> Drawn(UltraGrid grid)
		{
			Application.DoEvents();
			UIElement root = grid.DisplayLayoutUIElement;
			root.VerifyChildElements(true);
			var found = new List<UIElement>();
			var stack = new Stack<UIElement>();
			stack.Push(root);
			while (stack.Count > 0)
			{
				UIElement e = stack.Pop();
				found.Add(e);
				foreach (UIElement child in e.ChildElements)
					stack.Push(child);
			}
			return found;
		}

		// Opens the canvas as the dialog does, with the options as the dialog loads them and the
		// grid's at their defaults (the flat view).
		static WinGridCanvas Open(out Control options, out UltraGrid grid)
		{
			Rectangle screen = Screen.PrimaryScreen.Bounds;
			Cursor.Position = new Point(screen.Right - 1, screen.Bottom - 1);
			if (CanvasBase.CanvasOptions == null)
			{
				var loaded = new Infragistics.Win.AppStylistOptions();
				loaded.Load();
				CanvasBase.CanvasOptions = loaded;
			}
			CanvasBase.CanvasOptions.ResetSection("GridCanvas");
			var canvas = new WinGridCanvas();
			canvas.CanLoadUserControlsOverride = true;
			canvas.Show();
			Assert.True(canvas.LoadUserControls());
			options = canvas.OptionsControl;
			grid = canvas.pnlMain.Controls.OfType<UltraGrid>().Single();
			return canvas;
		}

		[Fact]
		public void GridOptionsHierarchicalViewGivesTheCanvasGridsRowsTheirChildRows()
		{
			Control options;
			UltraGrid grid;
			using (Open(out options, out grid))
			{
				// The sample rows are shown, flat: no row can be expanded.
				List<UIElement> drawn = Drawn(grid);
				Assert.Equal(20, grid.Rows.Count);
				Assert.Contains(drawn.OfType<CellUIElement>(), c => c.Cell.Text == "Alpha 1");
				Assert.Empty(drawn.OfType<ExpansionIndicatorUIElement>());
				// Stretched to fill (the default): the first row's cells reach the grid's right edge.
				Assert.Equal(grid.DisplayLayoutUIElement.RectInsideBorders.Right, drawn.OfType<CellUIElement>().Where(c => c.Cell.Row == grid.Rows[0]).Max(c => c.Rect.Right));

				var optView = (UltraOptionSet)options.Controls.Find("optView", true).Single();
				optView.CheckedIndex = optView.Items.Cast<ValueListItem>().ToList().FindIndex(i => i.DisplayText == "Hierarchical");

				Assert.Equal(ViewStyle.MultiBand, grid.DisplayLayout.ViewStyle);
				Assert.Equal("Hierarchical", CanvasBase.CanvasOptions.Grid_View);
				grid.Rows[0].Expanded = true;
				drawn = Drawn(grid);
				Assert.NotEmpty(drawn.OfType<ExpansionIndicatorUIElement>());
				Assert.Equal(3, drawn.OfType<RowUIElement>().Count(r => r.Row.Band.Index == 1));
			}
		}

		[Fact]
		public void EmptyMessageChoicesUnbindFilterOutAndBringBackTheSampleRows()
		{
			Control options;
			UltraGrid grid;
			using (Open(out options, out grid))
			{
				var optEmpty = (UltraOptionSet)options.Controls.Find("optEmptyMessages", true).Single();
				// No data source: the grid is unbound and shows no rows.
				optEmpty.CheckedIndex = 1;
				Assert.Null(grid.DataSource);
				Assert.Empty(Drawn(grid).OfType<RowUIElement>());
				// No visible rows: bound to 30 new sample rows, every one filtered out.
				optEmpty.CheckedIndex = 2;
				Assert.Equal(30, grid.Rows.Count);
				Assert.Empty(Drawn(grid).OfType<RowUIElement>());
				// None: the filter is cleared and the rows show again.
				optEmpty.CheckedIndex = 0;
				Assert.NotEmpty(Drawn(grid).OfType<RowUIElement>());
				Assert.True(CanvasBase.CanvasOptions.Grid_ShowNoVisibleRowsEmptyMessage == false);
			}
		}
	}
}
