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
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Win.Tests
{
	public class GridAsyncExportAndDataErrorTests
	{
		/// <summary>
		/// Each pass sleeps 20 ms and then handles pending messages; the default 10 passes give
		/// about 200 ms.
		/// </summary>
		static void Pump(int times = 10)
		{
			for (int i = 0; i < times; i++)
			{
				Thread.Sleep(20);
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Calls a protected Control handler by reflection, so the grid reacts as to a real event
		/// without the system pointer moving.
		/// </summary>
		static void Raise(Control control, string handler, EventArgs e)
		{
			typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
		}

		/// <summary>
		/// Depth-first, with children pushed in reverse so they pop in their own order. This gives
		/// a pre-order list in display order. VerifyChildElements first, so the tree and its rects
		/// are current.
		/// </summary>
		static List<T> Elements<T>(UIElement root) where T : UIElement
		{
			root.VerifyChildElements(true);
			var found = new List<T>();
			var stack = new Stack<UIElement>();
			stack.Push(root);
			while (stack.Count > 0)
			{
				UIElement e = stack.Pop();
				if (e is T)
					found.Add((T)e);
				foreach (UIElement child in e.ChildElements.Cast<UIElement>().Reverse())
					stack.Push(child);
			}
			return found;
		}

		/// <summary>
		/// Pre-order over nested controls; the status labels and button sit inside child controls
		/// of the display.
		/// </summary>
		static IEnumerable<Control> AllControls(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				yield return child;
				foreach (Control grandChild in AllControls(child))
					yield return grandChild;
			}
		}

		static DataTable Numbers(int count)
		{
			var table = new DataTable("Numbers");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Value", typeof(int));
			for (int i = 0; i < count; i++)
				table.Rows.Add("N" + i, i);
			// Rows start as Unchanged rather than Added.
			table.AcceptChanges();
			return table;
		}

		[Fact]
		public void AnAsynchronousExportShowsItsStatusOverTheGridHandsOverTheRowsAndTakesTheStatusAwayAfterItEnds()
		{
			using (var form = new Form { ClientSize = new Size(500, 300) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill };
				form.Controls.Add(grid);
				form.Show();
				DataTable table = Numbers(3);
				grid.DataSource = table;
				// Value not equal to 1 hides N1, leaving N0 and N2.
				grid.DisplayLayout.Bands[0].ColumnFilters["Value"].FilterConditions.Add(FilterComparisionOperator.NotEquals, 1);
				Pump();

				var exported = new List<string>();
				bool ended = false;
				AsyncExportOperation operation = AsynchronousExportManager.BeginExport(grid, "Excel", row => exported.Add((string)row.Cells["Name"].Value), () => ended = true);

				AsyncExportStatusDisplay display = grid.Controls.OfType<AsyncExportStatusDisplay>().Single();
				Assert.True(display.Visible);
				Assert.Same(operation, AsynchronousExportManager.FindExportOperation(grid));

				// Waits at most 50 passes of 20 ms, about 1 s. The two extra passes let the finish
				// reach the display.
				for (int i = 0; i < 50 && !operation.IsFinished; i++)
					Pump(1);
				Pump(2);

				// The row the filter hides is not exported.
				Assert.Equal(AsyncExportOperation.AsyncExportPhase.Completed, operation.CurrentAsyncExportPhase);
				Assert.Equal(new[] { "N0", "N2" }, exported.ToArray());
				Assert.True(ended);
				Assert.Contains(AllControls(display).OfType<UltraLabel>(), l => l.Visible && l.Text == "Export complete: 2 rows exported");
				Assert.Null(AsynchronousExportManager.FindExportOperation(grid));

				// FinishedStatusMilliseconds / 20 passes cover the finished-status time at 20 ms
				// each. The 20 extra passes, about 400 ms, are margin.
				Pump(AsynchronousExportManager.FinishedStatusMilliseconds / 20 + 20);
				Assert.Empty(grid.Controls.OfType<AsyncExportStatusDisplay>());
				Assert.True(display.IsDisposed);
			}
		}

		[Fact]
		public void TheStatusCancelButtonStopsTheRunningExportAndTheWaitingOneRunsAfterIt()
		{
			using (var form = new Form { ClientSize = new Size(500, 300) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill };
				form.Controls.Add(grid);
				form.Show();
				// Three steps' worth of rows, so the export is still running when it is cancelled
				// after its first step.
				grid.DataSource = Numbers(3 * AsyncExportOperation.RowsPerStep);
				Pump();

				int firstRows = 0, secondRows = 0;
				bool firstEnded = false;
				AsyncExportOperation first = AsynchronousExportManager.BeginExport(grid, "PDF", row => firstRows++, () => firstEnded = true);
				// Queued behind the first export and sharing its single status display.
				AsyncExportOperation second = AsynchronousExportManager.BeginExport(grid, "Word", row => secondRows++, null);
				AsyncExportStatusDisplay display = grid.Controls.OfType<AsyncExportStatusDisplay>().Single();

				// Waits until the first export has handed over rows, so the cancel lands
				// mid-export.
				for (int i = 0; i < 100 && first.RowCount == 0; i++)
					Pump(1);
				Assert.Equal(AsyncExportOperation.AsyncExportPhase.Pending, second.CurrentAsyncExportPhase);
				Assert.Contains(AllControls(display).OfType<UltraLabel>(), l => l.Text.StartsWith("Exporting to PDF:"));

				AllControls(display).OfType<UltraButton>().Single().PerformClick();
				for (int i = 0; i < 100 && !second.IsFinished; i++)
					Pump(1);

				Assert.Equal(AsyncExportOperation.AsyncExportPhase.Cancelled, first.CurrentAsyncExportPhase);
				Assert.True(firstRows < 3 * AsyncExportOperation.RowsPerStep);
				// A cancelled export never calls its end callback.
				Assert.False(firstEnded);
				Assert.Equal(AsyncExportOperation.AsyncExportPhase.Completed, second.CurrentAsyncExportPhase);
				Assert.Equal(3 * AsyncExportOperation.RowsPerStep, secondRows);
			}
		}

		[Fact]
		public void HoveringACellsDataErrorIconShowsTheItemsErrorInTheGridsToolTip()
		{
			using (var form = new Form { ClientSize = new Size(500, 300) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill };
				form.Controls.Add(grid);
				form.Show();
				DataTable table = Numbers(3);
				table.Rows[0].SetColumnError("Value", "Too small");
				table.Rows[1].RowError = "Check this row";
				grid.DataSource = table;
				grid.DisplayLayout.Override.SupportDataErrorInfo = SupportDataErrorInfo.RowsAndCells;
				Pump();

				// The pointer is put in the screen's corner, away from the grid, whose real moves would move the hover.
				Rectangle screen = Screen.PrimaryScreen.Bounds;
				Cursor.Position = new Point(screen.Right - 1, screen.Bottom - 1);
				var shown = new List<BeforeDisplayDataErrorTooltipEventArgs>();
				grid.BeforeDisplayDataErrorTooltip += (s, e) => shown.Add(e);

				List<DataErrorIconUIElement> icons = Elements<DataErrorIconUIElement>(grid.DisplayLayoutUIElement);
				// The cell icon of N0 has column Value. The row selector icon of N1 has no column,
				// hence the empty key.
				Assert.Equal(new[] { "N0:Value", "N1:" }, icons.Select(i => i.Row.Cells["Name"].Text + ":" + (i.Column == null ? "" : i.Column.Key)).ToArray());
				// The cell's text starts right of its icon.
				CellUIElement cell = (CellUIElement)icons[0].Parent;
				Assert.Equal(icons[0].Rect.Right, cell.ContentRect.Left);

				Rectangle r = icons[0].Rect;
				// Moves to the centre of the icon, then hovers there.
				Raise(grid, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, r.X + r.Width / 2, r.Y + r.Height / 2, 0));
				Raise(grid, "OnMouseHover", EventArgs.Empty);
				Pump();

				Assert.Single(shown);
				Assert.Equal("Too small", shown[0].TooltipText);
				Assert.Same(grid.DisplayLayout.Bands[0].Columns["Value"], shown[0].Column);
				Assert.Same(table.Rows[0], ((DataRowView)shown[0].DataErrorInfo).Row);
				Assert.Equal("Too small", grid.TooltipTool.ToolTipText);

				// A handler that cancels keeps the row selector's error from showing.
				grid.BeforeDisplayDataErrorTooltip += (s, e) => e.Cancel = true;
				r = icons[1].Rect;
				Raise(grid, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, r.X + r.Width / 2, r.Y + r.Height / 2, 0));
				Raise(grid, "OnMouseHover", EventArgs.Empty);
				Pump();

				Assert.Equal(2, shown.Count);
				Assert.Equal("Check this row", shown[1].TooltipText);
				Assert.Null(shown[1].Column);
				// The cancelled tooltip leaves the earlier text in place.
				Assert.Equal("Too small", grid.TooltipTool.ToolTipText);
			}
		}
	}
}
