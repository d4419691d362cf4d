using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.SupportDialogs.ConditionalFormatting;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Win.Tests
{
	public class ConditionDialogTests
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
		/// Reads a private instance field declared on the owner's runtime type; private fields
		/// inherited from a base type are not found. A wrong name makes GetField return null, and
		/// the call then throws.
		/// </summary>
		static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		static void ClickAt(Control control, Point at)
		{
			foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
				typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
			Pump();
		}

		/// <summary>
		/// Matches top-level rows only (no ParentRow), so a child-band row with the same index is
		/// never taken. Throws when no element exists for the cell.
		/// </summary>
		static Rectangle CellRect(UltraGrid grid, int row, string column)
		{
			UIElement root = grid.DisplayLayoutUIElement;
			root.VerifyChildElements(true);
			var stack = new Stack<UIElement>();
			stack.Push(root);
			while (stack.Count > 0)
			{
				UIElement e = stack.Pop();
				var cell = e as CellUIElement;
				if (cell != null && cell.Cell.Row.Index == row && cell.Cell.Column.Key == column && cell.Cell.Row.ParentRow == null)
					return cell.Rect;
				foreach (UIElement child in e.ChildElements)
					stack.Push(child);
			}
			throw new InvalidOperationException("no cell " + row + " " + column);
		}

		/// <summary>
		/// A point 4 px inside the cell's left edge, halfway down; a rect at (100,20) sized 80x18
		/// gives (104,29).
		/// </summary>
		static Point CellCenter(UltraGrid grid, int row)
		{
			Rectangle r = CellRect(grid, row, "SuperCondition");
			return new Point(r.Left + 4, r.Top + r.Height / 2);
		}

		/// <summary>
		/// Reads one pixel from the real screen after a refresh and pump. The grid must therefore
		/// be showing and uncovered at that spot.
		/// </summary>
		static Color CellColor(UltraGrid grid, int row, string column)
		{
			grid.Refresh();
			Pump();
			Rectangle r = CellRect(grid, row, column);
			using (var bitmap = new Bitmap(1, 1))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
					g.CopyFromScreen(grid.PointToScreen(new Point(r.Left + 4, r.Top + r.Height / 2)), Point.Empty, new Size(1, 1));
				return bitmap.GetPixel(0, 0);
			}
		}

		[Fact]
		public void DialogListsTheColumnsConditionAndAnAddedConditionColoursTheMatchingCellsAfterOk()
		{
			var table = new DataTable("Orders");
			table.Columns.Add("Item", typeof(string));
			table.Columns.Add("Amount", typeof(int));
			table.Rows.Add("a", 50);
			table.Rows.Add("b", 150);
			table.Rows.Add("c", 100);
			// The host sits at the screen origin and the dialog is placed at y 260, below the
			// host's 250-pixel client area. This keeps the dialog off the grid cells whose screen
			// colours are read later.
			using (var host = new Form { ClientSize = new Size(400, 250), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill, DataSource = table };
				host.Controls.Add(grid);
				host.Show();
				Pump();
				UltraGridColumn amount = grid.DisplayLayout.Bands[0].Columns["Amount"];
				var existing = new ConditionValueAppearance();
				existing.Add(new OperatorCondition(ConditionOperator.Equals, 50), new Infragistics.Win.Appearance { BackColor = Color.Blue });
				// Set before the dialog opens so the dialog lists it as its first row.
				amount.ValueBasedAppearance = existing;

				using (var dialog = new ConditionValueAppearanceForm(amount))
				{
					dialog.StartPosition = FormStartPosition.Manual;
					dialog.Location = new Point(0, 260);
					dialog.Show();
					Pump();

					UltraGrid conditions = dialog.Grid;
					Assert.Equal(1, conditions.Rows.Count);
					var first = (SuperCondition)conditions.Rows[0].ListObject;
					Assert.Equal(ConditionOperator.Equals, first.ConditionOperator);

					// The add button belongs to the main condition group control, not to the
					// dialog itself.
					Field<UltraButton>(dialog.MainConditionGroupControl, "addButton").PerformClick();
					Pump();
					Assert.Equal(2, conditions.Rows.Count);
					Assert.True(conditions.Rows[1].IsActiveRow);

					// A click on the new condition edits it in the row's editing control.
					ClickAt(conditions, CellCenter(conditions, 1));
					// Only one row editing control is visible at a time, so Single fails if none
					// or several show.
					var rowControl = conditions.Controls.OfType<ConditionRowControl>().Single(c => c.Visible);
					Assert.Same(conditions.Rows[1].ListObject, rowControl.SuperCondition);
					Field<UltraComboEditor>(rowControl, "operatorCombo").Value = ConditionOperator.GreaterThan;
					Field<UltraTextEditor>(rowControl, "valueEditor").Text = "100";
					Field<StyleSelectorDropDownButton>(rowControl, "styleButton").SelectedStyle = new Infragistics.Win.Appearance { BackColor = Color.Red };
					// Pumping lets the editor changes reach the condition before OK is pressed.
					Pump();
					Field<UltraButton>(dialog, "okButton").PerformClick();
					Pump();
					Assert.Equal(DialogResult.OK, dialog.DialogResult);
					// The column uses the edited conditions only once they are assigned back here.
					amount.ValueBasedAppearance = dialog.ConditionValueAppearance;
				}
				// The kept condition and the added one colour their cells; 100 matches neither.
				Assert.Equal(new[] { Color.Blue, Color.Red, Color.White }.Select(c => c.ToArgb()), Enumerable.Range(0, 3).Select(r => CellColor(grid, r, "Amount").ToArgb()));
			}
		}

		[Fact]
		public void ConditionWithAnEmptyValueDisablesOk()
		{
			var table = new DataTable("Orders");
			table.Columns.Add("Amount", typeof(int));
			table.Rows.Add(5);
			using (var host = new Form { ClientSize = new Size(300, 150), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill, DataSource = table };
				host.Controls.Add(grid);
				host.Show();
				Pump();
				using (var dialog = new ConditionValueAppearanceForm(grid.DisplayLayout.Bands[0].Columns["Amount"]))
				{
					dialog.Show();
					Pump();
					// A dialog for a column without conditions still has a row 0 to click.
					ClickAt(dialog.Grid, CellCenter(dialog.Grid, 0));
					var rowControl = dialog.Grid.Controls.OfType<ConditionRowControl>().Single(c => c.Visible);
					var value = Field<UltraTextEditor>(rowControl, "valueEditor");
					var ok = Field<UltraButton>(dialog, "okButton");
					// Starting from a valid value shows that the later disabled states come from
					// the value alone.
					value.Text = "7";
					Pump();
					Assert.True(ok.Enabled);
					value.Text = "";
					Pump();
					Assert.False(ok.Enabled);
					// A value that is no number for the Int32 column is refused too.
					value.Text = "seven";
					Pump();
					Assert.False(ok.Enabled);
				}
			}
		}

		[Fact]
		public void DownButtonMovesTheActiveConditionAndTheRowsDeleteButtonRemovesIt()
		{
			var table = new DataTable("Orders");
			table.Columns.Add("Amount", typeof(int));
			table.Rows.Add(50);
			table.Rows.Add(150);
			using (var host = new Form { ClientSize = new Size(300, 150), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill, DataSource = table };
				host.Controls.Add(grid);
				host.Show();
				Pump();
				UltraGridColumn amount = grid.DisplayLayout.Bands[0].Columns["Amount"];
				var existing = new ConditionValueAppearance();
				existing.Add(new OperatorCondition(ConditionOperator.Equals, 50), new Infragistics.Win.Appearance { BackColor = Color.Blue });
				existing.Add(new OperatorCondition(ConditionOperator.Equals, 150), new Infragistics.Win.Appearance { BackColor = Color.Green });
				amount.ValueBasedAppearance = existing;
				using (var dialog = new ConditionValueAppearanceForm(amount))
				{
					dialog.Show();
					Pump();
					UltraGrid conditions = dialog.Grid;
					// Lists each row's compare value in display order.
					Func<object[]> values = () => conditions.Rows.Cast<UltraGridRow>().Select(r => ((SuperCondition)r.ListObject).CompareValue).ToArray();
					Assert.True(conditions.Rows[0].IsActiveRow);
					// Down swaps the active condition with the next one, and the active row
					// follows it.
					Field<UltraButton>(dialog.MainConditionGroupControl, "downButton").PerformClick();
					Pump();
					Assert.Equal(new object[] { 150, 50 }, values());
					Assert.True(conditions.Rows[1].IsActiveRow);

					// Row 0 now holds the condition for 150, so that one is deleted.
					ClickAt(conditions, CellCenter(conditions, 0));
					var rowControl = conditions.Controls.OfType<ConditionRowControl>().Single(c => c.Visible);
					Field<UltraButton>(rowControl, "deleteButton").PerformClick();
					Pump();
					Assert.Equal(new object[] { 50 }, values());
					Field<UltraButton>(dialog, "okButton").PerformClick();
					amount.ValueBasedAppearance = dialog.ConditionValueAppearance;
				}
				// 50 keeps blue; 150 lost its condition, so it shows white.
				Assert.Equal(new[] { Color.Blue, Color.White }.Select(c => c.ToArgb()), Enumerable.Range(0, 2).Select(r => CellColor(grid, r, "Amount").ToArgb()));
			}
		}
	}
}
