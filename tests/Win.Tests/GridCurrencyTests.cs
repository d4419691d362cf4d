using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Win.Tests
{
	public class GridCurrencyTests
	{
		static DataTable Fruits()
		{
			var table = new DataTable("Fruits");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Stock", typeof(int));
			table.Rows.Add("Apple", 4);
			table.Rows.Add("Banana", 7);
			table.Rows.Add("Cherry", 9);
			table.AcceptChanges();
			return table;
		}

		/// <summary>
		/// The elements are verified first so their rects match the current layout.
		/// </summary>
		static Rectangle CellRect(UltraGrid grid, UltraGridRow row, string column)
		{
			UIElement root = grid.DisplayLayoutUIElement;
			root.VerifyChildElements(true);
			return root.GetDescendant(typeof(CellUIElement), row.Cells[column]).Rect;
		}

		[Fact]
		public void ClickedRowMovesTheBindingsPositionAndAPositionMovedElsewhereActivatesItsRow()
		{
			DataTable table = Fruits();
			using (var form = new Form { ClientSize = new Size(400, 200) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill, DataSource = table };
				grid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
				var name = new TextBox { Dock = DockStyle.Bottom };
				name.DataBindings.Add("Text", table, "Name");
				form.Controls.Add(grid);
				form.Controls.Add(name);
				form.Show();
				RealInput.Pump();
				// The binding starts at position 0, the first row.
				Assert.Equal("Apple", name.Text);

				// A click on the second row moves the bound text box to it.
				Rectangle cell = CellRect(grid, grid.Rows[1], "Stock");
				RealInput.Click(grid, new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
				Assert.Same(grid.Rows[1], grid.ActiveRow);
				// The form's BindingContext yields the one CurrencyManager that the text box and
				// the grid share for the table.
				CurrencyManager manager = (CurrencyManager)form.BindingContext[table];
				Assert.Equal(1, manager.Position);
				Assert.Equal("Banana", name.Text);

				// The position moved by other code activates the row of its item.
				manager.Position = 2;
				Assert.Same(grid.Rows[2], grid.ActiveRow);

				// A grid that does not sync leaves both alone.
				grid.SyncWithCurrencyManager = false;
				grid.ActiveRow = grid.Rows[0];
				// With sync off, activating a row leaves the position at 2.
				Assert.Equal(2, manager.Position);
				manager.Position = 1;
				Assert.Same(grid.Rows[0], grid.ActiveRow);
			}
		}
	}
}
