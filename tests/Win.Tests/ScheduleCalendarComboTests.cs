using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;
using Xunit;

namespace Win.Tests
{
	public class ScheduleCalendarComboTests
	{
		/// <summary>
		/// Raises the protected mouse handlers by reflection, then pumps messages so the value
		/// change is processed before the assert.
		/// </summary>
		static void Click(Control control, Point at)
		{
			foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
				typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
			Application.DoEvents();
		}

		/// <summary>
		/// Depth-first search of the element tree. Each element's children are verified before
		/// being read; throws when no arrow in that direction exists.
		/// </summary>
		static Point ArrowCenter(UltraCalendarCombo combo, ScrollButton direction)
		{
			UIElement main = ((IUltraControlElement)combo).MainUIElement;
			main.VerifyChildElements(true);
			var stack = new System.Collections.Generic.Stack<UIElement>(new[] { main });
			while (stack.Count > 0)
			{
				UIElement e = stack.Pop();
				e.VerifyChildElements(true);
				var arrow = e as CalendarComboSpinScrollButtonUIElement;
				if (arrow != null && arrow.Direction == direction)
					return new Point(arrow.Rect.X + arrow.Rect.Width / 2, arrow.Rect.Y + arrow.Rect.Height / 2);
				foreach (UIElement child in e.ChildElements)
					stack.Push(child);
			}
			throw new InvalidOperationException("no " + direction + " arrow");
		}

		[Fact]
		public void CalendarComboSpinButtonsStepTheDateByADayWithinMinDate()
		{
			using (var form = new Form())
			{
				// With the value one day above MinDate: Up gives the 3rd, two Downs give the 1st,
				// and a further Down stays on the 1st.
				var combo = new UltraCalendarCombo { Location = new Point(10, 10), Value = new DateTime(2026, 3, 2) };
				combo.Editor.MinDate = new DateTime(2026, 3, 1);
				form.Controls.Add(combo);
				form.Show();
				Application.DoEvents();

				Click(combo, ArrowCenter(combo, ScrollButton.Up));
				Assert.Equal(new DateTime(2026, 3, 3), combo.Value);

				Click(combo, ArrowCenter(combo, ScrollButton.Down));
				Click(combo, ArrowCenter(combo, ScrollButton.Down));
				Assert.Equal(new DateTime(2026, 3, 1), combo.Value);

				// At MinDate the down arrow no longer spins.
				Click(combo, ArrowCenter(combo, ScrollButton.Down));
				Assert.Equal(new DateTime(2026, 3, 1), combo.Value);
			}
		}
	}
}
