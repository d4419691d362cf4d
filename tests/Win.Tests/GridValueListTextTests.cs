using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Win.Tests
{
	public class GridValueListTextTests
	{
		// The columns of the screen between left and right (exclusive) where the text's ink shows.
		static int InkWidth(Bitmap screen, Rectangle cell, int right)
		{
			int first = -1, last = -1;
			for (int x = cell.Left; x < right; x++)
			{
				for (int y = cell.Top; y < cell.Bottom; y++)
				{
					Color c = screen.GetPixel(x, y);
					if (c.R + c.G + c.B < 300)
					{
						if (first < 0)
							first = x;
						last = x;
						break;
					}
				}
			}
			return first < 0 ? 0 : last - first + 1;
		}

		[Fact]
		public void ValueListCellShowsItsWholeItemTextBesideTheDropDownButton()
		{
			var table = new DataTable("Orders");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("FruitId", typeof(int));
			table.Rows.Add("Cherry", 3);
			table.AcceptChanges();
			var fruits = new ValueList();
			fruits.ValueListItems.Add(1, "Apple");
			fruits.ValueListItems.Add(3, "Cherry");
			// Placed at the screen's origin so the form lies inside the captured primary screen.
			using (var form = new Form { ClientSize = new Size(400, 200), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill };
				grid.InitializeLayout += (s, e) =>
				{
					e.Layout.Bands[0].Columns["FruitId"].ValueList = fruits;
					// Equal widths give both cells the same room.
					e.Layout.Bands[0].Columns["Name"].Width = 120;
					e.Layout.Bands[0].Columns["FruitId"].Width = 120;
				};
				grid.DataSource = table;
				form.Controls.Add(grid);
				form.Show();
				RealInput.Pump(300);

				UIElement root = grid.DisplayLayoutUIElement;
				root.VerifyChildElements(true);
				UltraGridRow row = grid.Rows[0];
				var plain = (CellUIElement)root.GetDescendant(typeof(CellUIElement), row.Cells["Name"]);
				var listed = (CellUIElement)root.GetDescendant(typeof(CellUIElement), row.Cells["FruitId"]);
				var button = (CellDropDownButtonUIElement)listed.GetDescendant(typeof(CellDropDownButtonUIElement));
				// Inside the borders, so border lines do not count as ink.
				Rectangle plainRect = grid.RectangleToScreen(plain.RectInsideBorders);
				Rectangle listedRect = grid.RectangleToScreen(listed.RectInsideBorders);
				// Only columns left of the button are measured in the value-list cell.
				int buttonLeft = grid.PointToScreen(button.Rect.Location).X;

				Rectangle bounds = Screen.PrimaryScreen.Bounds;
				// What is measured is the painted screen, so the form must be visible and
				// uncovered.
				using (var screen = new Bitmap(bounds.Width, bounds.Height))
				{
					using (Graphics g = Graphics.FromImage(screen))
						g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);

					// "Cherry" shows as wide left of the button as in a plain text cell: none of it is under the button.
					int whole = InkWidth(screen, plainRect, plainRect.Right);
					Assert.True(whole > 10);
					// One pixel of tolerance either way.
					Assert.InRange(InkWidth(screen, listedRect, buttonLeft), whole - 1, whole + 1);
				}
			}
		}
	}
}
