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
	public class TextEditorTests
	{
		// A typed character: the WM_CHAR message the text box's window gets for a key.
		internal static void Type(Control control, string text)
		{
			// WndProc is protected, so it is called by reflection. Each character then goes
			// through the control's own handling, such as its character casing.
			MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
			foreach (char c in text)
			{
				// Reading Handle creates the window if it does not exist yet.
				Message m = Message.Create(control.Handle, 0x0102, (IntPtr)c, IntPtr.Zero);
				wndProc.Invoke(control, new object[] { m });
			}
		}

		[Fact]
		public void TypedTextBecomesTheValueWithValueChangedAndAReadOnlyEditorTakesNone()
		{
			using (var form = new Form())
			{
				var editor = new UltraTextEditor { Location = new Point(10, 10) };
				var readOnly = new UltraTextEditor { Location = new Point(10, 40), Value = "fixed", ReadOnly = true };
				form.Controls.Add(editor);
				form.Controls.Add(readOnly);
				form.Show();
				Application.DoEvents();
				var values = new List<object>();
				editor.ValueChanged += (s, e) => values.Add(editor.Value);

				editor.Focus();
				Application.DoEvents();
				Assert.True(editor.Editor.IsInEditMode);
				TextBox box = ((EditorWithText)editor.Editor).TextBox;
				Assert.True(box.Visible);
				Type(box, "Hi");
				Assert.Equal("Hi", editor.Value);
				Assert.Equal("Hi", editor.Text);
				// ValueChanged is raised once per typed character.
				Assert.Equal(new object[] { "H", "Hi" }, values);

				readOnly.Focus();
				Application.DoEvents();
				// Moving focus ends the first editor's edit mode. A read-only editor does not
				// enter edit mode.
				Assert.False(editor.Editor.IsInEditMode);
				Assert.False(readOnly.Editor.IsInEditMode);
				// Typed into the read-only control itself, which keeps its value.
				Type(readOnly, "x");
				Assert.Equal("fixed", readOnly.Value);
				Assert.Equal("Hi", editor.Value);
			}
		}
	}
}
