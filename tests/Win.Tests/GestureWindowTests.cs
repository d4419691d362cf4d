using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Touch;
using Xunit;

namespace Win.Tests
{
	public class GestureWindowTests
	{
		class Consumer : IGestureConsumer
		{
			public bool Enabled = true;
			public int Queries;
			/// <summary>
			/// Only GestureQueryStatus events are counted.
			/// </summary>
			public void RaiseEvent(GestureEventIds eventId, EventArgs args) { if (eventId == GestureEventIds.GestureQueryStatus) this.Queries++; }
			public bool GesturesEnabled { get { return this.Enabled; } }
			public int ConvertItemsToScrollUnits(UIElement c, Orientation o, int items) { return items; }
			public int ConvertPixelsToScrollUnits(UIElement c, Orientation o, int pixels) { return pixels; }
			public GestureInfo GetGestureInfo(Point p) { return null; }
			public bool StartDragSelection(UIElement c, Keys k, out System.Collections.Generic.IEnumerable<Infragistics.Shared.ISelectableItem> s, out Type t) { s = null; t = null; return false; }
			public bool SupportsPressAndHold(Point p) { return false; }
			public SupportedPanningActions GetSupportedPanningActions(UIElement c, Point p) { return SupportedPanningActions.None; }
			public bool PerformDefaultAction(GestureEventArgs e) { return false; }
			public void StartGesture(Gesture g) { }
		}

		/// <summary>
		/// WndProc is found on the window's own type by reflection, with the Message passed in an
		/// argument array.
		/// </summary>
		static void Send(NativeWindow window, int msg, IntPtr wParam, IntPtr lParam)
		{
			Message m = Message.Create(window.Handle, msg, wParam, lParam);
			object[] args = { m };
			window.GetType().GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, args);
		}

		[Fact]
		public void WithoutTouchInputNoWindowIsHookedAndAHookedWindowPassesMessagesOnCancellingAPendingFlick()
		{
			using (var form = new Form())
			{
				var panel = new Panel { Size = new Size(100, 100) };
				form.Controls.Add(panel);
				form.Show();
				var consumer = new Consumer();

				// Off Windows the machine reports no touch input: the manager hooks no window.
				Assert.Equal(TouchSupportLevel.None, GestureManager.TouchSupportLevel);
				using (var manager = new GestureManagerUnsafe(panel, consumer))
				{
					Assert.Null(manager.Window);

					// Hooked by hand, the window cancels the flick a touch started when a key comes,
					// and asks nothing about gestures the machine does not have.
					var window = new GestureNativeWindow(panel.Handle, manager);
					try
					{
						// A simulated mouse-down leaves a flick pending until something cancels
						// it.
						manager.OnSimulatedMouseDown(new Point(10, 10));
						Assert.True(manager.IsFlickPending);
						Send(window, 0x0100 /* WM_KEYDOWN */, (IntPtr)(int)Keys.A, IntPtr.Zero);
						Assert.False(manager.IsFlickPending);

						// The lParam is (20 << 16) | 30 = 0x0014001E, x 30 in the low word and y
						// 20 in the high word. No query may reach the consumer.
						Send(window, 0x02CC /* WM_TABLET_QUERYSYSTEMGESTURESTATUS */, IntPtr.Zero, (IntPtr)((20 << 16) | 30));
						Assert.Equal(0, consumer.Queries);

						// With the consumer's gestures off, nothing is looked at.
						consumer.Enabled = false;
						manager.OnSimulatedMouseDown(new Point(10, 10));
						// With the consumer's gestures off, a key-down leaves the flick pending.
						Send(window, 0x0100, (IntPtr)(int)Keys.A, IntPtr.Zero);
						Assert.True(manager.IsFlickPending);
					}
					finally
					{
						window.ReleaseHandle();
					}
				}
			}
		}
	}
}
