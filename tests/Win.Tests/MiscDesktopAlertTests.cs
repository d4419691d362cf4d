using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Xunit;

namespace Win.Tests
{
	public class MiscDesktopAlertTests
	{
		/// <summary>
		/// Pumps messages in 5 ms sleeps until the condition holds or the time runs out. It never
		/// fails on its own, so the asserts that follow do.
		/// </summary>
		static void PumpUntil(Func<bool> condition, int milliseconds)
		{
			var watch = Stopwatch.StartNew();
			while (!condition() && watch.ElapsedMilliseconds < milliseconds)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
		}

		[Fact]
		public void DesktopAlertOpensWithCaptionAndTextInTheScreenCornerAndClosesAfterItsAutoCloseDelay()
		{
			// The pointer away from the screen's bottom-right corner (where other tests leave it): over the alert it keeps it open.
			Cursor.Position = Point.Empty;
			using (var alert = new UltraDesktopAlert { AutoCloseDelay = 500, AnimationSpeed = AnimationSpeed.Fast })
			{
				DesktopAlertClosedEventArgs closed = null;
				alert.DesktopAlertClosed += (s, e) => closed = e;

				var watch = Stopwatch.StartNew();
				UltraDesktopAlertWindowInfo info = alert.Show("New mail", "A message has arrived.");
				DesktopAlertWindowFormBase form = info.UltraDesktopAlertWindow.Form;
				Assert.True(form.Visible);

				PumpUntil(() => form.Opacity >= 1.0, 2000);       // faded in
				Rectangle area = Screen.PrimaryScreen.WorkingArea;
				// The 300 by 120 alert sits flush in the bottom-right corner of the working area.
				Assert.Equal(new Rectangle(area.Right - 300, area.Bottom - 120, 300, 120), form.Bounds);
				Assert.Equal("New mail", info.Caption);
				using (var bitmap = new Bitmap(300, 120))
				{
					info.UltraDesktopAlertWindow.DrawToBitmap(bitmap, new Rectangle(0, 0, 300, 120));
					bool captionInk = false;
					// Looks for any pixel that differs from the Info background in the caption's
					// region, x 8 to 59 and y 8 to 19.
					for (int x = 8; x < 60 && !captionInk; x++)
						for (int y = 8; y < 20 && !captionInk; y++)
							captionInk = bitmap.GetPixel(x, y).ToArgb() != SystemColors.Info.ToArgb();
					Assert.True(captionInk);
				}
				Assert.Null(closed);

				PumpUntil(() => closed != null, 5000);
				Assert.NotNull(closed);
				// The alert must not close before its 500 ms AutoCloseDelay, counted from Show.
				Assert.True(watch.ElapsedMilliseconds >= 500);
				Assert.Same(info, closed.WindowInfo);
				Assert.Equal(DesktopAlertCloseReason.AutoCloseTimerElapsed, closed.CloseReason);
				Assert.False(info.IsOpen);
				Assert.True(form.IsDisposed);
			}
		}
	}
}
