using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraDataGridView;
using Xunit;

namespace Win.Tests
{
	// A FontNameEditor over the cells of a DataGridView column, whose control is no Ultra control.
	public class FontNameColumnTests
	{
		/// <summary>
		/// A DataGridView column whose cells are edited through a FontNameEditor. The editor is
		/// built on this.Owner, which CreateOwner supplies as a FontOwner.
		/// </summary>
		class FontColumn : UltraTextDropDownEditorColumnBase
		{
			protected override EmbeddableEditorBase CreateEditor() { return new FontNameEditor(this.Owner); }
			protected override UltraColumnBase.ColumnOwner CreateOwner() { return new FontOwner(this); }

			class FontOwner : UltraTextDropDownEditorColumnBase.ColumnOwner
			{
				public FontOwner(FontColumn column) : base(column) { }
			}
		}

		[Fact]
		public void AFontNameCellDropsItsListDownInAPlainDataGridView()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Font", typeof(string));
			// One row holding the default font's family name, so Rows[0] below exists.
			table.Rows.Add(SystemFonts.DefaultFont.FontFamily.Name);

			using (var form = new Form())
			{
				// AllowUserToAddRows is off so the grid adds no extra new row after the bound one.
				var grid = new DataGridView { AutoGenerateColumns = false, AllowUserToAddRows = false, Size = new Size(250, 150) };
				var column = new FontColumn { DataPropertyName = "Font", Name = "Font", Width = 180 };
				grid.Columns.Add(column);
				grid.DataSource = table;
				form.Controls.Add(grid);
				form.Show();
				grid.Refresh();

				DataGridViewCell cell = grid.Rows[0].Cells[0];
				grid.CurrentCell = cell;
				// The cell's non-public OnKeyDown(KeyEventArgs, int) is given F2 directly, so
				// editing starts without real keyboard input.
				cell.GetType().GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(KeyEventArgs), typeof(int) }, null)
					.Invoke(cell, new object[] { new KeyEventArgs(Keys.F2), 0 });
				Assert.True(column.Editor.IsInEditMode);

				Assert.True(column.DropDown());
				// DoEvents lets the list show before it is looked up.
				Application.DoEvents();
				Control list = DropDownManager.GetCurrentDropDownControl(grid);
				Assert.NotNull(list);
				Assert.Equal("ValueListDropDown", list.GetType().Name);
				Assert.True(list.Visible);
				column.CloseUp();
				Assert.Null(DropDownManager.GetCurrentDropDownControl(grid));
				// EndEdit is expected to succeed once the list has closed.
				Assert.True(grid.EndEdit());
				Application.DoEvents();
			}
		}
	}
}
