using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraDataGridView;
using Xunit;
using TextColumn = Win.Tests.TextEditorColumnTests.TextColumn;
using DateColumn = Win.Tests.TextEditorColumnTests.DateColumn;

namespace Win.Tests
{
	// F2 on a cell whose edit Escape cancelled starts its edit again, as in a plain text column, with real keys.
	public class F2AfterEscapeTests
	{
		// A grid of the two columns over the table on a shown form; the first cell is current and the grid has the keys.
		static DataGridView Show(Form form, DataTable table, params DataGridViewColumn[] columns)
		{
			// Without the new-row line, the table's one row is the only row.
			var grid = new DataGridView { AutoGenerateColumns = false, AllowUserToAddRows = false, Size = new Size(300, 160) };
			grid.Columns.AddRange(columns);
			grid.DataSource = table;
			form.StartPosition = FormStartPosition.Manual;
			form.Location = new Point(40, 40);
			form.ClientSize = new Size(320, 180);
			form.Controls.Add(grid);
			form.Show();
			RealInput.Pump(200);
			RealInput.MoveTo(grid.PointToScreen(new Point(grid.Width - 20, grid.Height - 20)));
			// The grid must have the focus so the real keys reach it.
			grid.Focus();
			RealInput.Pump(100);
			return grid;
		}

		[Fact]
		public void F2AfterEscapeEditsTheTextAndTheDateCellAgain()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Due", typeof(DateTime));
			table.Rows.Add("ann", new DateTime(2026, 5, 4));

			using (var form = new Form())
			{
				var text = new TextColumn { DataPropertyName = "Name", Name = "Name" };
				var date = new DateColumn { DataPropertyName = "Due", Name = "Due" };
				DataGridView grid = Show(form, table, text, date);

				grid.CurrentCell = grid.Rows[0].Cells[0];
				RealInput.Keys("F2");
				RealInput.Keys("x");
				// Escape cancels the edit, so the typed "x" never reaches the table.
				RealInput.Keys("Escape");
				Assert.False(text.Editor.IsInEditMode);
				Assert.Equal("ann", table.Rows[0]["Name"]);
				RealInput.Keys("F2");
				Assert.True(grid.IsCurrentCellInEditMode);
				Assert.True(text.Editor.IsInEditMode);
				RealInput.Keys("y");
				// The appended "y" shows that F2 put the caret after the existing text.
				Assert.Equal("anny", ((EditorWithText)text.Editor).TextBox.Text);
				Assert.True(grid.EndEdit());
				Assert.Equal("anny", table.Rows[0]["Name"]);

				grid.CurrentCell = grid.Rows[0].Cells[1];
				RealInput.Pump(100);
				RealInput.Keys("F2");
				TextBox box = ((EditorWithText)date.Editor).TextBox;
				// The shown text is read back, not assumed, because its format comes from the
				// column's editor.
				string shown = box.Text;
				RealInput.Keys("1");
				Assert.Equal(shown + "1", box.Text);
				RealInput.Keys("Escape");
				Assert.False(date.Editor.IsInEditMode);
				// After Escape, the editor's text box is hidden as well as out of edit mode.
				Assert.False(box.Visible);
				RealInput.Keys("F2");
				Assert.True(grid.IsCurrentCellInEditMode);
				Assert.True(date.Editor.IsInEditMode);
				Assert.True(box.Visible);
				RealInput.Keys("7");
				Assert.Equal(shown + "7", box.Text);
				// The "7" is still an open edit, so the table keeps the original date.
				Assert.Equal(new DateTime(2026, 5, 4), table.Rows[0]["Due"]);
			}
		}
	}
}
