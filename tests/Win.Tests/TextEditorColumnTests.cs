using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraDataGridView;
using Xunit;

namespace Win.Tests
{
	public class TextEditorColumnTests
	{
		// A text column as an application defines one on UltraTextEditorColumnBase: an EditorWithText over the cells.
		class TextColumn : UltraTextEditorColumnBase
		{
			protected override EmbeddableEditorBase CreateEditor() { return new EditorWithText(this.Owner); }
			protected override UltraColumnBase.ColumnOwner CreateOwner() { return new TextOwner(this); }

			class TextOwner : UltraTextEditorColumnBase.ColumnOwner
			{
				public TextOwner(TextColumn column) : base(column) { }
			}
		}

		// A date column as an application defines one on UltraTextDropDownEditorColumnBase: a DateTimeEditor over the cells.
		class DateColumn : UltraTextDropDownEditorColumnBase
		{
			protected override EmbeddableEditorBase CreateEditor() { return new DateTimeEditor(this.Owner); }
			protected override UltraColumnBase.ColumnOwner CreateOwner() { return new DateOwner(this); }

			class DateOwner : UltraTextDropDownEditorColumnBase.ColumnOwner
			{
				public DateOwner(DateColumn column) : base(column) { }
			}
		}

		static void CellKey(DataGridViewCell cell, string method, EventArgs e)
		{
			cell.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType(), typeof(int) }, null)
				.Invoke(cell, new object[] { e, cell.RowIndex });
		}

		[Fact]
		public void AKeyTypedOnACellStartsEditingInTheEditorsTextBoxAndTheTextIsCommittedInTheColumnsCasing()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Name", typeof(string));
			table.Rows.Add("ann");
			table.Rows.Add("bo");

			using (var form = new Form())
			{
				var grid = new DataGridView { AutoGenerateColumns = false, AllowUserToAddRows = false, Size = new Size(250, 150) };
				var column = new TextColumn { DataPropertyName = "Name", Name = "Name", CharacterCasing = CharacterCasing.Upper };
				grid.Columns.Add(column);
				grid.DataSource = table;
				form.Controls.Add(grid);
				form.Show();
				grid.Refresh();

				DataGridViewCell cell = grid.Rows[1].Cells[0];
				grid.CurrentCell = cell;
				CellKey(cell, "OnKeyDown", new KeyEventArgs(Keys.C));
				Assert.True(column.Editor.IsInEditMode);
				TextBox box = ((EditorWithText)column.Editor).TextBox;
				Assert.True(box.Visible);
				Assert.Same(grid, box.Parent);

				// The typed key replaces the selected text; the box puts it in the column's casing.
				CellKey(cell, "OnKeyPress", new KeyPressEventArgs('c'));
				TextEditorTests.Type(box, "y");
				Assert.Equal("CY", box.Text);

				Assert.True(grid.EndEdit());
				Assert.False(column.Editor.IsInEditMode);
				Assert.Equal("CY", table.Rows[1]["Name"]);
				Assert.Equal("ann", table.Rows[0]["Name"]);
			}
		}

		[Fact]
		public void ADropDownColumnsCellDropsDownItsEditorsMonthAndTheDayPickedIsCommitted()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Due", typeof(DateTime));
			table.Rows.Add(new DateTime(2026, 5, 4));

			using (var form = new Form())
			{
				var grid = new DataGridView { AutoGenerateColumns = false, AllowUserToAddRows = false, Size = new Size(250, 150) };
				var column = new DateColumn { DataPropertyName = "Due", Name = "Due" };
				grid.Columns.Add(column);
				grid.DataSource = table;
				form.Controls.Add(grid);
				form.Show();
				grid.Refresh();

				Assert.False(column.DropDown());
				DataGridViewCell cell = grid.Rows[0].Cells[0];
				grid.CurrentCell = cell;
				CellKey(cell, "OnKeyDown", new KeyEventArgs(Keys.F2));
				Assert.True(column.Editor.IsInEditMode);
				Assert.True(column.DropDown());

				var month = Assert.IsAssignableFrom<MonthDropDown>(DropDownManager.GetCurrentDropDownControl(grid));
				Assert.Equal(new DateTime(2026, 5, 4), month.SelectionStart);
				month.SetDate(new DateTime(2026, 5, 9));
				column.CloseUp();
				Assert.Null(DropDownManager.GetCurrentDropDownControl(grid));

				Assert.True(grid.EndEdit());
				Assert.Equal(new DateTime(2026, 5, 9), table.Rows[0]["Due"]);
			}
		}
	}
}
