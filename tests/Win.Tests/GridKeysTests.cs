using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Win.Tests
{
	public class GridKeysTests
	{
		static DataTable Items(int count)
		{
			var table = new DataTable("Items");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Stock", typeof(int));
			table.Columns.Add("Note", typeof(string));
			for (int i = 0; i < count; i++)
				table.Rows.Add("Item" + i, i, "N" + i);
			table.AcceptChanges();
			return table;
		}

		static Point Center(Rectangle rect)
		{
			return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
		}

		static UIElement Element(UltraGrid grid, System.Type type, object context)
		{
			UIElement root = grid.DisplayLayoutUIElement;
			root.VerifyChildElements(true);
			return root.GetDescendant(type, context);
		}

		static string At(UltraGrid grid)
		{
			return grid.ActiveRow.Index + ":" + (grid.ActiveCell == null ? "-" : grid.ActiveCell.Column.Key);
		}

		[Fact]
		public void HomeEndPageAndCtrlHomeEndMoveTheActiveCellOrRowAndShowIt()
		{
			DataTable table = Items(30);
			using (var form = new Form { ClientSize = new Size(400, 200) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill, DataSource = table };
				form.Controls.Add(grid);
				form.Show();
				RealInput.Pump();

				// A clicked cell edits; Escape ends the edit and the keys move the active cell.
				RealInput.Click(grid, Center(Element(grid, typeof(CellUIElement), grid.Rows[1].Cells["Stock"]).Rect));
				RealInput.Keys("Escape");
				Assert.False(grid.IsInEditMode);

				// End: the row's last cell; again: the band's last row, scrolled into view.
				RealInput.Keys("End");
				Assert.Equal("1:Note", At(grid));
				RealInput.Keys("End");
				Assert.Equal("29:Note", At(grid));
				Assert.NotNull(Element(grid, typeof(RowUIElement), grid.Rows[29]));
				// Home: the row's first cell; again: the band's first row.
				RealInput.Keys("Home");
				Assert.Equal("29:Name", At(grid));
				RealInput.Keys("Home");
				Assert.Equal("0:Name", At(grid));
				Assert.NotNull(Element(grid, typeof(RowUIElement), grid.Rows[0]));

				// Page Down goes a page of rows on in the same column, and shows its row; Page Up comes back.
				RealInput.Click(grid, Center(Element(grid, typeof(CellUIElement), grid.Rows[1].Cells["Stock"]).Rect));
				RealInput.Keys("Escape");
				RealInput.Keys("Next");
				int paged = grid.ActiveRow.Index;
				Assert.True(paged > 2, "Page Down stayed at row " + paged);
				Assert.Equal("Stock", grid.ActiveCell.Column.Key);
				Assert.NotNull(Element(grid, typeof(RowUIElement), grid.Rows[paged]));
				RealInput.Keys("Prior");
				Assert.Equal("1:Stock", At(grid));

				// Ctrl+End: the grid's last cell; Ctrl+Home: its first.
				RealInput.Keys("Control_L", "End");
				Assert.Equal("29:Note", At(grid));
				RealInput.Keys("Control_L", "Home");
				Assert.Equal("0:Name", At(grid));

				// A row activated by its selector (no active cell) moves as a row.
				RealInput.Click(grid, Center(Element(grid, typeof(RowSelectorUIElement), grid.Rows[2]).Rect));
				Assert.Equal("2:-", At(grid));
				RealInput.Keys("End");
				Assert.Equal("29:-", At(grid));
				RealInput.Keys("Prior");
				Assert.Equal(29 - (paged - 1), grid.ActiveRow.Index);
				RealInput.Keys("Home");
				Assert.Equal("0:-", At(grid));
				RealInput.Keys("Next");
				Assert.Equal(paged - 1 + ":-", At(grid));
				RealInput.Keys("Control_L", "End");
				Assert.Equal("29:-", At(grid));
				RealInput.Keys("Control_L", "Home");
				Assert.Equal("0:-", At(grid));
				RealInput.Keys("Tab");
				Assert.Equal("1:-", At(grid));
			}
		}
	}
}
