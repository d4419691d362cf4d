using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Win.Tests
{
	public class EditorControlsTests
	{
		static void Raise(Control control, string method, EventArgs e)
		{
			control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		[Fact]
		public void CheckEditorClickTogglesRaisesCheckedChangedBeforeClickAndDrawsTheGlyphOfItsState()
		{
			// A glyph sheet as the settings form gives: 5 visual states across, unchecked (blue),
			// checked (red) and indeterminate rows down.
			var sheet = new Bitmap(5 * 13, 3 * 13);
			using (Graphics g = Graphics.FromImage(sheet))
			{
				g.FillRectangle(Brushes.Blue, 0, 0, sheet.Width, 13);
				g.FillRectangle(Brushes.Red, 0, 13, sheet.Width, 13);
				g.FillRectangle(Brushes.Green, 0, 26, sheet.Width, 13);
			}

			using (var form = new Form())
			{
				var check = new UltraCheckEditor { Text = "Back up files", Size = new Size(150, 20) };
				check.GlyphInfo = new CheckBoxImageGlyphInfo(sheet, "Custom checkbox glyphs");
				check.Appearance.FontData.SizeInPoints = 8.5f;
				form.Controls.Add(check);
				var events = new List<string>();
				check.CheckedChanged += (s, e) => events.Add("CheckedChanged:" + check.Checked);
				check.Click += (s, e) => events.Add("Click:" + check.Checked);

				Func<Color> glyphColor = () =>
				{
					using (var bmp = new Bitmap(check.Width, check.Height))
					{
						check.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
						// At x = 6 and halfway down, the pixel lies inside the 13-pixel glyph.
						return bmp.GetPixel(6, check.Height / 2);
					}
				};
				Assert.Equal(Color.Blue.ToArgb(), glyphColor().ToArgb());

				Raise(check, "OnClick", EventArgs.Empty);
				Assert.True(check.Checked);
				Assert.Equal(true, check.CheckedValue);
				Assert.Equal(Color.Red.ToArgb(), glyphColor().ToArgb());

				Raise(check, "OnClick", EventArgs.Empty);
				Assert.Equal(CheckState.Unchecked, check.CheckState);
				// CheckedChanged fires before Click, and both already see the new state.
				Assert.Equal(new[] { "CheckedChanged:True", "Click:True", "CheckedChanged:False", "Click:False" }, events);

				// Setting the same state again raises nothing.
				check.Checked = false;
				// The count is still 4 from the two clicks.
				Assert.Equal(4, events.Count);
			}
		}

		[Fact]
		public void ComboEditorKeepsItemsSortedAndRaisesSelectionChangedForEachChangeOfSelection()
		{
			using (var form = new Form())
			{
				var combo = new UltraComboEditor { SortStyle = ValueListSortStyle.AscendingByValue };
				form.Controls.Add(combo);
				var selections = new List<object>();
				// Records the selected item's data value, or null once nothing is selected.
				combo.SelectionChanged += (s, e) => selections.Add(combo.SelectedItem == null ? null : combo.SelectedItem.DataValue);

				// Items sort by data value: "CLR2x", then "CLR4x", then "MVC".
				combo.Items.Add("CLR4x", "CLR 4.0");
				combo.Items.Add("CLR2x", "CLR 2.0");
				combo.Items.Add("MVC", null);
				// The item added with no display text shows its data value, "MVC".
				Assert.Equal(new[] { "CLR 2.0", "CLR 4.0", "MVC" }, Enumerable.Range(0, combo.Items.Count).Select(i => combo.Items[i].DisplayText));
				// The search ignores case and matches the start of the text, so "clr 4" finds
				// index 1.
				Assert.Equal(1, combo.Items.ValueList.FindString("clr 4"));
				Assert.Equal(-1, combo.Items.ValueList.FindString("CLR 3.5"));

				// Selected by code, as the settings form restores the saved choice.
				combo.SelectedItem = combo.Items[combo.Items.ValueList.FindString("CLR 4.0")];
				// Selecting the already selected item again raises no SelectionChanged, so "CLR4x"
				// is recorded once.
				combo.SelectedItem = combo.Items[1];
				Assert.Equal("CLR 4.0", combo.Text);

				// Chosen by its index (the drop-down's click and keys: ComboEditorTests).
				combo.SelectedIndex = 2;
				Assert.Equal("MVC", combo.SelectedItem.DisplayText);

				// A new item sorted in before the selection keeps the selection on its item.
				combo.Items.Add("CLR1x", "CLR 1.0");
				Assert.Same(combo.Items[3], combo.SelectedItem);

				// Clearing the items drops the selection and raises SelectionChanged with null.
				combo.Items.Clear();
				Assert.Null(combo.SelectedItem);
				Assert.Equal(new object[] { "CLR4x", "MVC", null }, selections);
			}
		}
	}
}
