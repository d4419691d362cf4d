using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Win.Tests
{
	public class DropDownResizeHandleTests
	{
		/// <summary>
		/// Calling the protected WndProc delivers each message synchronously, without going through
		/// the message queue.
		/// </summary>
		static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

		static void Send(Control control, int msg, IntPtr wParam, Point point)
		{
			// The point is packed with y in the high 16 bits and x in the low 16 bits; for (154,
			// 11) that is (11 << 16) | 154. Masking x keeps a negative x out of y's bits.
			Message m = Message.Create(control.Handle, msg, wParam, (IntPtr)((point.Y << 16) | (point.X & 0xFFFF)));
			wndProc.Invoke(control, new object[] { m });
			// Lets any work the message queued run before the next message.
			Application.DoEvents();
		}

		[Fact]
		public void AValueListDropDownIsResizedByDraggingItsGrabHandle()
		{
			using (var form = new Form())
			{
				// With this style, the drop-down gets a resize strip with a grab handle.
				var combo = new UltraComboEditor { Bounds = new Rectangle(10, 10, 160, 22), DropDownResizeHandleStyle = DropDownResizeHandleStyle.AllowResizing };
				foreach (string name in new[] { "Alpha", "Bravo", "Charlie", "Delta" })
					combo.Items.Add(name.ToLower(), name);
				form.Controls.Add(combo);
				form.Show();
				Application.DoEvents();

				// A press and release over the drop-down button opens the list.
				Send(combo, 0x0201, (IntPtr)1, new Point(combo.Width - 6, combo.Height / 2));
				Send(combo, 0x0202, IntPtr.Zero, new Point(combo.Width - 6, combo.Height / 2));
				Assert.True(combo.IsDroppedDown);
				Form dropDown = DropDownManager.GetCurrentDropDownControl(combo).FindForm();
				DropDownResizeControl strip = dropDown.Controls.OfType<DropDownResizeControl>().Single();
				strip.Refresh();
				Application.DoEvents();
				Size before = dropDown.Size;

				// Drag the bottom-right handle 40 right and 30 down.
				Point grip = new Point(strip.Width - 4, strip.Height - 4);
				Send(strip, 0x0201, (IntPtr)1, grip);
				Send(strip, 0x0200, (IntPtr)1, new Point(grip.X + 40, grip.Y + 30));
				Send(strip, 0x0202, IntPtr.Zero, new Point(grip.X + 40, grip.Y + 30));

				// The drop-down grows by exactly the drag distance.
				Assert.Equal(new Size(before.Width + 40, before.Height + 30), dropDown.Size);
				// The new size is kept as the value list's preferred drop-down size.
				Assert.Equal(dropDown.Size, ((ValueList)((EditorWithCombo)combo.Editor).ValueList).PreferredDropDownSize);

				// Left of the handle the strip does not start a drag; with the Default style the list has no handle.
				Send(strip, 0x0201, (IntPtr)1, new Point(4, grip.Y + 30));
				Send(strip, 0x0200, (IntPtr)1, new Point(60, grip.Y + 60));
				Send(strip, 0x0202, IntPtr.Zero, new Point(60, grip.Y + 60));
				Assert.Equal(new Size(before.Width + 40, before.Height + 30), dropDown.Size);
				// Closed before the style changes, so the next press opens a new drop-down.
				DropDownManager.CloseDropDown(combo);
				combo.DropDownResizeHandleStyle = DropDownResizeHandleStyle.Default;
				Send(combo, 0x0201, (IntPtr)1, new Point(combo.Width - 6, combo.Height / 2));
				Send(combo, 0x0202, IntPtr.Zero, new Point(combo.Width - 6, combo.Height / 2));
				Assert.Empty(DropDownManager.GetCurrentDropDownControl(combo).FindForm().Controls.OfType<DropDownResizeControl>());
			}
		}
	}
}
