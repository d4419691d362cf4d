using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraDataGridView;
using Xunit;
using TextColumn = Win.Tests.TextEditorColumnTests.TextColumn;
using DateColumn = Win.Tests.TextEditorColumnTests.DateColumn;
using MaskColumn = Win.Tests.TextEditorColumnTests.MaskColumn;

namespace Win.Tests
{
	// UltraDataGridView columns in a DataGridView on a shown form, drawn on the screen and given the X server's real keys and pointer.
	public class DataGridViewColumnTests
	{
		// A grid of the given column over the table, on a form shown at the screen's top left.
		static DataGridView Show(Form form, DataGridViewColumn column, DataTable table)
		{
			// With no new-row line, the grid's rows match the table's rows one to one.
			var grid = new DataGridView { AutoGenerateColumns = false, AllowUserToAddRows = false, Size = new Size(300, 160) };
			grid.Columns.Add(column);
			grid.DataSource = table;
			form.StartPosition = FormStartPosition.Manual;
			// A fixed position keeps the grid on screen, where CopyFromScreen and the real pointer
			// and keys reach it.
			form.Location = new Point(40, 40);
			form.ClientSize = new Size(320, 180);
			form.Controls.Add(grid);
			form.Show();
			// Lets the window map and paint before any input or screen capture.
			RealInput.Pump(200);
			return grid;
		}

		// Makes the cell current and gives the grid the keyboard (the pointer rests over the grid's empty area).
		static void Select(DataGridView grid, DataGridViewCell cell)
		{
			RealInput.MoveTo(grid.PointToScreen(new Point(grid.Width - 20, grid.Height - 20)));
			grid.Focus();
			grid.CurrentCell = cell;
			RealInput.Pump(100);
		}

		/// <summary>
		/// Counts pixels with brightness under 0.3, which on the white cells is essentially the
		/// text.
		/// </summary>
		static int DarkPixels(Bitmap screen, Rectangle rect)
		{
			int dark = 0;
			for (int y = rect.Top; y < rect.Bottom; y++)
				for (int x = rect.Left; x < rect.Right; x++)
					if (screen.GetPixel(x, y).GetBrightness() < 0.3f)
						dark++;
			return dark;
		}

		[Fact]
		public void EveryCellOfAnUltraColumnIsDrawnAndTheHeaderShowsItsText()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Name", typeof(string));
			// Wide letters give each cell plenty of dark pixels, well over the threshold of 10.
			table.Rows.Add("WWWW");
			table.Rows.Add("MMMM");
			table.Rows.Add("HHHH");

			using (var form = new Form())
			{
				var column = new TextColumn { DataPropertyName = "Name", Name = "Name", HeaderText = "NAMES", Width = 150 };
				DataGridView grid = Show(form, column, table);
				// Clearing the selection means no cell is drawn in selection colors. Only text
				// then darkens the cells.
				grid.ClearSelection();
				grid.Refresh();
				RealInput.Pump(200);

				Rectangle onScreen = grid.RectangleToScreen(grid.ClientRectangle);
				using (var screen = new Bitmap(onScreen.Width, onScreen.Height))
				{
					using (Graphics g = Graphics.FromImage(screen))
						g.CopyFromScreen(onScreen.Location, Point.Empty, onScreen.Size);

					// Row index -1 is the column header.
					Rectangle header = grid.GetCellDisplayRectangle(0, -1, true);
					// Shrinking the rectangle keeps the dark grid lines out of the count.
					header.Inflate(-3, -3);
					Assert.True(DarkPixels(screen, header) > 10, "the header's text");
					for (int row = 0; row < 3; row++)
					{
						Rectangle cell = grid.GetCellDisplayRectangle(0, row, true);
						cell.Inflate(-2, -2);
						Assert.True(DarkPixels(screen, cell) > 10, "row " + row + "'s text");
					}
				}
			}
		}

		[Fact]
		public void ALetterOrF2OnASelectedCellStartsItsEditAndTheLetterIsTyped()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Name", typeof(string));
			table.Rows.Add("ann");
			table.Rows.Add("bo");

			using (var form = new Form())
			{
				var column = new TextColumn { DataPropertyName = "Name", Name = "Name" };
				DataGridView grid = Show(form, column, table);

				Select(grid, grid.Rows[1].Cells[0]);
				RealInput.Keys("k");
				// The typed letter starts the edit and replaces the old value.
				Assert.True(column.Editor.IsInEditMode);
				Assert.Equal("k", ((EditorWithText)column.Editor).TextBox.Text);
				Assert.True(grid.EndEdit());
				Assert.Equal("k", table.Rows[1]["Name"]);

				Select(grid, grid.Rows[0].Cells[0]);
				// F2 starts the edit with the existing text kept.
				RealInput.Keys("F2");
				Assert.True(column.Editor.IsInEditMode);
				Assert.True(grid.IsCurrentCellInEditMode);
				Assert.Equal("ann", ((EditorWithText)column.Editor).TextBox.Text);
			}
		}

		[Fact]
		public void DigitsTypedOnASelectedMaskCellStartItsEditAndFillTheMask()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Phone", typeof(string));
			table.Rows.Add("");

			using (var form = new Form())
			{
				var column = new MaskColumn { DataPropertyName = "Phone", Name = "Phone", MaskInput = "###-####" };
				DataGridView grid = Show(form, column, table);

				Select(grid, grid.Rows[0].Cells[0]);
				foreach (string digit in new[] { "5", "5", "5", "1", "2" })
					RealInput.Keys(digit);
				Assert.True(column.Editor.IsInEditMode);
				// The literal '-' is filled in by the mask. The two remaining digit places show as
				// underscores.
				Assert.Equal("555-12__", column.Editor.CurrentEditText);
			}
		}

		[Fact]
		public void EscapeInADateCellEndsTheEditorsEditAndHidesItsTextBox()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Due", typeof(DateTime));
			table.Rows.Add(new DateTime(2026, 5, 4));

			using (var form = new Form())
			{
				var column = new DateColumn { DataPropertyName = "Due", Name = "Due" };
				DataGridView grid = Show(form, column, table);

				Select(grid, grid.Rows[0].Cells[0]);
				RealInput.Keys("F2");
				Assert.True(column.Editor.IsInEditMode);
				TextBox box = ((EditorWithText)column.Editor).TextBox;
				Assert.True(box.Visible);

				RealInput.Keys("Escape");
				Assert.False(grid.IsCurrentCellInEditMode);
				Assert.False(column.Editor.IsInEditMode);
				Assert.False(box.Visible);
				// Escape cancels the edit, so the table still holds the original date.
				Assert.Equal(new DateTime(2026, 5, 4), table.Rows[0]["Due"]);
			}
		}

		static ToolStripItem Item(EditorWithMask editor, string text)
		{
			foreach (ToolStripItem i in editor.EditMenu.Items)
				if (i.Text.Replace("&", "") == text)
					return i;
			return null;
		}

		[Fact]
		public void SelectAllFromAMaskCellsMenuSurvivesTheNextRightClickSoCutAndCopyAreOn()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Phone", typeof(string));
			table.Rows.Add("5551234");

			using (var form = new Form())
			{
				var column = new MaskColumn { DataPropertyName = "Phone", Name = "Phone", MaskInput = "###-####" };
				DataGridView grid = Show(form, column, table);

				Select(grid, grid.Rows[0].Cells[0]);
				RealInput.Keys("F2");
				var editor = (EditorWithMask)column.Editor;
				Assert.True(editor.IsInEditMode);

				Rectangle cell = grid.GetCellDisplayRectangle(0, 0, true);
				Point inCell = new Point(cell.X + 20, cell.Y + cell.Height / 2);
				// Button 3 is the X server's right button, which opens the editor's edit menu.
				RealInput.Click(grid, inCell, 3);
				Assert.True(editor.EditMenu.Visible);
				// Nothing is selected yet, so Copy is off.
				Assert.False(Item(editor, "Copy").Enabled);
				Item(editor, "Select All").PerformClick();
				editor.EditMenu.Close();
				RealInput.Pump(100);

				// This right-click must keep the Select All selection, which turns Cut and Copy
				// on.
				RealInput.Click(grid, inCell, 3);
				Assert.True(editor.EditMenu.Visible);
				Assert.True(Item(editor, "Cut").Enabled);
				Assert.True(Item(editor, "Copy").Enabled);
				editor.EditMenu.Close();
			}
		}
	}
}
