using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraDataGridView;
using Xunit;

namespace Win.Tests
{
	public class MaskedEditContextMenuTests
	{
		/// <summary>
		/// A column on UltraMaskEditorColumnBase that supplies an EditorWithMask over its owner and
		/// its own MaskOwner.
		/// </summary>
		class MaskColumn : UltraMaskEditorColumnBase
		{
			protected override EmbeddableEditorBase CreateEditor() { return new EditorWithMask(this.Owner); }
			protected override UltraColumnBase.ColumnOwner CreateOwner() { return new MaskOwner(this); }

			class MaskOwner : UltraMaskEditorColumnBase.ColumnOwner
			{
				public MaskOwner(MaskColumn column) : base(column) { }
			}
		}

		/// <summary>
		/// Invokes the non-public instance method of the cell's runtime type that takes one
		/// argument of exactly e's type. If no such overload exists, GetMethod returns null and
		/// Invoke throws.
		/// </summary>
		static void Cell(DataGridViewCell cell, string method, object e)
		{
			cell.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(cell, new[] { e });
		}

		// A right click on the cell being edited opens the editor's menu; returns its item of that text.
		static ToolStripItem RightClick(DataGridViewCell cell, EditorWithMask editor, string item)
		{
			var e = new DataGridViewCellMouseEventArgs(cell.ColumnIndex, cell.RowIndex, 10, 5, new MouseEventArgs(MouseButtons.Right, 1, 10, 5, 0));
			Cell(cell, "OnMouseDown", e);
			Cell(cell, "OnMouseUp", e);
			Assert.True(editor.EditMenu.Visible);
			foreach (ToolStripItem i in editor.EditMenu.Items)
				if (i.Text.Replace("&", "") == item)
					return i;
			// Null when no item has that text, so a misspelt name fails at the caller's property
			// access.
			return null;
		}

		[Fact]
		public void TheMaskedCellsRightClickMenuSelectsAllCutsAndPastesTheMasksText()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Phone", typeof(string));
			table.Rows.Add("5551234");

			using (var form = new Form())
			{
				var grid = new DataGridView { AutoGenerateColumns = false, AllowUserToAddRows = false, Size = new Size(250, 150) };
				var column = new MaskColumn { DataPropertyName = "Phone", Name = "Phone", MaskInput = "###-####" };
				grid.Columns.Add(column);
				grid.DataSource = table;
				form.Controls.Add(grid);
				form.Show();
				grid.Refresh();

				DataGridViewCell cell = grid.Rows[0].Cells[0];
				grid.CurrentCell = cell;
				// This overload takes the event and the row index. F2 begins the edit that the
				// right clicks below need.
				cell.GetType().GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(KeyEventArgs), typeof(int) }, null)
					.Invoke(cell, new object[] { new KeyEventArgs(Keys.F2), 0 });
				var editor = (EditorWithMask)column.Editor;
				Assert.True(editor.IsInEditMode);

				// Nothing is selected yet: Cut and Copy are off, Select All is on.
				Assert.False(RightClick(cell, editor, "Cut").Enabled);
				Assert.False(RightClick(cell, editor, "Copy").Enabled);
				RightClick(cell, editor, "Select All").PerformClick();

				ToolStripItem cut = RightClick(cell, editor, "Cut");
				Assert.True(cut.Enabled);
				cut.PerformClick();
				// Cut takes the whole masked text, literal included, and leaves only prompts and
				// literals in the editor.
				Assert.Equal("555-1234", Clipboard.GetText());
				Assert.Equal("___-____", editor.CurrentEditText);

				RightClick(cell, editor, "Paste").PerformClick();
				Assert.Equal("555-1234", editor.CurrentEditText);
				editor.EditMenu.Close();

				Assert.True(grid.EndEdit());
				// The committed value holds no "-", so the mask's literals do not reach the bound
				// column.
				Assert.Equal("5551234", table.Rows[0]["Phone"]);
			}
		}
	}
}
