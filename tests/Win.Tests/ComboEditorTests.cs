using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Win.Tests
{
	public class ComboEditorTests
	{
		static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

		static void Send(Control control, int msg, IntPtr wParam, Point point)
		{
			// The lParam keeps y in the high word and x in the low 16 bits. (20, 5) gives
			// 0x00050014.
			Message m = Message.Create(control.Handle, msg, wParam, (IntPtr)((point.Y << 16) | (point.X & 0xFFFF)));
			wndProc.Invoke(control, new object[] { m });
		}

		// A left click as the window gets it: a move onto the point, the button down and up.
		static void Click(Control control, Point point)
		{
			// WM_MOUSEMOVE, then WM_LBUTTONDOWN with wParam 1 for the held left button, then
			// WM_LBUTTONUP.
			Send(control, 0x0200, IntPtr.Zero, point);
			Send(control, 0x0201, (IntPtr)1, point);
			Send(control, 0x0202, IntPtr.Zero, point);
			// This lets messages posted by the click, such as the drop-down opening or closing,
			// run before the asserts.
			Application.DoEvents();
		}

		static void Key(Control control, Keys key)
		{
			// 0x0100 is WM_KEYDOWN, with the key code in wParam.
			Send(control, 0x0100, (IntPtr)(int)key, Point.Empty);
			Application.DoEvents();
		}

		static UltraComboEditor NewCombo(Form form)
		{
			var combo = new UltraComboEditor { Bounds = new Rectangle(10, 10, 160, 22) };
			foreach (string name in new[] { "Alpha", "Bravo", "Charlie", "Delta" })
				combo.Items.Add(name.ToLower(), name);
			form.Controls.Add(combo);
			return combo;
		}

		[Fact]
		public void ValueListDropsDownAndAnItemIsPickedByClickAndByKeyboard()
		{
			using (var form = new Form())
			{
				UltraComboEditor combo = NewCombo(form);
				form.Show();
				Application.DoEvents();
				var committed = new List<object>();
				((EditorWithCombo)combo.Editor).SelectionChangeCommitted += (s, e) => committed.Add(combo.Value);

				// The editor's button drops the list down.
				Click(combo, new Point(combo.Width - 6, combo.Height / 2));
				Assert.True(combo.IsDroppedDown);
				Control list = DropDownManager.GetCurrentDropDownControl(combo);
				Assert.NotNull(list);
				Assert.True(list.Visible);

				// A click on the third row picks Charlie and closes the list.
				int rowHeight = (list.ClientSize.Height - 2) / 4;
				Click(list, new Point(20, 1 + rowHeight * 2 + rowHeight / 2));
				Assert.False(combo.IsDroppedDown);
				Assert.Equal("Charlie", combo.SelectedItem.DisplayText);
				Assert.Equal("charlie", combo.Value);
				Assert.Equal("Charlie", combo.Text);

				// F4 drops it down again; Down moves to Delta, Enter commits and closes. The pointer is put
				// in the screen's corner, away from the list, whose hover highlight would move the selection.
				Rectangle screen = Screen.PrimaryScreen.Bounds;
				Cursor.Position = new Point(screen.Right - 1, screen.Bottom - 1);
				TextBox box = ((EditorWithText)combo.Editor).TextBox;
				Key(box, Keys.F4);
				Assert.True(combo.IsDroppedDown);
				Key(box, Keys.Down);
				Assert.Equal("Delta", combo.Text);
				Key(box, Keys.Enter);
				Assert.False(combo.IsDroppedDown);
				Assert.Equal("delta", combo.Value);
				// Only the click and Enter commit; Down changes the text without a commit.
				Assert.Equal(new object[] { "charlie", "delta" }, committed);
			}
		}

		[Fact]
		public void AutoCompleteFindsAnItemFromTypedTextAndATextMatchingNothingIsKept()
		{
			using (var form = new Form())
			{
				UltraComboEditor combo = NewCombo(form);
				combo.AutoCompleteMode = AutoCompleteMode.Append;
				form.Show();
				Application.DoEvents();
				combo.Focus();
				Application.DoEvents();
				TextBox box = ((EditorWithText)combo.Editor).TextBox;

				TextEditorTests.Type(box, "br");
				Assert.Equal("Bravo", combo.Text);
				// Append completes "br" to an item and selects the added "avo".
				Assert.Equal("avo", box.SelectedText);
				Assert.Equal("bravo", combo.Value);
				Assert.Equal("Bravo", combo.SelectedItem.DisplayText);

				box.SelectAll();
				TextEditorTests.Type(box, "Zulu");
				Assert.Equal("Zulu", combo.Text);
				Assert.Null(combo.SelectedItem);
				// Text that matches no item becomes the value itself.
				Assert.Equal("Zulu", combo.Value);
			}
		}

		// DropDownListMinWidth widens a narrower list and never narrows one wider than it.
		[Fact]
		public void TheDroppedDownListIsAtLeastItsMinimumWidth()
		{
			using (var form = new Form { ClientSize = new Size(400, 200) })
			{
				UltraComboEditor combo = NewCombo(form);
				form.Show();
				Application.DoEvents();
				foreach (int minWidth in new[] { 300, 50 })
				{
					combo.ValueList.DropDownListMinWidth = minWidth;
					Click(combo, new Point(combo.Width - 6, combo.Height / 2));
					Assert.True(combo.IsDroppedDown);
					int width = DropDownManager.GetCurrentDropDownControl(combo).Width;
					// 300 must widen the list, and 50 still leaves it at least the combo's 160.
					Assert.True(width >= Math.Max(minWidth, combo.Width), minWidth + ": " + width);
					// Escape closes the list, so the next loop's click opens it rather than
					// closing it.
					Key(((EditorWithText)combo.Editor).TextBox, Keys.Escape);
					Assert.False(combo.IsDroppedDown);
				}
			}
		}
	}
}
