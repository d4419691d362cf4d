using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using Xunit;

namespace Win.Tests
{
	public class ListViewTests
	{
		/// <summary>
		/// 20 rounds of 20 ms give layout and painting about 400 ms to settle.
		/// </summary>
		static void Pump()
		{
			for (int i = 0; i < 20; i++)
			{
				Thread.Sleep(20);
				Application.DoEvents();
			}
		}

		static void Call(Control control, string handler, EventArgs e)
		{
			// Handlers are called directly rather than through window messages, so Pump runs
			// afterwards to let the control react.
			typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
			Pump();
		}

		// Presses and releases the left button at the point, as the control receives the user's click.
		static void ClickAt(Control control, Point at)
		{
			Call(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
			Call(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
		}

		static Point Centre(UIElement element)
		{
			Rectangle r = element.Rect;
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		/// <summary>
		/// The search is recursive, with each parent listed before its descendants.
		/// </summary>
		static List<T> Elements<T>(UIElement parent) where T : UIElement
		{
			var found = new List<T>();
			foreach (UIElement child in parent.ChildElements)
			{
				if (child is T)
					found.Add((T)child);
				found.AddRange(Elements<T>(child));
			}
			return found;
		}

		// The items the list view shows, in the order their elements are laid out.
		static List<string> ShownItems(UltraListView listView)
		{
			listView.UIElement.VerifyChildElements(true);
			// Only direct children of the root count, in layout order.
			return listView.UIElement.ChildElements.OfType<UltraListViewItemUIElement>().Select(e => e.Item.Text).ToList();
		}

		[Fact]
		public void DetailsViewSortsByHeaderClickEditsLabelsShowsGroupsAndOtherViews()
		{
			using (var form = new Form { ClientSize = new Size(420, 300) })
			using (var listView = new UltraListView { Dock = DockStyle.Fill })
			{
				form.Controls.Add(listView);
				listView.View = UltraListViewStyle.Details;
				listView.ItemSettings.AllowEdit = DefaultableBoolean.True;
				listView.MainColumn.Text = "Name";
				UltraListViewSubItemColumn city = listView.SubItemColumns.Add("City");
				UltraListViewSubItemColumn age = listView.SubItemColumns.Add("Age");
				// An int column sorts by number: as text the ages would order Bob (100), Dan (25),
				// Eve (30), Carol (41), Alice (9).
				age.DataType = typeof(int);
				var rows = new[] { new object[] { "Carol", "Oslo", 41 }, new object[] { "Alice", "Bergen", 9 }, new object[] { "Eve", "Aalborg", 30 }, new object[] { "Bob", "Malmo", 100 }, new object[] { "Dan", "Turku", 25 } };
				foreach (object[] row in rows)
					listView.Items.Add(new UltraListViewItem(row[0], new[] { row[1], row[2] }));
				form.Show();
				Pump();

				// The headers show the three columns, the rows the items in the order added.
				listView.UIElement.VerifyChildElements(true);
				var headers = listView.UIElement.ChildElements.OfType<UltraListViewColumnHeaderUIElement>().ToList();
				Assert.Equal(new[] { "Name", "City", "Age" }, headers.Select(h => h.Column.Text));
				Assert.Equal(new[] { "Carol", "Alice", "Eve", "Bob", "Dan" }, ShownItems(listView));
				var firstRow = listView.UIElement.ChildElements.OfType<UltraListViewItemUIElement>().First();
				Assert.True(firstRow.Rect.Top >= headers[0].Rect.Bottom);
				// A sub-item cell is drawn by an embeddable editor whose owner names its column.
				Assert.Contains(Elements<EmbeddableUIElementBase>(firstRow), e => e.Owner is SubItemEditorOwner && ((SubItemEditorOwner)e.Owner).Column == city);

				// A click on the Age header sorts by the numbers (not their text), a second click the other way.
				ClickAt(listView, Centre(headers[2]));
				Assert.Same(age, listView.SortColumn);
				Assert.Equal(new[] { "Alice", "Dan", "Eve", "Carol", "Bob" }, ShownItems(listView));
				Assert.Equal(new[] { "Alice", "Dan", "Eve", "Carol", "Bob" }, Elements<UltraListViewMainItemTextAreaUIElement>(listView.UIElement).Select(t => Elements<TextUIElement>(t).Single().Text));
				// The headers are read again after the click, since relayout can replace the
				// elements.
				headers = listView.UIElement.ChildElements.OfType<UltraListViewColumnHeaderUIElement>().ToList();
				ClickAt(listView, Centre(headers[2]));
				Assert.Equal(Sorting.Descending, age.Sorting);
				Assert.Equal(new[] { "Bob", "Carol", "Eve", "Dan", "Alice" }, ShownItems(listView));
				headers = listView.UIElement.ChildElements.OfType<UltraListViewColumnHeaderUIElement>().ToList();
				ClickAt(listView, Centre(headers[1]));
				// City ascending gives Aalborg, Bergen, Malmo, Oslo, Turku.
				Assert.Equal(new[] { "Eve", "Alice", "Bob", "Carol", "Dan" }, ShownItems(listView));

				// A click selects an item; F2 puts a text box over its text; Enter takes the typed text.
				UltraListViewItem bob = listView.Items.First(i => i.Text == "Bob");
				var bobText = Elements<UltraListViewMainItemTextAreaUIElement>(listView.UIElement).First(e => e.Item == bob);
				ClickAt(listView, Centre(bobText));
				Assert.True(bob.IsSelected && bob.IsActive);
				Assert.Equal("Bob", listView.SelectedItems.First.Text);
				Call(listView, "OnKeyDown", new KeyEventArgs(Keys.F2));
				Assert.True(bob.IsInEditMode);
				// The label editor is a TextBox child of the list view, and there is only one.
				TextBox box = listView.Controls.OfType<TextBox>().Single();
				Assert.Equal("Bob", box.Text);
				box.Text = "Robert";
				Call(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
				Assert.False(bob.IsInEditMode);
				Assert.Empty(listView.Controls.OfType<TextBox>());
				Assert.Equal("Robert", bob.Text);
				Assert.Contains("Robert", ShownItems(listView));

				// An empty text is refused: the item stays in edit mode with its text; Escape drops the edit.
				Assert.True(bob.BeginEdit());
				box = listView.Controls.OfType<TextBox>().Single();
				box.Text = "";
				Call(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
				Assert.True(bob.IsInEditMode);
				Call(box, "OnKeyDown", new KeyEventArgs(Keys.Escape));
				Assert.False(bob.IsInEditMode);
				Assert.Equal("Robert", bob.Text);

				// Groups: each group's header, then its items; items of no group last.
				UltraListViewGroup north = listView.Groups.Add("north", "North");
				UltraListViewGroup south = listView.Groups.Add("south", "South");
				foreach (UltraListViewItem item in listView.Items)
					item.Group = item.Text == "Carol" || item.Text == "Dan" ? north : item.Text == "Eve" ? null : south;
				listView.ShowGroups = true;
				listView.UIElement.VerifyChildElements(true);
				var laidOut = listView.UIElement.ChildElements.Cast<UIElement>()
					.Where(e => e is UltraListViewGroupHeaderUIElement || e is UltraListViewItemUIElement)
					.Select(e => e is UltraListViewGroupHeaderUIElement ? "[" + ((UltraListViewGroupHeaderUIElement)e).Group.Text + "]" : ((UltraListViewItemUIElement)e).Item.Text)
					.ToList();
				Assert.Equal(new[] { "[North]", "Carol", "Dan", "[South]", "Alice", "Robert", "Eve" }, laidOut);
				listView.ShowGroups = false;

				// Icons: the items left to right in one row, the image above the text; list: one column.
				listView.View = UltraListViewStyle.Icons;
				listView.UIElement.VerifyChildElements(true);
				var icons = listView.UIElement.ChildElements.OfType<UltraListViewItemUIElement>().ToList();
				Assert.Equal(5, icons.Count);
				Assert.Empty(listView.UIElement.ChildElements.OfType<UltraListViewColumnHeaderUIElement>());
				// Each item is compared with the one after it.
				Assert.True(icons.Zip(icons.Skip(1), (a, b) => b.Rect.Left > a.Rect.Left && b.Rect.Top == a.Rect.Top).All(x => x));
				Assert.Equal(HAlign.Center, Elements<TextUIElement>(icons[0]).Single().TextHAlign);

				listView.View = UltraListViewStyle.List;
				listView.UIElement.VerifyChildElements(true);
				var list = listView.UIElement.ChildElements.OfType<UltraListViewItemUIElement>().ToList();
				// The City sort still sets the order after the views change.
				Assert.Equal(new[] { "Eve", "Alice", "Robert", "Carol", "Dan" }, list.Select(e => e.Item.Text));
				Assert.True(list.Zip(list.Skip(1), (a, b) => b.Rect.Top > a.Rect.Top && b.Rect.Left == a.Rect.Left).All(x => x));
				// The List view has no header text, so every text element belongs to an item.
				Assert.Equal(new[] { "Eve", "Alice", "Robert", "Carol", "Dan" }, Elements<TextUIElement>(listView.UIElement).Select(t => t.Text));
			}
		}
	}
}
