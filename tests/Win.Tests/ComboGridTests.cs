using System;
using System.Collections.Generic;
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
	public class ComboGridTests
	{
		public class Fruit
		{
			public int Id { get; set; }
			public string Name { get; set; }
		}

		/// <summary>
		/// Sends the click straight to the control's protected mouse handlers through reflection,
		/// so no real mouse input is needed. The point is in the control's own client coordinates.
		/// Down is sent before up, as a real click would be. The pump afterwards lets the drop-down
		/// open or close before the caller asserts.
		/// </summary>
		static void ClickAt(Control control, Point at)
		{
			foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
				typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
			Pump();
		}

		/// <summary>
		/// Ten rounds of a 20 ms sleep and DoEvents, about 200 ms in all. This runs queued window
		/// messages and deferred work, and the asserts made right after an action depend on it.
		/// </summary>
		static void Pump()
		{
			for (int i = 0; i < 10; i++)
			{
				Thread.Sleep(20);
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Integer division, so odd sizes round down; a rectangle at (10,10) sized 15x20 gives
		/// (17,20).
		/// </summary>
		static Point Center(Rectangle r)
		{
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		/// <summary>
		/// Walks the element tree depth first, after VerifyChildElements has positioned it.
		/// Children are pushed in reverse so they pop in display order, and the row-order assertion
		/// depends on that.
		/// </summary>
		static List<T> Elements<T>(UIElement root) where T : UIElement
		{
			root.VerifyChildElements(true);
			var found = new List<T>();
			var stack = new Stack<UIElement>();
			stack.Push(root);
			while (stack.Count > 0)
			{
				UIElement e = stack.Pop();
				if (e is T)
					found.Add((T)e);
				foreach (UIElement child in e.ChildElements.Cast<UIElement>().Reverse())
					stack.Push(child);
			}
			return found;
		}

		[Fact]
		public void ComboBoundToAListDropsDownItsRowsAndPicksARowByClickAndByTypedText()
		{
			var fruits = new List<Fruit> { new Fruit { Id = 1, Name = "Apple" }, new Fruit { Id = 2, Name = "Banana" }, new Fruit { Id = 3, Name = "Cherry" } };
			using (var form = new Form { ClientSize = new Size(300, 200) })
			{
				var combo = new UltraCombo { Location = new Point(10, 10), Width = 150 };
				form.Controls.Add(combo);
				var selected = new List<object>();
				// Records the Name cell's text, or null when the event carries no row.
				combo.RowSelected += (s, e) => selected.Add(null != e.Row ? e.Row.Cells["Name"].Text : null);
				form.Show();
				combo.DataSource = fruits;
				combo.ValueMember = "Id";
				combo.DisplayMember = "Name";
				Pump();

				ClickAt(combo, Center(combo.UIElement.DropDownButtonElement.Rect));
				Assert.True(combo.IsDroppedDown);
				// The drop-down list is a separate control, so clicks on its rows go to it and use
				// its client coordinates.
				Control list = combo.DisplayLayoutUIElement.Control;
				Assert.True(list.Visible);
				var rows = Elements<RowUIElement>(combo.DisplayLayoutUIElement);
				Assert.Equal(new[] { "Apple", "Banana", "Cherry" }, rows.Select(r => r.Row.Cells["Name"].Text).ToArray());

				// Finds the cell by its text rather than its position, so a change in row height
				// does not move the click.
				var banana = Elements<CellUIElement>(combo.DisplayLayoutUIElement).First(c => c.Cell.Text == "Banana");
				ClickAt(list, Center(banana.Rect));
				Assert.False(combo.IsDroppedDown);
				// Value is the picked row's ValueMember (Id), and Text is its DisplayMember.
				Assert.Equal(2, combo.Value);
				Assert.Equal("Banana", combo.Text);
				Assert.Contains("Banana", selected);

				// Typed text is completed to the first item it starts, whose value becomes the combo's.
				TextBox box = combo.Textbox;
				// Focus and SelectAll make the typed letters replace "Banana" instead of being
				// appended to it.
				box.Focus();
				box.SelectAll();
				TextEditorTests.Type(box, "ch");
				Pump();
				Assert.Equal(3, combo.Value);
				Assert.Equal("Cherry", box.Text);
				// The completed remainder stays selected, so the next key typed overwrites it.
				Assert.Equal("erry", box.SelectedText);
			}
		}

		[Fact]
		public void DropDownListComboPicksTheItemTypedLettersStartAndACancelledBeforeDropDownKeepsItClosed()
		{
			var fruits = new List<Fruit> { new Fruit { Id = 1, Name = "Apple" }, new Fruit { Id = 2, Name = "Banana" }, new Fruit { Id = 3, Name = "Blueberry" } };
			using (var form = new Form { ClientSize = new Size(300, 200) })
			{
				var combo = new UltraCombo { Location = new Point(10, 10), Width = 150, DropDownStyle = UltraComboStyle.DropDownList };
				form.Controls.Add(combo);
				form.Show();
				combo.DataSource = fruits;
				combo.ValueMember = "Id";
				combo.DisplayMember = "Name";
				Pump();
				// A DropDownList combo has no text box, so its key presses go to the combo itself.
				Assert.Null(combo.Textbox);

				// "bl" typed quickly goes past Banana to Blueberry.
				MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
				foreach (char c in "bl")
					keyPress.Invoke(combo, new object[] { new KeyPressEventArgs(c) });
				Assert.Equal(3, combo.Value);
				Assert.Equal("Blueberry", combo.Text);

				combo.BeforeDropDown += (s, e) => e.Cancel = true;
				ClickAt(combo, Center(combo.UIElement.DropDownButtonElement.Rect));
				Assert.False(combo.IsDroppedDown);
			}
		}

		[Fact]
		public void ComboAsAColumnsValueListDropsItsRowsUnderTheCellAndTheClickedRowsValueBecomesTheCells()
		{
			var fruits = new List<Fruit> { new Fruit { Id = 1, Name = "Apple" }, new Fruit { Id = 2, Name = "Banana" }, new Fruit { Id = 3, Name = "Cherry" } };
			var table = new System.Data.DataTable("Orders");
			table.Columns.Add("Item", typeof(string));
			table.Columns.Add("FruitId", typeof(int));
			table.Rows.Add("First", 1);
			using (var form = new Form { ClientSize = new Size(400, 200) })
			{
				var combo = new UltraCombo { Visible = false, ValueMember = "Id", DisplayMember = "Name" };
				form.Controls.Add(combo);
				combo.DataSource = fruits;
				var grid = new UltraGrid { Dock = DockStyle.Fill };
				// The ValueList is set when the layout initialises, so the handler must be
				// attached before DataSource is assigned.
				grid.InitializeLayout += (s, e) => e.Layout.Bands[0].Columns["FruitId"].ValueList = combo;
				grid.DataSource = table;
				form.Controls.Add(grid);
				form.Show();
				Pump();

				UltraGridCell cell = grid.Rows[0].Cells["FruitId"];
				// The cell holds FruitId 1 but shows the combo's display text for that Id.
				Assert.Equal("Apple", cell.Text);
				UIElement root = grid.DisplayLayoutUIElement;
				root.VerifyChildElements(true);
				// Passing the cell as context picks that cell's drop-down button out of the
				// freshly verified tree.
				var button = (CellDropDownButtonUIElement)root.GetDescendant(typeof(CellDropDownButtonUIElement), cell);
				ClickAt(grid, Center(button.Rect));
				Assert.True(combo.IsDroppedDown);
				Assert.Same(combo.DisplayLayoutUIElement.Control, DropDownManager.GetCurrentDropDownControl(grid));

				var banana = Elements<CellUIElement>(combo.DisplayLayoutUIElement).First(c => c.Cell.Text == "Banana");
				// The click goes to the combo's list control, not to the grid.
				ClickAt(combo.DisplayLayoutUIElement.Control, Center(banana.Rect));
				Assert.False(combo.IsDroppedDown);
				// The cell takes the picked row's Id, not its name.
				Assert.Equal(2, cell.Value);
				Assert.Equal("Banana", cell.Text);
			}
		}
	}
}
