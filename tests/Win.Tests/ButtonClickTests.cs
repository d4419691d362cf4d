using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;
using Xunit;

namespace Win.Tests
{
	public class ButtonClickTests
	{
		static Point Center(UIElement element)
		{
			Rectangle r = element.Rect;
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		static List<UIElement> All(Control control)
		{
			UIElement root = ((IUltraControlElement)control).MainUIElement;
			root.VerifyChildElements(true);
			var found = new List<UIElement> { root };
			for (int i = 0; i < found.Count; i++)
				found.AddRange(found[i].ChildElements.Cast<UIElement>());
			return found;
		}

		// A real click is a mouse down, a mouse up and the control's Click: the button element acts once.
		[Fact]
		public void RealClickOnAButtonElementActsOnce()
		{
			using (var form = new Form { ClientSize = new Size(620, 320) })
			{
				var view = new UltraMonthViewMulti { MonthDimensions = new Size(2, 1), MinDate = new DateTime(2025, 1, 1), MaxDate = new DateTime(2027, 12, 31), FirstMonth = new DateTime(2026, 3, 1), Bounds = new Rectangle(0, 0, 600, 260) };
				var bar = new UltraNavigationBar { Bounds = new Rectangle(0, 280, 400, 24) };
				bar.ActionButtons.Add(new UltraNavigationBarActionButton());
				int actions = 0;
				bar.ActionButtonClicked += (sender, e) => actions++;
				form.Controls.Add(view);
				form.Controls.Add(bar);
				form.Show();
				RealInput.Pump(200);

				// two months shown: the right scroll button moves on by two months
				var next = All(view).OfType<MonthScrollButtonUIElement>().Single(b => b.ScrollButtonType == ScrollButton.Right);
				RealInput.Click(view, Center(next));
				Assert.Equal(new DateTime(2026, 5, 1), view.FirstMonth);

				// the navigation bar's action button is clicked once
				RealInput.Click(bar, Center(All(bar).OfType<ActionButtonUIElement>().Single()));
				Assert.Equal(1, actions);
			}
		}
	}
}
