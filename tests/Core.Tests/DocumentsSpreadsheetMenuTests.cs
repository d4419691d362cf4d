using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Infragistics.Controls.Grids.Core;
using Infragistics.Documents.Excel;
using Xunit;

namespace Core.Tests
{
	// The spreadsheet menus sit in Core beside the document parts; their tests share this file group.
	public class DocumentsSpreadsheetMenuTests
	{
		/// <summary>
		/// A bare menu item that the builder fills in. The Root helper also uses Children to hold
		/// the top-level items.
		/// </summary>
		private class Item
		{
			public SpreadsheetCommandType? Action;
			public string Custom;
			public SpreadsheetContextMenuSubItem? SubItem;
			public string Caption;
			public bool IsSeparator, IsChecked, Enabled = true, Visible = true;
			public object Value;
			public readonly List<Item> Children = new List<Item>();

			public Item Find(string caption)
			{
				return this.Children.First(c => c.Caption == caption);
			}
		}

		private class Builder : SpreadsheetMenuBuilder<Item>
		{
			public Builder(Spreadsheet spreadsheet) : base(spreadsheet) { }

			/// <summary>
			/// Only items with a submenu type report children, so plain items and the Root wrapper
			/// return null here.
			/// </summary>
			protected override IEnumerable<Item> GetSubItems(Item item) { return item.SubItem != null ? item.Children : null; }
			protected override SpreadsheetCommandType? GetAction(Item item) { return item.Action; }
			protected override string GetCustomAction(Item item) { return item.Custom; }
			protected override SpreadsheetContextMenuSubItem? GetSubItemType(Item item) { return item.SubItem; }
			protected override Item CreateFontColorMenuItem(bool isFilter, bool isChecked, WorkbookColorInfo color) { return new Item { Caption = GetDefaultCaption(color), IsChecked = isChecked, Value = color }; }
			protected override Item CreateIconMenuItem(bool isFilter, bool isChecked, Tuple<FormatConditionIconSet, int?> icon) { return new Item { Caption = GetDefaultCaption(icon), IsChecked = isChecked, Value = icon }; }
			protected override Item CreateCellColorMenuItem(bool isFilter, bool isChecked, CellFill fill) { return new Item { Caption = GetDefaultCaption(fill), IsChecked = isChecked, Value = fill }; }
			/// <summary>
			/// Top-level captions depend on the active cell, so ActiveCell must be set before
			/// CreateMenuItems is called.
			/// </summary>
			protected override Item CreateItem(SpreadsheetCommandType action) { return new Item { Action = action, Caption = GetDefaultCaption(action, this.Spreadsheet.ActiveCell) }; }
			protected override Item CreateChildItem(SpreadsheetCommandType action, SpreadsheetContextMenuSubItem parent) { return new Item { Action = action, Caption = GetDefaultCaption(action, parent) }; }
			protected override void AppendChild(Item parent, Item child) { parent.Children.Add(child); }
			protected override void ClearItems(Item parent) { parent.Children.Clear(); }
			protected override Item CreateSeparator() { return new Item { IsSeparator = true }; }
			protected override Item CreateSubItem(SpreadsheetContextMenuSubItem subItemType, Item[] childItems)
			{
				var item = new Item { SubItem = subItemType, Caption = GetDefaultCaption(subItemType) };
				item.Children.AddRange(childItems);
				return item;
			}
			protected override bool GetIsEnabled(Item item) { return item.Enabled; }
			protected override void SetIsEnabled(Item item, bool isEnabled) { item.Enabled = isEnabled; }
			protected override bool GetIsVisible(Item item) { return item.Visible; }
			protected override void SetIsVisible(Item item, bool isVisible) { item.Visible = isVisible; }
			protected override bool IsSeparator(Item item) { return item.IsSeparator; }
			protected override void SetItemCaption(Item item, string newCaption) { item.Caption = newCaption; }
			/// <summary>
			/// A filter item carries its action string in Custom, and InvokeFilterAction takes it
			/// back from there.
			/// </summary>
			protected override Item CreateFilterItem(string caption, string action) { return new Item { Caption = caption, Custom = action }; }
		}

		/// <summary>
		/// This one fill is used both to colour a cell and to choose the colour sort.
		/// </summary>
		private static readonly CellFill Red = CellFill.CreateSolidFill(Color.Red);

		// Name | Qty | Date, four rows under a header, with a worksheet filter over them
		private static Spreadsheet CreateSpreadsheet()
		{
			var workbook = new Workbook();
			var sheet = workbook.AddWorksheet("Sheet1");
			object[][] rows =
			{
				new object[] { "Name", "Qty", "Date" },
				new object[] { "pear", 3, new DateTime(2020, 3, 4) },
				new object[] { "apple", 10, new DateTime(2020, 5, 1) },
				new object[] { "fig", 7, new DateTime(2021, 3, 9) },
				new object[] { "kiwi", 1, new DateTime(2020, 1, 2) }
			};
			for (int r = 0; r < rows.Length; r++)
				for (int c = 0; c < 3; c++)
					sheet.SetCellValue(r, c, rows[r][c]);

			// Row 3 is the fig row with Qty 7, and it is the only red cell.
			sheet.GetCell(3, 1).Fill = Red;
			// Rows 0 to 4 and columns 0 to 2 cover the header plus the four data rows.
			sheet.FilterRegion = new WorksheetRegion(0, 0, 4, 2);
			return new Spreadsheet(workbook);
		}

		private static string Column(Spreadsheet spreadsheet, int column)
		{
			// Reads only data rows 1 to 4, skipping the header.
			return string.Join(",", Enumerable.Range(1, 4).Select(r => spreadsheet.ActiveWorksheet.GetCellValue(r, column)));
		}

		private static Item Root(Item[] items)
		{
			var root = new Item();
			root.Children.AddRange(items);
			return root;
		}

		[Fact]
		public void BuildsTheContextAndFilterMenusAndTheSortActionSortsTheCells()
		{
			var spreadsheet = CreateSpreadsheet();
			// The active cell sits in the Qty column, which gives the "Clear Filter From "Qty""
			// caption.
			spreadsheet.ActiveCell = new SpreadsheetCell(2, 1);
			var builder = new Builder(spreadsheet);

			Item[] menu = builder.CreateMenuItems(SpreadsheetContextMenuArea.Cell);
			// Enabled state, visibility and captions are only settled by InitializeItems, so the
			// checks must follow it.
			builder.InitializeItems(menu);
			var context = Root(menu);
			Assert.Equal(new[] { "Cut", "Copy", "Paste" }, menu.Take(3).Select(i => i.Caption));
			Assert.Equal("Shift Cells Down", context.Find("Insert").Children[1].Caption);
			Assert.True(context.Find("Sort").Find("Sort Smallest to Largest").Enabled);
			var clearFilter = context.Find("Filter").Children.First(c => c.Action == SpreadsheetCommandType.ClearFilter);
			Assert.Equal("Clear Filter From \"Qty\"", clearFilter.Caption);
			// No filter has been applied yet, so clearing one is disabled.
			Assert.False(clearFilter.Enabled);
			Assert.False(context.Find("Open Hyperlink").Visible);

			var header = new SpreadsheetCell(0, 1);
			Item[] filterMenu = builder.CreateFilterMenuItems();
			builder.InitializeFilterItems(filterMenu, header);
			var filter = Root(filterMenu);
			// Qty holds numbers, so only the number filter submenu is shown.
			Assert.True(filter.Find("Number Filters").Visible);
			Assert.False(filter.Find("Text Filters").Visible);
			Assert.False(filter.Find("Date Filters").Visible);
			// the column holds cells with no fill and red ones, so sort by cell colour offers both
			var cellColors = filter.Find("Sort by Color").Find("Sort by Cell Color");
			Assert.Equal(new[] { "No Fill", "RGB (255, 0, 0)" }, cellColors.Children.Select(c => c.Caption));
			Assert.True(cellColors.Enabled);

			builder.InvokeFilterAction(filter.Find("Sort Smallest to Largest").Custom, header);
			Assert.Equal("1,3,7,10", Column(spreadsheet, 1));
			// The sort moves whole rows, so names follow their quantities: 1 kiwi, 3 pear, 7 fig,
			// 10 apple.
			Assert.Equal("kiwi,pear,fig,apple", Column(spreadsheet, 0));

			builder.InvokeColorAction(false, Red, header);
			// The red row, fig, moves first and the rest keep their previous order.
			Assert.Equal("fig,kiwi,pear,apple", Column(spreadsheet, 0));

			// Undo reverts only the last action, the colour sort, leaving the value sort in place.
			Assert.True(spreadsheet.Undo());
			Assert.Equal("kiwi,pear,fig,apple", Column(spreadsheet, 0));
		}

		[Fact]
		public void FilteringHidesRowsAndEnablesClearFilterWhileEditModeDisablesFilterItems()
		{
			var spreadsheet = CreateSpreadsheet();
			var builder = new Builder(spreadsheet);
			var dateHeader = new SpreadsheetCell(0, 2);

			// Month 3 keeps the March dates of both years, rows 1 (2020) and 3 (2021), and hides
			// rows 2 and 4.
			builder.InvokeFilterAction("DatePeriod_Month_3", dateHeader);
			var sheet = spreadsheet.ActiveWorksheet;
			Assert.Equal(new[] { false, true, false, true }, Enumerable.Range(1, 4).Select(sheet.IsRowHidden));

			Item[] filterMenu = builder.CreateFilterMenuItems();
			builder.InitializeFilterItems(filterMenu, dateHeader);
			// The item is found by its action string because its caption changes with the column.
			var clear = Root(filterMenu).Children.First(i => i.Custom == "Action_ClearFilter");
			Assert.Equal("Clear Filter From \"Date\"", clear.Caption);
			Assert.True(clear.Enabled);
			Assert.True(Root(filterMenu).Find("Date Filters").Visible);

			// While editing, re-initializing turns filter items off, including items nested in
			// submenus.
			spreadsheet.IsInEditMode = true;
			builder.InitializeFilterItems(filterMenu, dateHeader);
			Assert.False(clear.Enabled);
			Assert.False(Root(filterMenu).Find("Date Filters").Find("Year to Date").Enabled);

			spreadsheet.IsInEditMode = false;
			builder.InvokeFilterAction(clear.Custom, dateHeader);
			// Clearing the filter shows all four data rows again.
			Assert.DoesNotContain(Enumerable.Range(1, 4), sheet.IsRowHidden);
		}
	}
}
