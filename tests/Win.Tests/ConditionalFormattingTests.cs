using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.SupportDialogs.ConditionalFormatting;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Xunit;

namespace Win.Tests
{
	public class ConditionalFormattingTests
	{
		static void Pump()
		{
			for (int i = 0; i < 10; i++)
			{
				Thread.Sleep(20);
				Application.DoEvents();
			}
		}

		static void ClickAt(Control control, Point at)
		{
			foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
				typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
			Pump();
		}

		/// <summary>
		/// Matches rows of any band, which is enough for this single-band table. Throws when no
		/// element exists for the cell.
		/// </summary>
		static Rectangle CellRect(UltraGrid grid, int row, string column)
		{
			UIElement root = grid.DisplayLayoutUIElement;
			root.VerifyChildElements(true);
			var stack = new Stack<UIElement>();
			stack.Push(root);
			while (stack.Count > 0)
			{
				UIElement e = stack.Pop();
				var cell = e as CellUIElement;
				if (cell != null && cell.Cell.Row.Index == row && cell.Cell.Column.Key == column)
					return cell.Rect;
				foreach (UIElement child in e.ChildElements)
					stack.Push(child);
			}
			throw new InvalidOperationException("no cell " + row + " " + column);
		}

		// The screen's color a few pixels inside the cell's left edge (away from its right-aligned text).
		static Color CellColor(UltraGrid grid, int row, string column)
		{
			grid.Refresh();
			Pump();
			Rectangle r = CellRect(grid, row, column);
			using (var bitmap = new Bitmap(1, 1))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
					g.CopyFromScreen(grid.PointToScreen(new Point(r.Left + 4, r.Top + r.Height / 2)), Point.Empty, new Size(1, 1));
				return bitmap.GetPixel(0, 0);
			}
		}

		[Fact]
		public void ValueAboveLimitConditionColoursExactlyThoseCellsAndAnEditedCellFollows()
		{
			var table = new DataTable("Orders");
			table.Columns.Add("Item", typeof(string));
			table.Columns.Add("Amount", typeof(int));
			table.Rows.Add("a", 50);
			table.Rows.Add("b", 150);
			table.Rows.Add("c", 100);
			table.Rows.Add("d", 101);
			// The colour checks read pixels from the screen, so the form is placed at a fixed
			// position where it shows.
			using (var form = new Form { ClientSize = new Size(400, 250), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill, DataSource = table };
				var conditions = new ConditionValueAppearance();
				conditions.Add(new OperatorCondition(ConditionOperator.GreaterThan, 100), new Infragistics.Win.Appearance { BackColor = Color.Red });
				grid.InitializeLayout += (s, e) => e.Layout.Bands[0].Columns["Amount"].ValueBasedAppearance = conditions;
				form.Controls.Add(grid);
				form.Show();
				Pump();

				Func<int, bool> isRed = row => CellColor(grid, row, "Amount").ToArgb() == Color.Red.ToArgb();
				// GreaterThan is strict: 100 stays uncoloured and 101 is coloured.
				Assert.Equal(new[] { false, true, false, true }, Enumerable.Range(0, 4).Select(isRed).ToArray());
				// The condition colours the Amount cells only.
				Assert.NotEqual(Color.Red.ToArgb(), CellColor(grid, 1, "Item").ToArgb());

				// Typing 250 into the first row's cell and leaving the row colours it; 7 in the
				// second takes its colour away.
				ClickAt(grid, new Point(CellRect(grid, 0, "Amount").Left + 4, CellRect(grid, 0, "Amount").Top + 4));
				// The same CellTextBox is reused for the next cell, so the one reference serves
				// both edits.
				TextBox editor = grid.Controls.OfType<CellTextBox>().Single();
				editor.Text = "250";
				// Clicking another row commits the edit and leaves the row; the click on row 2
				// commits the second edit.
				ClickAt(grid, new Point(CellRect(grid, 1, "Amount").Left + 4, CellRect(grid, 1, "Amount").Top + 4));
				editor.Text = "7";
				ClickAt(grid, new Point(CellRect(grid, 2, "Item").Left + 4, CellRect(grid, 2, "Item").Top + 4));
				// The typed text is stored converted to the column's Int32 type.
				Assert.Equal(250, table.Rows[0]["Amount"]);
				Assert.Equal(7, table.Rows[1]["Amount"]);
				// The values are now 250, 7, 100 and 101, and only those above 100 are red.
				Assert.Equal(new[] { true, false, false, true }, Enumerable.Range(0, 4).Select(isRed).ToArray());
			}
		}

		[Fact]
		public void TextOperatorsMatchAnEqualTextAndKeepRegexClassesWithoutCase()
		{
			// A value equal to the compare text starts with it.
			Assert.True(new OperatorCondition(ConditionOperator.StartsWith, "Smith", false).Matches("smith", null));
			// The negating operator is false whenever StartsWith would be true.
			Assert.False(new OperatorCondition(ConditionOperator.DoesNotStartWith, "Smith", false).Matches("Smith", null));

			// Ignoring case, \D still means a non-digit.
			Assert.True(new OperatorCondition(ConditionOperator.Match, @"^\D+$", false).Matches("Smith", null));
			Assert.False(new OperatorCondition(ConditionOperator.Match, @"^\D+$", false).Matches("1234", null));
		}

			[Fact]
		public void StyleSelectorDropDownListsThePresetStylesAndAppliesThePickedOneToItsButton()
		{
			using (var form = new Form { ClientSize = new Size(300, 300), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) })
			{
				var manager = new StyleAppearancesManager();
				// The manager is shared with the button and also records the recently picked
				// styles.
				var button = new StyleSelectorDropDownButton(manager) { Bounds = new Rectangle(10, 10, 80, 23) };
				int changes = 0;
				button.SelectedStyleChanged += (s, e) => changes++;
				form.Controls.Add(button);
				form.Show();
				Pump();

				button.PerformClick();
				Pump();
				Assert.True(button.IsDroppedDown);
				StyleSelectorDropDown dropDown = button.DropDownControl;
				Assert.True(dropDown.Visible);
				// The palette is a private list view holding one item per DefaultStyle, in enum
				// order, with the style in each item's Tag.
				var palette = (UltraListView)typeof(StyleSelectorDropDown).GetField("lvDefaultPalette", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dropDown);
				Assert.Equal(Enum.GetValues(typeof(DefaultStyle)).Cast<DefaultStyle>().ToArray(), palette.Items.Cast<UltraListViewItem>().Select(i => (DefaultStyle)i.Tag).ToArray());

				// A click on the seventh swatch (red fill, white text) picks it: the button takes
				// that style and the drop-down closes.
				UIElement root = palette.UIElement;
				root.VerifyChildElements(true);
				var stack = new Stack<UIElement>();
				stack.Push(root);
				UltraListViewItemUIElement swatch = null;
				// Stops at the first matching swatch; the tree was verified first so the rects are
				// current.
				while (stack.Count > 0 && swatch == null)
				{
					UIElement e = stack.Pop();
					var itemElement = e as UltraListViewItemUIElement;
					if (itemElement != null && (DefaultStyle)itemElement.Item.Tag == DefaultStyle.Style07)
						swatch = itemElement;
					foreach (UIElement child in e.ChildElements)
						stack.Push(child);
				}
				Assert.NotNull(swatch);
				Point at = new Point(swatch.Rect.X + swatch.Rect.Width / 2, swatch.Rect.Y + swatch.Rect.Height / 2);
				// Sent to the palette list view itself, using its client coordinates.
				foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
					typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(palette, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
				Pump();

				Assert.False(button.IsDroppedDown);
				// A single pick raises SelectedStyleChanged exactly once.
				Assert.Equal(1, changes);
				Assert.Equal(Color.Red.ToArgb(), button.SelectedStyle.BackColor.ToArgb());
				Assert.Equal(Color.White.ToArgb(), button.SelectedStyle.ForeColor.ToArgb());
				Assert.Equal(Color.Red.ToArgb(), button.Appearance.BackColor.ToArgb());
				// The picked style heads the recent styles.
				Assert.Equal(Color.Red.ToArgb(), manager.GetRecentAppearance(RecentStyle.Recent1).BackColor.ToArgb());
			}
		}
	}
}
