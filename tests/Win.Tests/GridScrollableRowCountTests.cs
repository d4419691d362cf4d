using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Touch;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Win.Tests
{
	public class GridScrollableRowCountTests
	{
		static void Pump()
		{
			for (int i = 0; i < 10; i++)
			{
				Thread.Sleep(20);
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Ada has orders 10 and 11, Bob has order 12, Cy has none.
		/// </summary>
		static DataSet CustomersAndOrders()
		{
			var data = new DataSet("Shop");
			DataTable customers = data.Tables.Add("Customers");
			customers.Columns.Add("Id", typeof(int));
			customers.Columns.Add("Name", typeof(string));
			customers.Rows.Add(1, "Ada");
			customers.Rows.Add(2, "Bob");
			customers.Rows.Add(3, "Cy");
			DataTable orders = data.Tables.Add("Orders");
			orders.Columns.Add("OrderId", typeof(int));
			orders.Columns.Add("CustomerId", typeof(int));
			orders.Rows.Add(10, 1);
			orders.Rows.Add(11, 1);
			orders.Rows.Add(12, 2);
			data.Relations.Add("CustomerOrders", customers.Columns["Id"], orders.Columns["CustomerId"]);
			return data;
		}

		[Fact]
		public void ExpandingAndFilteringRowsChangesTheGridsScrollableRowCountAndPositions()
		{
			using (var form = new Form { ClientSize = new Size(400, 300) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill };
				form.Controls.Add(grid);
				form.Show();
				grid.DataSource = CustomersAndOrders();
				Pump();

				ScrollableRowCountManager root = ((IExpandableRowManager)grid.Rows).ScrollableRowCountManager;
				// Collapsed, only the three customers count.
				Assert.Equal(3, root.ScrollableRowCount);

				// Ada's two orders come in under her row, before Bob.
				grid.Rows[0].Expanded = true;
				// 3 customers + Ada's 2 orders = 5. Ada is at 0, order 10 at 1, order 11 at 2, Bob
				// at 3.
				Assert.Equal(5, root.ScrollableRowCount);
				UltraGridRow order11 = root.GetScrollableRowAt(2);
				Assert.Equal(11, order11.Cells["OrderId"].Value);
				Assert.Equal(2, ((IExpandableRowManager)order11).ScrollableRowCountManager.GetScrollableRowCountPosition());
				Assert.Same(grid.Rows[1], root.GetScrollableRowAt(3));
				Assert.Equal(3, ((IExpandableRowManager)grid.Rows[1]).ScrollableRowCountManager.GetScrollableRowCountPosition());

				// A filter that takes Bob out leaves Ada, her orders and Cy.
				grid.DisplayLayout.Bands[0].ColumnFilters["Name"].FilterConditions.Add(FilterComparisionOperator.NotEquals, "Bob");
				// Ada, orders 10 and 11, and Cy make 4, with Cy at 3.
				Assert.Equal(4, root.ScrollableRowCount);
				Assert.Same(grid.Rows[2], root.GetScrollableRowAt(3));

				grid.Rows[0].Expanded = false;
				// Collapsed again, Ada and Cy remain.
				Assert.Equal(2, root.ScrollableRowCount);
			}
		}

		[Fact]
		public void AGestureStartingOnTheGridCommitsTheCellEditAndTheScrollBarTakesNoGestures()
		{
			// 20 rows in an 80-pixel form overflow, so a row scrollbar appears.
			using (var form = new Form { ClientSize = new Size(300, 80) })
			{
				var table = new DataTable("People");
				table.Columns.Add("Name", typeof(string));
				for (int i = 0; i < 20; i++)
					table.Rows.Add("P" + i);
				var grid = new UltraGrid { Dock = DockStyle.Fill, DataSource = table };
				form.Controls.Add(grid);
				form.Show();
				Pump();

				IGestureConsumer consumer = grid;
				Assert.True(consumer.GesturesEnabled);
				grid.Enabled = false;
				Assert.False(consumer.GesturesEnabled);
				grid.Enabled = true;

				grid.ActiveCell = grid.Rows[0].Cells["Name"];
				Assert.True(grid.PerformEnterEditMode());
				grid.EditBox.Text = "Zoe";
				// Starting a pan ends edit mode and writes "Zoe" to the table.
				consumer.StartGesture(Gesture.Pan);
				Assert.False(grid.IsInEditMode);
				Assert.Equal("Zoe", table.Rows[0]["Name"]);

				var bar = grid.DisplayLayoutUIElement.GetDescendant(typeof(RowScrollbarUIElement));
				Assert.NotNull(bar);
				Point onBar = new Point(bar.Rect.Left + bar.Rect.Width / 2, bar.Rect.Top + bar.Rect.Height / 2);
				Assert.Equal(GestureModes.None, consumer.GetGestureInfo(onBar).GestureModes);
				Assert.Equal(GestureModes.All, consumer.GetGestureInfo(new Point(20, 40)).GestureModes);
			}
		}
	}
}
