using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace Win.Tests
{
	public class GanttViewTests
	{
		static void Pump()
		{
			for (int i = 0; i < 10; i++)
			{
				Thread.Sleep(20);
				Application.DoEvents();
			}
		}

		static List<UIElement> All(UIElement root)
		{
			var found = new List<UIElement>();
			var stack = new Stack<UIElement>();
			stack.Push(root);
			while (stack.Count > 0)
			{
				UIElement e = stack.Pop();
				e.VerifyChildElements(false);
				found.Add(e);
				foreach (UIElement child in e.ChildElements)
					stack.Push(child);
			}
			return found;
		}

		static List<UIElement> All(Control control)
		{
			return All(((IUltraControlElement)control).MainUIElement);
		}

		// The grid's row elements, top to bottom, as the names they show and their rectangles in the view.
		static List<KeyValuePair<string, Rectangle>> GridRows(UltraGanttView view)
		{
			return All(view.Grid.DisplayLayoutUIElement).OfType<RowUIElement>().OrderBy(r => r.Rect.Y)
				.Select(r => { Rectangle rect = r.Rect; rect.Offset(view.Grid.Location); return new KeyValuePair<string, Rectangle>(r.Row.Cells["Name"].Text, rect); })
				.ToList();
		}

		static void RightClick(Control control, Point at)
		{
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0) });
			Pump();
		}

		// A project: Design with its subtask Sketch, and Code depending on Design.
		static UltraGanttView ViewOfProject(Form form, out Task design, out Task sketch, out Task code)
		{
			DateTime day = new DateTime(2026, 3, 2);
			var info = new UltraCalendarInfo();
			Project project = info.Projects.Add("Build", day);
			design = info.Tasks.Add(day, TimeSpan.FromDays(2), "Design", project);
			sketch = design.Tasks.Add(day, TimeSpan.FromDays(2), "Sketch");
			code = info.Tasks.Add(day, TimeSpan.FromDays(3), "Code", project);
			code.AddPredecessor(design);

			var view = new UltraGanttView { Bounds = new Rectangle(0, 0, 700, 250), GridAreaWidth = 320, DayWidth = 30 };
			view.CalendarInfo = info;
			view.Project = project;
			form.Controls.Add(view);
			form.Show();
			Pump();
			return view;
		}

		[Fact]
		public void GanttViewShowsEachTasksRowInTheGridAndItsBarAlongTheTimeAxis()
		{
			using (var form = new Form { ClientSize = new Size(720, 270) })
			{
				Task design, sketch, code;
				UltraGanttView view = ViewOfProject(form, out design, out sketch, out code);

				// A row per task in outline order: the subtask under its parent, its name indented.
				var rows = GridRows(view);
				Assert.Equal(new[] { "Design", "Sketch", "Code" }, rows.Select(r => r.Key).ToArray());
				UltraGridRow sketchRow = view.Grid.Rows[1];
				Assert.Equal(0, view.Grid.GetCellTextIndent(view.Grid.Rows[0].Cells["Name"]));
				Assert.True(view.Grid.GetCellTextIndent(sketchRow.Cells["Name"]) > 0);
				Assert.Equal(2, sketch.RowNumber);

				// A bar per task on its row, from its start to its end; Code starts when Design ends.
				var bars = All(view).OfType<TaskBarUIElement>().ToDictionary(b => b.Task);
				Assert.Equal(3, bars.Count);
				int chartLeft = All(view).OfType<GanttChartUIElement>().Single().Rect.X;
				Assert.True(chartLeft >= 320);
				Assert.Equal(chartLeft, bars[sketch].Rect.X);
				Assert.Equal(60, bars[sketch].Rect.Width);
				Assert.Equal(chartLeft + 60, bars[code].Rect.X);
				Assert.Equal(90, bars[code].Rect.Width);
				Assert.Equal(bars[design].Rect.Right, bars[code].Rect.X);
				for (int i = 0; i < 3; i++)
				{
					Task task = new[] { design, sketch, code }[i];
					int middle = bars[task].Rect.Y + bars[task].Rect.Height / 2;
					Assert.True(middle > rows[i].Value.Top && middle < rows[i].Value.Bottom, task.Name);
				}
				// The summary task's bar is thinner than its subtask's.
				Assert.True(bars[design].Rect.Height < bars[sketch].Rect.Height);
			}
		}

		[Fact]
		public void ContextMenuIndentsATaskUnderTheOneAboveAndOutdentsItBack()
		{
			using (var form = new Form { ClientSize = new Size(720, 270) })
			{
				Task design, sketch, code;
				UltraGanttView view = ViewOfProject(form, out design, out sketch, out code);
				GanttViewContextMenu menu = view.GanttContextMenu;
				GanttViewContextMenuItem indent = menu.DefaultItems[GanttViewContextMenuAction.IndentTask];
				GanttViewContextMenuItem outdent = menu.DefaultItems[GanttViewContextMenuAction.OutdentTask];

				// A right click on Code's row opens the menu for Code: a root task below Design may
				// be indented, not outdented.
				Rectangle codeRow = GridRows(view)[2].Value;
				RightClick(view.Grid, new Point(codeRow.X + 40 - view.Grid.Left, codeRow.Y + codeRow.Height / 2 - view.Grid.Top));
				Assert.Same(code, view.ActiveTask);
				Assert.True(indent.Visible && indent.Enabled);
				Assert.Equal("Indent", indent.Text);
				Assert.False(outdent.Enabled);
				((ToolStripMenuItem)indent.View).PerformClick();
				menu.ContextMenu.Close();
				Pump();

				// Code is now Design's second subtask: its row follows Sketch, indented like it.
				Assert.Same(design, code.Parent);
				Assert.Equal(new[] { sketch, code }, design.Tasks.Cast<Task>().ToArray());
				Assert.Equal(new[] { "Design", "Sketch", "Code" }, GridRows(view).Select(r => r.Key).ToArray());
				Assert.Equal(view.Grid.GetCellTextIndent(view.Grid.Rows[1].Cells["Name"]), view.Grid.GetCellTextIndent(view.Grid.Rows[2].Cells["Name"]));
				Assert.True(view.Grid.GetCellTextIndent(view.Grid.Rows[2].Cells["Name"]) > 0);

				// A right click on Code's bar offers outdent now; it makes Code a root task again.
				TaskBarUIElement codeBar = All(view).OfType<TaskBarUIElement>().Single(b => b.Task == code);
				RightClick(view, new Point(codeBar.Rect.X + 2, codeBar.Rect.Y + codeBar.Rect.Height / 2));
				Assert.True(outdent.Visible && outdent.Enabled);
				((ToolStripMenuItem)outdent.View).PerformClick();
				menu.ContextMenu.Close();
				Pump();

				Assert.Null(code.Parent);
				Assert.Equal(new[] { design, code }, view.CalendarInfo.Tasks.Cast<Task>().ToArray());
				Assert.Equal(0, view.Grid.GetCellTextIndent(view.Grid.Rows[2].Cells["Name"]));
			}
		}

		[Fact]
		public void ContextMenuCollapsesASummaryTasksRowsAndRemovesATask()
		{
			using (var form = new Form { ClientSize = new Size(720, 270) })
			{
				Task design, sketch, code;
				UltraGanttView view = ViewOfProject(form, out design, out sketch, out code);
				GanttViewContextMenu menu = view.GanttContextMenu;
				GanttViewContextMenuItem invert = menu.DefaultItems[GanttViewContextMenuAction.InvertTaskExpandedState];
				GanttViewContextMenuItem remove = menu.DefaultItems[GanttViewContextMenuAction.RemoveTask];

				// Sketch has no subtasks: the expand/collapse item stays hidden for it.
				Rectangle sketchRow = GridRows(view)[1].Value;
				RightClick(view.Grid, new Point(sketchRow.X + 40 - view.Grid.Left, sketchRow.Y + sketchRow.Height / 2 - view.Grid.Top));
				Assert.False(invert.Visible);
				menu.ContextMenu.Close();

				// Design's item offers to collapse it; its subtask's row and bar go.
				Rectangle designRow = GridRows(view)[0].Value;
				RightClick(view.Grid, new Point(designRow.X + 40 - view.Grid.Left, designRow.Y + designRow.Height / 2 - view.Grid.Top));
				Assert.True(invert.Visible);
				Assert.Equal("Collapse", invert.Text);
				((ToolStripMenuItem)invert.View).PerformClick();
				menu.ContextMenu.Close();
				Pump();
				Assert.False(design.Expanded);
				Assert.Equal(new[] { "Design", "Code" }, GridRows(view).Select(r => r.Key).ToArray());
				Assert.DoesNotContain(All(view).OfType<TaskBarUIElement>(), b => b.Task == sketch);

				// Removing Code takes it out of the calendar info, the grid and the chart.
				int deleted = 0;
				view.TaskDeleted += (s, e) => deleted++;
				Rectangle codeRow = GridRows(view)[1].Value;
				RightClick(view.Grid, new Point(codeRow.X + 40 - view.Grid.Left, codeRow.Y + codeRow.Height / 2 - view.Grid.Top));
				((ToolStripMenuItem)remove.View).PerformClick();
				menu.ContextMenu.Close();
				Pump();
				Assert.Equal(1, deleted);
				Assert.Equal(new[] { design }, view.CalendarInfo.Tasks.Cast<Task>().ToArray());
				Assert.Equal(new[] { "Design" }, GridRows(view).Select(r => r.Key).ToArray());
				Assert.Equal(new[] { design }, All(view).OfType<TaskBarUIElement>().Select(b => b.Task).ToArray());
			}
		}
	}
}
