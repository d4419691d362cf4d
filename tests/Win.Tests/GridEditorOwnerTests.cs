using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Win.Tests
{
	public class GridEditorOwnerTests
	{
		/// <summary>
		/// Ten passes of 20 ms, about 200 ms, for layout and painting.
		/// </summary>
		static void Pump()
		{
			for (int i = 0; i < 10; i++)
			{
				Thread.Sleep(20);
				Application.DoEvents();
			}
		}

		static DataTable People()
		{
			var people = new DataTable("People");
			people.Columns.Add("Name", typeof(string));
			people.Columns.Add("Age", typeof(int));
			people.Rows.Add("Cleo", 30);
			people.Rows.Add("Dan", 41);
			return people;
		}

		[Fact]
		public void ClickedCellIsEditedWithTheLengthAndCasingItsColumnsEditorOwnerGives()
		{
			using (var form = new Form { ClientSize = new Size(400, 200) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill, DataSource = People() };
				form.Controls.Add(grid);
				form.Show();
				Pump();
				UltraGridColumn name = grid.DisplayLayout.Bands[0].Columns["Name"];
				// Set after showing; MaxLength and CharacterCasing of the cell editor come from
				// these.
				name.FieldLen = 4;
				name.Case = Case.Upper;

				UIElement root = grid.DisplayLayoutUIElement;
				root.VerifyChildElements(true);
				var cell = (CellUIElement)root.GetDescendant(typeof(CellUIElement), grid.Rows[1].Cells["Name"]);
				var at = new Point(cell.Rect.X + cell.Rect.Width / 2, cell.Rect.Y + cell.Rect.Height / 2);
				// A down then an up at the centre of Dan's Name cell make the click that opens the
				// editor.
				foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
					typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
				Pump();

				TextBox editor = grid.Controls.OfType<CellTextBox>().Single();
				Assert.True(editor.Visible);
				Assert.Equal("Dan", editor.Text);
				Assert.Equal(4, editor.MaxLength);
				Assert.Equal(CharacterCasing.Upper, editor.CharacterCasing);
				// Casing applies to typing, so the stored "Dan" is neither upper-cased nor cut to
				// length.
				Assert.Equal("Dan", name.EditorOwnerInfo.GetValue(cell));
			}
		}

		/// <summary>
		/// Adds groups A, B and C in that order; no columns are put in them here.
		/// </summary>
		static UltraGrid GroupedGrid(Form form, out UltraGridBand band)
		{
			var grid = new UltraGrid { Dock = DockStyle.Fill, DataSource = People() };
			form.Controls.Add(grid);
			// Shown first: showing the grid binds its bands again.
			form.Show();
			Pump();
			band = grid.DisplayLayout.Bands[0];
			foreach (string key in new[] { "A", "B", "C" })
				band.Groups.Add(key);
			return grid;
		}

		static string Order(UltraGridBand band)
		{
			// Group keys in visible order, e.g. "ABC".
			return string.Concat(band.GetOrderedGroupHeadersClone().Cast<GroupHeader>().Select(h => h.Group.Key));
		}

		[Fact]
		public void GroupHeaderDraggedOntoAnotherMovesTheGroupAndItsColumnsBetweenTheGroupPositionEvents()
		{
			using (var form = new Form { ClientSize = new Size(500, 200) })
			{
				UltraGridBand band;
				UltraGrid grid = GroupedGrid(form, out band);
				band.Columns["Name"].Group = band.Groups[0];
				band.Columns["Age"].Group = band.Groups[1];
				var before = new List<string>();
				var after = new List<string>();
				grid.BeforeGroupPosChanged += (s, e) => before.AddRange(e.Groups.Select(h => h.Group.Key + h.VisiblePosition));
				// A "?" marks any group other than A, so "A2" shows that only A was reported, at
				// its new position.
				grid.AfterGroupPosChanged += (s, e) => after.AddRange(e.Groups.Select(h => h.Group.Key + h.VisiblePosition + (h.Group == band.Groups[0] ? "" : "?")));

				UIElement root = grid.DisplayLayoutUIElement;
				root.VerifyChildElements(true);
				Rectangle a = ((GroupHeaderUIElement)root.GetDescendant(typeof(GroupHeaderUIElement), band.Groups[0].Header)).Rect;
				Rectangle c = ((GroupHeaderUIElement)root.GetDescendant(typeof(GroupHeaderUIElement), band.Groups[2].Header)).Rect;
				int y = a.Top + a.Height / 2;
				// Down and up carry one click, a move carries none.
				Action<string, int> mouse = (handler, x) => typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, handler == "OnMouseMove" ? 0 : 1, x, y, 0) });
				// Onto the right half of C's header: after C.
				mouse("OnMouseDown", a.Left + a.Width / 2);
				// 3 pixels inside C's right edge lies in its right half.
				mouse("OnMouseMove", c.Right - 3);
				Pump();
				Assert.True(grid.DropGuide.Visible);
				mouse("OnMouseUp", c.Right - 3);
				Pump();

				Assert.False(grid.DropGuide.Visible);
				// A moves to position 2 and its Name column goes with it, so B's Age comes first.
				Assert.Equal("BCA", Order(band));
				Assert.Equal(new[] { "Age", "Name" }, band.GetOrderedVisibleColumns().Select(col => col.Key));
				Assert.Equal(new[] { "A2" }, before);
				Assert.Equal(new[] { "A2" }, after);
			}
		}

		[Fact]
		public void GroupDropThatKeepsThePlaceOrIsCancelledOrNotAllowedLeavesTheOrder()
		{
			using (var form = new Form())
			{
				UltraGridBand band;
				UltraGrid grid = GroupedGrid(form, out band);
				GroupHeader a = band.Groups[0].Header, b = band.Groups[1].Header;
				// A header 100 wide: x 110 is in its left half, x 190 in its right.
				var bounds = new Rectangle(100, 0, 100, 20);

				// A dropped before B stays first: no valid drop.
				DragStrategy strategy = grid.CreateDragStrategy(a);
				strategy.BeginDrag(a);
				// The left half of B means before B, where A already is.
				Assert.False(strategy.IsDropValid(new Point(110, 5), new DropLocationInfo(b), bounds));

				// A handler cancels the move after B.
				grid.BeforeGroupPosChanged += (s, e) => e.Cancel = true;
				// Drop returns false when cancelled and the order stays.
				Assert.False(strategy.Drop(new Point(190, 5), new DropLocationInfo(b), bounds));
				Assert.Equal("ABC", Order(band));

				// Moving groups not allowed: the drag does not begin.
				grid.DisplayLayout.Override.AllowGroupMoving = AllowGroupMoving.NotAllowed;
				Assert.False(grid.CreateDragStrategy(a).BeginDrag(a));
			}
		}
	}
}
