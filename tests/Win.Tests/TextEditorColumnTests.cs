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
		internal class TextColumn : UltraTextEditorColumnBase
		{
			protected override EmbeddableEditorBase CreateEditor() { return new EditorWithText(this.Owner); }
			protected override UltraColumnBase.ColumnOwner CreateOwner() { return new TextOwner(this); }

			class TextOwner : UltraTextEditorColumnBase.ColumnOwner
			{
				public TextOwner(TextColumn column) : base(column) { }
			}
		}

		// A date column as an application defines one on UltraTextDropDownEditorColumnBase: a DateTimeEditor over the cells.
		internal class DateColumn : UltraTextDropDownEditorColumnBase
		{
			protected override EmbeddableEditorBase CreateEditor() { return new DateTimeEditor(this.Owner); }
			protected override UltraColumnBase.ColumnOwner CreateOwner() { return new DateOwner(this); }

			class DateOwner : UltraTextDropDownEditorColumnBase.ColumnOwner
			{
				public DateOwner(DateColumn column) : base(column) { }
			}
		}

		// A masked column as an application defines one on UltraMaskEditorColumnBase: an EditorWithMask over the cells.
		internal class MaskColumn : UltraMaskEditorColumnBase
		{
			protected override EmbeddableEditorBase CreateEditor() { return new EditorWithMask(this.Owner); }
			protected override UltraColumnBase.ColumnOwner CreateOwner() { return new MaskOwner(this); }

			class MaskOwner : UltraMaskEditorColumnBase.ColumnOwner
			{
				public MaskOwner(MaskColumn column) : base(column) { }
			}
		}

		/// <summary>
		/// Calls the cell's non-public handler that takes the event args and a row index. The
		/// lookup matches e's runtime type exactly, and any other type finds no method.
		/// </summary>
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
			// A second row shows that only the edited row changes.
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
				// The key down only starts editing, in the editor's text box hosted on the grid.
				CellKey(cell, "OnKeyDown", new KeyEventArgs(Keys.C));
				Assert.True(column.Editor.IsInEditMode);
				TextBox box = ((EditorWithText)column.Editor).TextBox;
				Assert.True(box.Visible);
				Assert.Same(grid, box.Parent);

				// The typed key replaces the selected text; the box puts it in the column's casing.
				CellKey(cell, "OnKeyPress", new KeyPressEventArgs('c'));
				// The key press put "c" in the box and "y" is typed into it; both come out upper
				// case: "CY".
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

				// DropDown refuses while the editor is not in edit mode; F2 starts editing.
				Assert.False(column.DropDown());
				DataGridViewCell cell = grid.Rows[0].Cells[0];
				grid.CurrentCell = cell;
				CellKey(cell, "OnKeyDown", new KeyEventArgs(Keys.F2));
				Assert.True(column.Editor.IsInEditMode);
				Assert.True(column.DropDown());

				var month = Assert.IsAssignableFrom<MonthDropDown>(DropDownManager.GetCurrentDropDownControl(grid));
				// The month opens on the cell's current value.
				Assert.Equal(new DateTime(2026, 5, 4), month.SelectionStart);
				month.SetDate(new DateTime(2026, 5, 9));
				// The day set before CloseUp is the one kept and committed.
				column.CloseUp();
				Assert.Null(DropDownManager.GetCurrentDropDownControl(grid));

				Assert.True(grid.EndEdit());
				Assert.Equal(new DateTime(2026, 5, 9), table.Rows[0]["Due"]);
			}
		}

		static void Raise(Control control, string method, EventArgs e)
		{
			control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		[Fact]
		public void AColourPickerColumnsCellDropsDownAPaletteAndTheSwatchClickedIsCommitted()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Colour", typeof(Color));
			table.Rows.Add(Color.Blue);

			using (var form = new Form())
			{
				var grid = new DataGridView { AutoGenerateColumns = false, AllowUserToAddRows = false, Size = new Size(250, 150) };
				var column = new UltraColorPickerColumn { DataPropertyName = "Colour", Name = "Colour" };
				grid.Columns.Add(column);
				grid.DataSource = table;
				form.Controls.Add(grid);
				form.Show();
				grid.Refresh();
				var events = new System.Collections.Generic.List<string>();
				column.AfterDropDown += (s, e) => events.Add("AfterDropDown");
				column.AfterCloseUp += (s, e) => events.Add("AfterCloseUp");

				DataGridViewCell cell = grid.Rows[0].Cells[0];
				grid.CurrentCell = cell;
				CellKey(cell, "OnKeyDown", new KeyEventArgs(Keys.F2));
				Assert.Equal("Blue", ((EditorWithText)column.Editor).TextBox.Text);
				Assert.True(column.DropDown());
				Control palette = DropDownManager.GetCurrentDropDownControl(grid);
				Assert.NotNull(palette);

				// The red swatch, found where the palette draws red.
				Point red = Point.Empty;
				using (var bitmap = new Bitmap(palette.Width, palette.Height))
				{
					palette.DrawToBitmap(bitmap, new Rectangle(Point.Empty, palette.Size));
					for (int y = 0; y < bitmap.Height && red.IsEmpty; y++)
						for (int x = 0; x < bitmap.Width && red.IsEmpty; x++)
							if (bitmap.GetPixel(x, y).ToArgb() == Color.Red.ToArgb())
								red = new Point(x + 2, y + 2);
				}
				// Fails if the palette draws no pure red.
				Assert.False(red.IsEmpty);
				var args = new MouseEventArgs(MouseButtons.Left, 1, red.X, red.Y, 0);
				Raise(palette, "OnMouseDown", args);
				Raise(palette, "OnMouseUp", args);
				// Down, up and click together pick the swatch and close the palette.
				Raise(palette, "OnClick", args);

				Assert.Null(DropDownManager.GetCurrentDropDownControl(grid));
				Assert.Equal("Red", ((EditorWithText)column.Editor).TextBox.Text);
				// Exactly one drop-down and one close-up.
				Assert.Equal(new[] { "AfterDropDown", "AfterCloseUp" }, events);
				Assert.True(grid.EndEdit());
				Assert.Equal(Color.Red, table.Rows[0]["Colour"]);
			}
		}

		[Fact]
		public void AMaskColumnsCellTakesTypedDigitsIntoItsMaskRefusesALetterAndCommitsTheRawText()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Phone", typeof(string));
			table.Rows.Add("");

			using (var form = new Form())
			{
				var grid = new DataGridView { AutoGenerateColumns = false, AllowUserToAddRows = false, Size = new Size(250, 150) };
				// Seven digit positions around a literal hyphen.
				var column = new MaskColumn { DataPropertyName = "Phone", Name = "Phone", MaskInput = "###-####" };
				grid.Columns.Add(column);
				grid.DataSource = table;
				form.Controls.Add(grid);
				form.Show();
				grid.Refresh();

				DataGridViewCell cell = grid.Rows[0].Cells[0];
				grid.CurrentCell = cell;
				CellKey(cell, "OnKeyDown", new KeyEventArgs(Keys.D5));
				Assert.True(column.Editor.IsInEditMode);
				// The key down inserts nothing and 'x' is refused by a digit position. The seven
				// digits left fill the mask: "555-1234".
				foreach (char c in "55x51234")
					CellKey(cell, "OnKeyPress", new KeyPressEventArgs(c));
				Assert.Equal("555-1234", column.Editor.CurrentEditText);

				Assert.True(grid.EndEdit());
				// The committed text leaves out the literal hyphen: "5551234".
				Assert.Equal("5551234", table.Rows[0]["Phone"]);
			}
		}
	}
}
