using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Win.Tests
{
	public class GridCustomRowFilterTests
	{
		/// <summary>
		/// Ten passes of 20 ms, about 200 ms, for the grid to bind and paint.
		/// </summary>
		static void Pump()
		{
			for (int i = 0; i < 10; i++)
			{
				Thread.Sleep(20);
				Application.DoEvents();
			}
		}

		[Fact]
		public void ConditionAddedInTheCustomFilterDialogKeepsOnlyMatchingRows()
		{
			var table = new DataTable("People");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Age", typeof(int));
			table.Rows.Add("Anna", 31);
			table.Rows.Add("Bert", 7);
			table.Rows.Add("Alex", 4);
			table.Rows.Add("Carl", 52);
			using (var form = new Form { ClientSize = new Size(400, 240) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill };
				grid.DataSource = table;
				form.Controls.Add(grid);
				form.Show();
				Pump();

				UltraGridBand band = grid.DisplayLayout.Bands[0];
				string[] operators = null;
				bool okEnabledBefore = true;
				// ShowDialog blocks, so the dialog is driven from a timer tick running inside its
				// modal loop.
				var dialog = new CustomRowFiltersDialog(grid);
				var timer = new System.Windows.Forms.Timer { Interval = 50 };
				timer.Tick += (s, e) =>
				{
					// Ticks until the dialog is up. It then stops, so the body runs once.
					if (!dialog.Visible)
						return;
					timer.Stop();
					UltraGrid conditions = dialog.Grid;
					UltraGridRow row = conditions.Rows[0];
					operators = ((Infragistics.Win.ValueList)row.Cells["Operator"].Column.ValueList).ValueListItems.Cast<Infragistics.Win.ValueListItem>().Select(i => i.DisplayText).ToArray();
					// Read before any condition is entered.
					okEnabledBefore = ((Control)dialog.AcceptButton).Enabled;
					row.Cells["Operator"].Value = FilterComparisionOperator.StartsWith;
					row.Cells["Operand"].Value = "a";
					// Leaving the row commits it, which enables OK.
					row.Update();
					((IButtonControl)dialog.AcceptButton).PerformClick();
				};
				timer.Start();
				DialogResult result = dialog.ShowDialog(band.ColumnFilters["Name"], grid.Rows);
				timer.Stop();
				Pump();

				Assert.Equal(DialogResult.OK, result);
				Assert.False(okEnabledBefore);
				Assert.Contains("Starts with", operators);
				FilterCondition condition = band.ColumnFilters["Name"].FilterConditions.Cast<FilterCondition>().Single();
				Assert.Equal(FilterComparisionOperator.StartsWith, condition.ComparisionOperator);
				// Operand "a" matches "Anna" and "Alex", so the comparison ignores case.
				Assert.Equal(new[] { "Anna", "Alex" }, grid.Rows.Cast<UltraGridRow>().Where(r => !r.IsFilteredOut).Select(r => r.Cells["Name"].Text).ToArray());
				// A form shown with ShowDialog is not disposed when it closes.
				dialog.Dispose();
			}
		}

		[Fact]
		public void OperandListOffersBlanksColumnsAndCellValuesAndNotEqualsBlanksDropsTheEmptyRows()
		{
			var table = new DataTable("People");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Age", typeof(int));
			table.Rows.Add("Bert", 7);
			// A DBNull name and an empty name give the two kinds of blank.
			table.Rows.Add(System.DBNull.Value, 4);
			table.Rows.Add("Anna", 31);
			table.Rows.Add("", 52);
			using (var form = new Form { ClientSize = new Size(400, 240) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill };
				grid.DataSource = table;
				form.Controls.Add(grid);
				form.Show();
				Pump();

				UltraGridBand band = grid.DisplayLayout.Bands[0];
				string[] operands = null;
				var dialog = new CustomRowFiltersDialog(grid);
				var timer = new System.Windows.Forms.Timer { Interval = 50 };
				timer.Tick += (s, e) =>
				{
					if (!dialog.Visible)
						return;
					timer.Stop();
					UltraGridRow row = dialog.Grid.Rows[0];
					row.Cells["Operator"].Value = FilterComparisionOperator.NotEquals;
					// Lets the operator change be handled before the operand cell is entered.
					Pump();
					// Entering the operand cell fills its list for the operator.
					Assert.True(row.Cells["Operand"].EnterEditMode(false));
					var items = ((Infragistics.Win.ValueList)row.Cells["Operand"].Column.ValueList).ValueListItems.Cast<Infragistics.Win.ValueListItem>().ToList();
					operands = items.Select(i => i.DisplayText).ToArray();
					dialog.Grid.PerformExitEditMode();
					row.Cells["Operand"].Value = items.First(i => i.DisplayText == "(Blanks)").DataValue;
					row.Update();
					((IButtonControl)dialog.AcceptButton).PerformClick();
				};
				timer.Start();
				DialogResult result = dialog.ShowDialog(band.ColumnFilters["Name"], grid.Rows);
				timer.Stop();
				Pump();

				Assert.Equal(DialogResult.OK, result);
				// The three blank entries come first. The non-blank names follow from the fifth
				// entry on, sorted: Anna comes before Bert although Bert is first in the table.
				Assert.Equal(new[] { "(Blanks)", "(DBNull)", "(Empty Text)" }, operands.Take(3).ToArray());
				Assert.Contains("Age", operands);
				Assert.Equal(new[] { "Anna", "Bert" }, operands.Skip(4).ToArray());
				// Not equal to (Blanks) drops both the DBNull row and the empty-text row.
				Assert.Equal(new[] { "Bert", "Anna" }, grid.Rows.Cast<UltraGridRow>().Where(r => !r.IsFilteredOut).Select(r => r.Cells["Name"].Text).ToArray());
			}
		}

		[Fact]
		public void ColumnOperandComparesWithTheRowsCellInThatColumn()
		{
			var table = new DataTable("Stock");
			table.Columns.Add("Item", typeof(string));
			table.Columns.Add("Have", typeof(int));
			table.Columns.Add("Need", typeof(int));
			table.Rows.Add("Pen", 12, 5);
			table.Rows.Add("Ink", 3, 10);
			table.Rows.Add("Pad", 9, 9);
			using (var form = new Form { ClientSize = new Size(400, 240) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill };
				grid.DataSource = table;
				form.Controls.Add(grid);
				form.Show();
				Pump();

				UltraGridBand band = grid.DisplayLayout.Bands[0];
				// The dialog turns a column picked as operand into the column itself.
				band.ColumnFilters["Have"].FilterConditions.Add(FilterComparisionOperator.LessThan, band.Columns["Need"]);
				Pump();

				// Have < Need holds only for Ink (3 < 10); Pen has 12 < 5 and Pad 9 < 9.
				Assert.Equal(new[] { "Ink" }, grid.Rows.Cast<UltraGridRow>().Where(r => !r.IsFilteredOut).Select(r => r.Cells["Item"].Text).ToArray());
			}
		}
	}
}
