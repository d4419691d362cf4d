using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace AppStylist.Tests
{
	// The grid settings the grid canvas's options control (GridOptions) makes on the canvas's grid,
	// on a grid shown in a form as the canvas shows it.
	public class GridOptionsGridTests
	{
		static UltraGrid ShowGrid(Form form)
		{
			var table = new DataTable("People");
			table.Columns.Add("Name", typeof(string));
			table.Rows.Add("Ann");
			table.Rows.Add("Bob");
			var grid = new UltraGrid { Dock = DockStyle.Fill, DataSource = table };
			form.Controls.Add(grid);
			form.Show();
			// Ten rounds of about 20 ms, pumping messages, let the grid bind and lay out before
			// its elements are read.
			for (int i = 0; i < 10; i++)
			{
				Thread.Sleep(20);
				Application.DoEvents();
			}
			return grid;
		}

		/// <summary>
		/// A pre-order walk. Children are pushed in reverse so they pop in display order, which
		/// lists the rows top to bottom.
		/// </summary>
		static List<RowUIElement> Rows(UltraGrid grid)
		{
			UIElement root = grid.DisplayLayoutUIElement;
			root.VerifyChildElements(true);
			var found = new List<RowUIElement>();
			var stack = new Stack<UIElement>();
			stack.Push(root);
			while (stack.Count > 0)
			{
				UIElement e = stack.Pop();
				if (e is RowUIElement)
					found.Add((RowUIElement)e);
				foreach (UIElement child in e.ChildElements.Cast<UIElement>().Reverse())
					stack.Push(child);
			}
			return found;
		}

		[Fact]
		public void TheTemplateAddRowWithoutCuesIsDrawnOverTheRows()
		{
			using (var form = new Form { ClientSize = new Size(300, 200) })
			{
				UltraGrid grid = ShowGrid(form);
				// By default the grid shows no add row.
				Assert.DoesNotContain(Rows(grid), r => r.Row.IsAddRow);

				grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.TemplateOnTopWithoutSpecialRecordCues;

				List<RowUIElement> rows = Rows(grid);
				// The template row comes before the data rows.
				Assert.True(rows.First().Row.IsAddRow);
				Assert.Equal(new[] { "Ann", "Bob" }, rows.Skip(1).Select(r => r.Row.Cells["Name"].Text).ToArray());
			}
		}

		[Fact]
		public void ClearUnboundRemovesOnlyTheUnboundColumns()
		{
			using (var form = new Form { ClientSize = new Size(300, 200) })
			{
				UltraGrid grid = ShowGrid(form);
				ColumnsCollection columns = grid.DisplayLayout.Bands[0].Columns;
				// The columns added here are unbound; Name comes from the table.
				columns.Add("PromptColumn");
				columns.Add("Extra");

				columns.ClearUnbound();

				Assert.Equal(new[] { "Name" }, columns.Cast<UltraGridColumn>().Select(c => c.Key).ToArray());
				// The rows survive. Index 1 is Bob because there is no add row.
				Assert.Equal("Bob", Rows(grid)[1].Row.Cells["Name"].Text);
			}
		}
	}
}
