using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraDataGridView;
using Xunit;

namespace Win.Tests
{
	// A font-name cell's drop-down list closed before Mono painted it, in a grid form closed while another form stays open.
	public class FontListCloseTests
	{
		class FontListColumn : UltraTextDropDownEditorColumnBase
		{
			protected override EmbeddableEditorBase CreateEditor() { return new FontNameEditor(this.Owner); }
			protected override UltraColumnBase.ColumnOwner CreateOwner() { return new FontListOwner(this); }

			class FontListOwner : UltraTextDropDownEditorColumnBase.ColumnOwner
			{
				public FontListOwner(FontListColumn column) : base(column) { }
			}
		}

		[Fact]
		public void AClosedFontListIsNotPaintedAndTheOtherFormSurvivesTheGridForm()
		{
			// The grid form sits outside this using block because closing a shown form disposes
			// it, which the end of the test checks.
			using (var other = new Form { Bounds = new Rectangle(400, 10, 200, 100), StartPosition = FormStartPosition.Manual })
			{
				other.Show();
				DataTable table = new DataTable();
				table.Columns.Add("Font", typeof(string));
				table.Rows.Add(SystemFonts.DefaultFont.FontFamily.Name);

				var form = new Form { Bounds = new Rectangle(10, 10, 300, 200), StartPosition = FormStartPosition.Manual };
				var grid = new DataGridView { AutoGenerateColumns = false, AllowUserToAddRows = false, Dock = DockStyle.Fill };
				var column = new FontListColumn { DataPropertyName = "Font", Name = "Font", Width = 180 };
				grid.Columns.Add(column);
				grid.DataSource = table;
				form.Controls.Add(grid);
				form.Show();
				// Lets the grid lay out its cells before their rectangles are read.
				RealInput.Pump(200);

				Rectangle cellRect = grid.GetCellDisplayRectangle(0, 0, false);
				RealInput.Click(grid, new Point(cellRect.X + 20, cellRect.Y + cellRect.Height / 2));
				RealInput.Keys("F2");
				Assert.True(column.Editor.IsInEditMode);

				// Dropped and closed again before its window's first paint came in; the edit is then committed.
				Assert.True(column.DropDown());
				Application.DoEvents();
				// Kept so the test can check that the later drop-down shows this same list.
				Control list = DropDownManager.GetCurrentDropDownControl(grid);
				column.CloseUp();
				// The edit still commits after the list is closed this way.
				Assert.True(grid.EndEdit());
				RealInput.Pump();
				Assert.False(form.IsDisposed);
				Assert.False(other.IsDisposed);

				// Dropped down again by the user, the list shows.
				RealInput.Click(grid, new Point(cellRect.X + 20, cellRect.Y + cellRect.Height / 2));
				RealInput.Keys("F2");
				RealInput.Keys("F4");
				// Dropping down again reuses the same list control, and now it is visible.
				Assert.Same(list, DropDownManager.GetCurrentDropDownControl(grid));
				Assert.True(list.Visible);
				RealInput.Keys("Escape");
				RealInput.Keys("Escape");
				Assert.Null(DropDownManager.GetCurrentDropDownControl(grid));

				form.Close();
				// Lets the close and the disposing run before the checks.
				RealInput.Pump(300);
				Assert.True(form.IsDisposed);
				Assert.False(other.IsDisposed);
				// Closing the grid form leaves the other form open and visible.
				Assert.True(other.Visible);
			}
		}
	}
}
