using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraDataGridView;
using Xunit;

namespace Win.Tests
{
	public class UltraCheckEditorColumnTests
	{
		// A grid whose check column is bound to a bool column holding true, false and null.
		static DataGridView MakeGrid(out UltraCheckEditorColumn column)
		{
			DataTable table = new DataTable();
			table.Columns.Add("Done", typeof(bool));
			table.Rows.Add(true);
			table.Rows.Add(false);
			table.Rows.Add(DBNull.Value);

			DataGridView grid = new DataGridView { AutoGenerateColumns = false, AllowUserToAddRows = false, Size = new Size(200, 150) };
			column = new UltraCheckEditorColumn { DataPropertyName = "Done", Name = "Done" };
			grid.Columns.Add(column);
			grid.DataSource = table;
			return grid;
		}

		[Fact]
		public void CellsShowTheBoundValuesAsCheckStates()
		{
			UltraCheckEditorColumn column;
			using (Form form = new Form())
			{
				DataGridView grid = MakeGrid(out column);
				form.Controls.Add(grid);
				form.Show();
				using (Bitmap bitmap = new Bitmap(grid.Width, grid.Height))
					grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));

				// The states the cells' check boxes are drawn with, read from the bound values through the editor.
				CheckEditor editor = (CheckEditor)column.Editor;
				CheckState[] shown = new CheckState[3];
				for (int row = 0; row < 3; row++)
					shown[row] = editor.GetOwnerCheckState(column.Owner, grid.Rows[row].Cells[0]);
				Assert.Equal(new[] { CheckState.Checked, CheckState.Unchecked, CheckState.Indeterminate }, shown);
			}
		}
	}
}
