using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Win.Tests
{
	public class ToggleEditorsTests
	{
		/// <summary>
		/// Exposes the protected input handlers so a test can drive the editor without real mouse
		/// or keyboard input.
		/// </summary>
		class TestCheck : UltraCheckEditor
		{
			// A click as the mouse gives it: down and up over the glyph, then the click.
			public void ClickAt(int x, int y)
			{
				var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
				this.OnMouseDown(e);
				this.OnMouseUp(e);
				this.OnClick(e);
			}

			public void Space()
			{
				// Space reaches the editor only if it claims the key as an input key, as the
				// form's key dispatch would require.
				if (this.IsInputKey(Keys.Space))
					this.OnKeyUp(new KeyEventArgs(Keys.Space));
			}
		}

		class TestOptionSet : UltraOptionSet
		{
			public void ClickAt(int x, int y)
			{
				var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
				this.OnMouseDown(e);
				this.OnMouseUp(e);
				this.OnClick(e);
			}

			public void Key(Keys key)
			{
				this.OnKeyDown(new KeyEventArgs(key));
			}
		}

		[Fact]
		public void CheckEditorTogglesByClickAndSpaceRaisingBeforeCheckStateChangedAndACancelledChangeKeepsTheState()
		{
			using (var form = new Form())
			{
				var check = new TestCheck { Text = "Scale items", Size = new Size(150, 20) };
				form.Controls.Add(check);
				form.Show();
				var events = new List<string>();
				bool cancel = false;
				// Logs the state as it stands before the change, so "Before:Unchecked" shows the
				// handler ran ahead of the toggle. cancel is read at each call, so setting it
				// later takes effect.
				check.BeforeCheckStateChanged += (s, e) => { events.Add("Before:" + check.CheckState); e.Cancel = cancel; };
				check.CheckedChanged += (s, e) => events.Add("CheckedChanged:" + check.Checked);

				check.ClickAt(6, 10);
				Assert.Equal(CheckState.Checked, check.CheckState);
				check.Space();
				Assert.Equal(CheckState.Unchecked, check.CheckState);
				Assert.Equal(new[] { "Before:Unchecked", "CheckedChanged:True", "Before:Checked", "CheckedChanged:False" }, events);

				// The canvas's guard: a handler cancels, the state stays and no change is announced.
				cancel = true;
				events.Clear();
				check.ClickAt(6, 10);
				check.Space();
				Assert.Equal(CheckState.Unchecked, check.CheckState);
				Assert.Equal(new[] { "Before:Unchecked", "Before:Unchecked" }, events);
				Assert.Equal(false, check.CheckedValue);
			}
		}

		[Fact]
		public void OptionSetChecksTheClickedItemAndMovesTheCheckWithTheArrowKeys()
		{
			using (var form = new Form())
			{
				var options = new TestOptionSet { Size = new Size(150, 80), ItemSpacingVertical = 5 };
				options.Items.AddRange(new[] { new ValueListItem("Top", "Top"), new ValueListItem("Bottom", "Bottom"), new ValueListItem("InGroupByRows", "In group-by rows") });
				form.Controls.Add(options);
				form.Show();
				var values = new List<object>();
				options.ValueChanged += (s, e) => values.Add(options.CheckedItem.DataValue);

				// Worked number: (80 - 2 * 5) / 3 = 23 pixels per item, so y = 23 + 5 + 3 = 31
				// lies 3 pixels into the second item.
				int itemHeight = options.Items.Count > 0 ? (80 - 2 * 5) / 3 : 0;
				options.ClickAt(20, itemHeight + 5 + 3);    // inside the second item
				Assert.Equal(1, options.CheckedIndex);
				// The second Down raises no ValueChanged, so only three values are logged.
				options.Key(Keys.Down);
				options.Key(Keys.Down);                     // no item past the last
				options.Key(Keys.Up);
				Assert.Equal(new object[] { "Bottom", "InGroupByRows", "Bottom" }, values);
				Assert.Equal("Bottom", options.Value);
			}
		}
	}
}
