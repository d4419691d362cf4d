using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Win.Tests
{
	public class GridSummaryDialogTests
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
		/// Calls a protected mouse handler by reflection with the left button and one click.
		/// </summary>
		static void Press(Control control, string handler, Point at)
		{
			typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
		}

		/// <summary>
		/// Pre-order. Each element is verified before its children are read, so rects are current.
		/// </summary>
		static IEnumerable<UIElement> Descendants(UIElement root)
		{
			root.VerifyChildElements(true);
			yield return root;
			foreach (UIElement child in root.ChildElements)
				foreach (UIElement e in Descendants(child))
					yield return e;
		}

		static IEnumerable<Control> AllControls(Control root)
		{
			foreach (Control child in root.Controls)
			{
				yield return child;
				foreach (Control c in AllControls(child))
					yield return c;
			}
		}

		[Fact]
		public void HeaderSummaryButtonOpensTheSummaryDialogWhoseSumShowsInTheFooter()
		{
			var table = new DataTable("Orders");
			table.Columns.Add("Item", typeof(string));
			table.Columns.Add("Amount", typeof(decimal));
			table.Rows.Add("Pen", 2m);
			table.Rows.Add("Ink", 5m);
			table.Rows.Add("Pad", 4m);
			using (var form = new Form { ClientSize = new Size(400, 240) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill };
				// Set as the layout is initialized on binding, so the headers are built with the
				// buttons.
				grid.InitializeLayout += (s, e) => e.Layout.Override.AllowRowSummaries = AllowRowSummaries.BasedOnDataType;
				grid.DataSource = table;
				form.Controls.Add(grid);
				form.Show();
				Pump();

				// Only the numeric column's header has the button.
				var buttons = Descendants(grid.DisplayLayoutUIElement).OfType<SummaryButtonUIElement>().ToList();
				Assert.Equal(new[] { "Amount" }, buttons.Select(b => b.Column.Key).ToArray());

				string[] offered = null;
				var timer = new System.Windows.Forms.Timer { Interval = 50 };
				// The dialog is modal, so the mouse-up below blocks until it closes. This tick
				// acts from inside that loop.
				timer.Tick += (s, e) =>
				{
					Form dialog = Application.OpenForms.OfType<SummaryDialog>().FirstOrDefault(f => f.Visible);
					if (dialog == null)
						return;
					timer.Stop();
					var boxes = AllControls(dialog).OfType<CheckBox>().Where(c => c.Visible).ToList();
					offered = boxes.Where(c => c.Enabled).Select(c => c.Text).ToArray();
					boxes.Single(c => c.Text == "Sum").Checked = true;
					((IButtonControl)dialog.AcceptButton).PerformClick();
				};
				timer.Start();
				Rectangle rect = buttons[0].Rect;
				Point at = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
				Press(grid, "OnMouseDown", at);
				Press(grid, "OnMouseUp", at);
				// Reached only after the tick has clicked OK and the dialog has closed.
				timer.Stop();
				Pump();

				// All five types are offered for a decimal column.
				Assert.Equal(new[] { "Average", "Count", "Maximum", "Minimum", "Sum" }, offered.OrderBy(t => t).ToArray());
				var summary = grid.DisplayLayout.Bands[0].Summaries.Cast<SummarySettings>().Single();
				Assert.Equal(SummaryType.Sum, summary.SummaryType);
				// 2 + 5 + 4 = 11.
				Assert.Equal(new[] { "Sum = 11" }, Descendants(grid.DisplayLayoutUIElement).OfType<SummaryValueUIElement>().Select(v => v.SummaryValue.SummaryText).ToArray());
				// The header click went to the button: the rows are not sorted.
				Assert.Equal(SortIndicator.None, grid.DisplayLayout.Bands[0].Columns["Amount"].SortIndicator);
			}
		}
	}
}
