using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Xunit;

namespace Win.Tests
{
	public class DockDropTests
	{
		// The right pane's caption dragged by the real pointer onto the left docking indicator, left of
		// the pane's window (where Mono's mouse-up reports y = -1), docks it at the left.
		[Fact]
		public void TheRightPaneDroppedOnTheLeftIndicatorDocksLeft()
		{
			// A fixed form position keeps the screen points the test computes predictable.
			using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(60, 60) })
			{
				Control left, right, bottom;
				UltraDockManager manager = DockManagerTests.ThreePanes(form, out left, out right, out bottom);
				DockableControlPane pane = manager.PaneFromControl(right);
				DockableWindow window = pane.DockableWindow;
				UIElement caption = DockManagerTests.Element(window, typeof(PaneCaptionUIElement));
				Point from = window.PointToScreen(new Point(caption.Rect.X + 20, caption.Rect.Y + caption.Rect.Height / 2));

				RealInput.MoveTo(from);
				RealInput.Press();
				// Two short moves with the button held start the drag, and the docking indicators
				// exist only after that.
				RealInput.MoveTo(new Point(from.X - 15, from.Y + 5));
				RealInput.MoveTo(new Point(from.X - 30, from.Y + 10));
				DockingIndicatorFormUntrusted[] indicators = manager.DockingIndicatorManager.Forms;
				DockingIndicatorFormUntrusted leftIndicator = Array.Find(indicators, f => f.Position == DockingIndicatorPosition.Left);
				Point target = new Point(leftIndicator.Left + leftIndicator.Width / 2, leftIndicator.Top + leftIndicator.Height / 2);
				// The drop point must lie left of the pane's window, which is the case where the
				// mouse-up reports y = -1.
				Assert.True(target.X < window.PointToScreen(Point.Empty).X);
				// Eight even steps from the last point to the indicator's centre; integer division
				// makes i = 8 land exactly on the target.
				for (int i = 1; i <= 8; i++)
					RealInput.MoveTo(new Point(from.X - 30 + (target.X - from.X + 30) * i / 8, from.Y + 10 + (target.Y - from.Y - 10) * i / 8));
				RealInput.Release();
				// Lets the queued mouse-up and the re-docking run before the checks.
				RealInput.Pump(200);

				Assert.False(pane.IsFloating);
				Assert.Equal(DockedLocation.DockedLeft, pane.DockedLocation);
				Rectangle rightOnForm = form.RectangleToClient(right.RectangleToScreen(right.ClientRectangle));
				// Docked at the left, the control's left edge lies within 2 pixels of the form's
				// left edge.
				Assert.True(rightOnForm.Left <= 2, rightOnForm.ToString());
				manager.Dispose();
			}
		}
	}
}
