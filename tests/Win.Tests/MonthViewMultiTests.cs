using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;
using Xunit;

namespace Win.Tests
{
	public class MonthViewMultiTests
	{
		/// <summary>
		/// Every element of the control's element tree, depth first; VerifyChildElements first so
		/// the tree matches the current layout.
		/// </summary>
		static List<UIElement> All(Control control)
		{
			var root = ((IUltraControlElement)control).MainUIElement;
			root.VerifyChildElements(true);
			var found = new List<UIElement>();
			var stack = new Stack<UIElement>();
			stack.Push(root);
			while (stack.Count > 0)
			{
				UIElement e = stack.Pop();
				found.Add(e);
				foreach (UIElement child in e.ChildElements)
					stack.Push(child);
			}
			return found;
		}

		static Point Center(Rectangle r)
		{
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		static MonthScrollButtonUIElement MonthButton(Control view, ScrollButton direction)
		{
			// Single throws unless exactly one month scroll button points that way.
			return All(view).OfType<MonthScrollButtonUIElement>().Single(b => b.ScrollButtonType == direction);
		}

		[Fact]
		public void WideningMinDateAndMaxDateAtRunTimeEnablesTheScrollButtons()
		{
			var view = new UltraMonthViewMulti { MonthDimensions = new Size(2, 1), MinDate = new DateTime(2026, 3, 1), MaxDate = new DateTime(2026, 4, 30), FirstMonth = new DateTime(2026, 3, 1), Size = new Size(600, 260) };
			var form = new Form { ClientSize = new Size(620, 280) };
			form.Controls.Add(view);
			form.Show();
			try
			{
				RealInput.Pump(100);
				// MinDate to MaxDate is just the two months shown, so neither direction can
				// scroll.
				Assert.False(MonthButton(view, ScrollButton.Left).Enabled);
				Assert.False(MonthButton(view, ScrollButton.Right).Enabled);

				view.MinDate = new DateTime(2025, 1, 1);
				view.MaxDate = new DateTime(2027, 12, 31);
				RealInput.Pump(100);
				Assert.True(MonthButton(view, ScrollButton.Left).Enabled);
				Assert.True(MonthButton(view, ScrollButton.Right).Enabled);

				RealInput.Click(view, Center(MonthButton(view, ScrollButton.Left).Rect));
				// The left button moves back by the two months shown: March to January.
				Assert.Equal(new DateTime(2026, 1, 1), view.FirstMonth);
			}
			finally
			{
				// In finally so the form closes even when an assert fails; disposing it also
				// disposes the view it holds.
				form.Close();
				form.Dispose();
			}
		}

		[Fact]
		public void MonthPopupListsNoMonthBeforeMinDateAndPicksWithinIt()
		{
			var view = new UltraMonthViewMulti { MonthDimensions = new Size(2, 1), MinDate = new DateTime(2026, 2, 10), FirstMonth = new DateTime(2026, 2, 1), Size = new Size(600, 260) };
			var form = new Form { ClientSize = new Size(620, 280) };
			form.Controls.Add(view);
			form.Show();
			try
			{
				RealInput.Pump(100);
				// the second month's (March's) header, away from the scroll buttons
				var header = All(view).OfType<MonthHeaderAreaUIElement>().Single(h => h.Rect.X > 100);
				RealInput.Click(view, new Point(header.Rect.X + header.Rect.Width / 2, header.Rect.Y + 5));

				// The popup is read from the private field "monthPopup"; if the field is renamed,
				// GetField returns null and this line throws.
				var popup = (UltraMonthPopupControl)typeof(UltraMonthViewMultiBase).GetField("monthPopup", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
				Assert.NotNull(popup);
				var items = All(popup).OfType<MonthPopupItemUIElement>().OrderBy(i => i.Index).ToList();
				// December and January are before MinDate: February to June are listed
				var names = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
				// Index is the month number: five months from February, none before MinDate.
				Assert.Equal(new[] { 2, 3, 4, 5, 6 }, items.Select(i => i.Index));
				Assert.Contains(names.GetMonthName(2), items[0].Text);

				// picking February for March's place would start the view at January: it starts at February
				RealInput.Click(popup, Center(items[0].Rect));
				// February in the second place would put January first, before MinDate, so
				// February comes first.
				Assert.Equal(new DateTime(2026, 2, 1), view.FirstMonth);
				Assert.True(popup.IsDisposed);
			}
			finally
			{
				form.Close();
				form.Dispose();
			}
		}
	}
}
