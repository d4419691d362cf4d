using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Win.Tests
{
	public class GridValueListCellTests
	{
		/// <summary>
		/// Cached once; WndProc is protected on Control.
		/// </summary>
		static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

		static void Send(Control control, int msg, IntPtr wParam, Point point)
		{
			// Mouse messages carry client coordinates in lParam: Y in the high word, X in the low
			// 16 bits. E.g. (20, 5) gives 0x00050014. The mask keeps a negative X out of the Y
			// bits.
			Message m = Message.Create(control.Handle, msg, wParam, (IntPtr)((point.Y << 16) | (point.X & 0xFFFF)));
			wndProc.Invoke(control, new object[] { m });
		}

		static void Click(Control control, Point point)
		{
			// WM_MOUSEMOVE, WM_LBUTTONDOWN with MK_LBUTTON, then WM_LBUTTONUP. Going through
			// WndProc lets the control raise its mouse and click events as for real input.
			Send(control, 0x0200, IntPtr.Zero, point);
			Send(control, 0x0201, (IntPtr)1, point);
			Send(control, 0x0202, IntPtr.Zero, point);
			for (int i = 0; i < 5; i++)
			{
				Thread.Sleep(20);
				Application.DoEvents();
			}
		}

		[Fact]
		public void ValueListCellShowsItemTextAndItsDropDownButtonPicksAnItemAsTheValue()
		{
			var table = new DataTable("Orders");
			table.Columns.Add("Item", typeof(string));
			table.Columns.Add("FruitId", typeof(int));
			table.Rows.Add("First", 1);
			table.AcceptChanges();
			var fruits = new ValueList();
			fruits.ValueListItems.Add(1, "Apple");
			fruits.ValueListItems.Add(2, "Banana");
			fruits.ValueListItems.Add(3, "Cherry");
			using (var form = new Form { ClientSize = new Size(400, 200) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill };
				grid.InitializeLayout += (s, e) => e.Layout.Bands[0].Columns["FruitId"].ValueList = fruits;
				grid.DataSource = table;
				form.Controls.Add(grid);
				form.Show();
				Application.DoEvents();

				UltraGridCell cell = grid.Rows[0].Cells["FruitId"];
				Assert.Equal("Apple", cell.Text);
				UIElement root = grid.DisplayLayoutUIElement;
				root.VerifyChildElements(true);
				var button = (CellDropDownButtonUIElement)root.GetDescendant(typeof(CellDropDownButtonUIElement), cell);
				Rectangle rect = button.Rect;
				Click(grid, new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2));
				Assert.True(fruits.IsDroppedDown);

				// The third row of the list is Cherry: a click makes it the cell's value.
				Control list = DropDownManager.GetCurrentDropDownControl(grid);
				// The list's height, less a pixel at top and bottom, split over three items. E.g.
				// 62 px gives 20 per item, and the click at 1 + 40 + 10 = 51 hits the third item.
				int rowHeight = (list.ClientSize.Height - 2) / 3;
				Click(list, new Point(20, 1 + rowHeight * 2 + rowHeight / 2));
				Assert.False(fruits.IsDroppedDown);
				Assert.Equal(3, cell.Value);
				Assert.Equal("Cherry", cell.Text);
				// The data source has it when the row is left.
				grid.ActiveRow = null;
				Assert.Equal(3, table.Rows[0]["FruitId"]);
			}
		}
	}
}
