using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Xunit;

namespace Win.Tests
{
	public class DateEditorTests
	{
		// A control that shows a date through a DateTimeEditor, as a grid cell or an editor control does.
		class DateHost : UltraControlBase
		{
			/// <summary>
			/// The editor is built against this host's owner, so the owner's GetValue and
			/// GetControl answer for this control.
			/// </summary>
			public readonly DateTimeEditor Editor;
			public readonly HostOwner Owner;
			public object Value;
			public HostElement Root;

			public DateHost()
			{
				this.Owner = new HostOwner(this);
				this.Editor = new DateTimeEditor(this.Owner);
				// Only a valid edit reaches Value, so a typed non-date leaves the last good date
				// in place.
				this.Editor.ValueChanged += (s, e) => { if (this.Editor.IsValid) this.Value = this.Editor.Value; };
			}

			protected override ControlUIElementBase ControlUIElement
			{
				// Created once on first use and kept; later layouts reuse this root.
				get { return this.Root ?? (this.Root = new HostElement(this)); }
			}
		}

		class HostElement : ControlUIElementBase
		{
			public EmbeddableUIElementBase EditorElement;

			public HostElement(DateHost host) : base(host, host) { }

			protected override void PositionChildElements()
			{
				var host = (DateHost)this.Control;
				// Cleared first so that each layout pass holds exactly one editor element.
				this.ChildElements.Clear();
				this.EditorElement = host.Editor.GetEmbeddableElement(this, host.Owner, null, this.EditorElement);
				// The editor fills the area inside the host's borders, so the drop-down button
				// sits at the host's right edge.
				this.EditorElement.Rect = this.RectInsideBorders;
				this.ChildElements.Add(this.EditorElement);
			}
		}

		class HostOwner : EmbeddableEditorOwnerBase
		{
			readonly DateHost host;
			public HostOwner(DateHost host) { this.host = host; }
			public override object GetValue(object ownerContext) { return this.host.Value; }
			public override Control GetControl(object ownerContext) { return this.host; }
			public override Type GetDataType(object ownerContext) { return typeof(DateTime); }
			public override EmbeddableUIElementBase GetEditorElement(object ownerContext) { return this.host.Root.EditorElement; }
			public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
			{
				// With the invariant culture, 20 March 2026 shows as "03/20/2026", the text the
				// test expects.
				format = "MM/dd/yyyy";
				provider = CultureInfo.InvariantCulture;
			}
		}

		static void Raise(Control control, string method, EventArgs e)
		{
			// Calls the protected On... handler directly, picked by the exact type of the event
			// args, so no real input or message queue is involved.
			control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		static void Click(Control control, Point point)
		{
			// A down and an up at the same point make up one left click.
			Raise(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
			Raise(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
		}

		// Where the month calendar shows the day.
		static Point PointOfDay(MonthCalendar month, DateTime day)
		{
			// Scans every second pixel and returns the first point the calendar reports as that
			// day; throws when no shown month contains the day.
			for (int y = 0; y < month.Height; y += 2)
				for (int x = 0; x < month.Width; x += 2)
				{
					MonthCalendar.HitTestInfo info = month.HitTest(x, y);
					if (info.HitArea == MonthCalendar.HitArea.Date && info.Time.Date == day)
						return new Point(x, y);
				}
			throw new InvalidOperationException("day not shown");
		}

		[Fact]
		public void ButtonDropsDownTheMonthAPickedDayIsTheValueAndATypedNonDateIsRefused()
		{
			using (var form = new Form())
			{
				var host = new DateHost { Bounds = new Rectangle(10, 10, 150, 22), Value = new DateTime(2026, 3, 10) };
				form.Controls.Add(host);
				form.Show();
				// Lets the form create its handles and lay out its elements before the first
				// click.
				Application.DoEvents();
				// Six pixels in from the right edge and halfway down, over the drop-down button;
				// for the 150 by 22 host that is (144, 11).
				var buttonPoint = new Point(host.Width - 6, host.Height / 2);

				Click(host, buttonPoint);
				Assert.True(host.Editor.IsDroppedDown);
				var month = Assert.IsAssignableFrom<MonthDropDown>(DropDownManager.GetCurrentDropDownControl(host));
				Assert.Equal(new DateTime(2026, 3, 10), month.SelectionStart);

				// Picking a day both closes the drop-down and commits the day as the value.
				Click(month, PointOfDay(month, new DateTime(2026, 3, 20)));
				Assert.False(host.Editor.IsDroppedDown);
				Assert.Null(DropDownManager.GetCurrentDropDownControl(host));
				Assert.Equal(new DateTime(2026, 3, 20), host.Value);
				Assert.Equal("03/20/2026", host.Editor.CurrentEditText);

				// A typed text that is no date: the editor is invalid and will not leave edit mode with it,
				// and its month opens on today.
				host.Editor.TextBox.SelectAll();
				TextEditorTests.Type(host.Editor.TextBox, "soon");
				Assert.Equal("soon", host.Editor.CurrentEditText);
				Assert.False(host.Editor.IsValid);
				// Leaving edit mode with the invalid text is refused.
				Assert.False(host.Editor.ExitEditMode(false, true));
				Assert.True(host.Editor.IsInEditMode);
				Assert.Equal(new DateTime(2026, 3, 20), host.Value);

				Click(host, buttonPoint);
				month = Assert.IsAssignableFrom<MonthDropDown>(DropDownManager.GetCurrentDropDownControl(host));
				// With no date in the text, the month opens on today rather than on the last
				// value.
				Assert.Equal(DateTime.Today, month.SelectionStart);
				// This call closes the drop-down even though the text is still no date.
				host.Editor.ExitEditMode(true, false);
				Assert.False(host.Editor.IsDroppedDown);
			}
		}
	}
}
