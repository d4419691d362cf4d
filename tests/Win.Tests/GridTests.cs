using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Win.Tests
{
	/// <summary>
	/// Each test shows a form hosting an UltraGrid and calls Control's protected handlers through
	/// reflection, so input reaches the grid without a real mouse or keyboard.
	/// </summary>
	public class GridTests
	{
		// Presses and releases the left button at the point, as the control receives the user's click.
		static void ClickAt(Control control, Point at)
		{
			// Down must come before up; both handlers are protected on Control, hence reflection.
			// Click is not raised this way, because WinForms raises it from its message handling,
			// not from OnMouseUp.
			foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
				typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
			Pump();
		}

		/// <summary>
		/// Ten rounds of a 20 ms sleep and DoEvents (about 200 ms), so messages posted by the
		/// handlers are processed before the test asserts.
		/// </summary>
		static void Pump()
		{
			for (int i = 0; i < 10; i++)
			{
				Thread.Sleep(20);
				Application.DoEvents();
			}
		}

		static Point Center(Rectangle r)
		{
			// Integer division: a rectangle at X 10, 5 wide, gives X 12.
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		// The elements of the grid's element tree (depth first) of type T.
		static List<T> Elements<T>(UltraGridBase grid) where T : UIElement
		{
			UIElement root = grid.DisplayLayoutUIElement;
			// Brings the element tree up to date first, so the walk sees the grid's current state.
			root.VerifyChildElements(true);
			var found = new List<T>();
			var stack = new Stack<UIElement>();
			stack.Push(root);
			while (stack.Count > 0)
			{
				UIElement e = stack.Pop();
				if (e is T)
					found.Add((T)e);
				// Children are pushed in reverse so they pop in their own order, keeping the
				// result in tree order.
				foreach (UIElement child in e.ChildElements.Cast<UIElement>().Reverse())
					stack.Push(child);
			}
			return found;
		}

		static DataSet CustomersAndOrders()
		{
			var data = new DataSet("Shop");
			DataTable customers = data.Tables.Add("Customers");
			customers.Columns.Add("Id", typeof(int));
			customers.Columns.Add("Name", typeof(string));
			customers.Columns.Add("Secret", typeof(string));
			customers.Rows.Add(1, "Ada", "x");
			customers.Rows.Add(2, "Bob", "y");
			customers.Rows.Add(3, "Cy", "z");
			DataTable orders = data.Tables.Add("Orders");
			orders.Columns.Add("OrderId", typeof(int));
			orders.Columns.Add("CustomerId", typeof(int));
			orders.Columns.Add("Amount", typeof(decimal));
			orders.Rows.Add(10, 1, 5m);
			orders.Rows.Add(11, 1, 7m);
			orders.Rows.Add(12, 2, 9m);
			// Orders 10 and 11 belong to Ada (1) and order 12 to Bob (2); Cy (3) has none.
			data.Relations.Add("CustomerOrders", customers.Columns["Id"], orders.Columns["CustomerId"]);
			return data;
		}

		[Fact]
		public void GridBoundToRelatedTablesShowsParentRowsWithExpandableChildBand()
		{
			using (var form = new Form { ClientSize = new Size(500, 300) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill };
				form.Controls.Add(grid);
				// Attached before the data source is set, so it runs for this binding.
				grid.InitializeLayout += (s, e) =>
				{
					e.Layout.Bands[0].Columns["Secret"].Hidden = true;
					e.Layout.Bands[0].Columns["Name"].Header.Caption = "Customer";
					// The rows are there already, as the style canvases select the first one here.
					((UltraGrid)s).Rows[0].Selected = true;
				};
				form.Show();
				grid.DataSource = CustomersAndOrders();
				Pump();

				Assert.Equal(2, grid.DisplayLayout.Bands.Count);
				Assert.Same(grid.Rows[0], grid.Selected.Rows[0]);
				Assert.Same(grid.DisplayLayout.Bands[0], grid.DisplayLayout.Bands[1].ParentBand);
				// Header elements without a column header are skipped; Secret is hidden, so only
				// two captions remain.
				Assert.Equal(new[] { "Id", "Customer" }, Elements<HeaderUIElement>(grid).Where(h => h.Header != null).Select(h => h.Header.Caption).ToArray());
				Assert.Equal(new[] { "Ada", "Bob", "Cy" }, Elements<RowUIElement>(grid).Select(r => r.Row.Cells["Name"].Text).ToArray());

				// Ada and Bob have orders, Cy has none: only their rows show the expansion indicator.
				var indicators = Elements<ExpansionIndicatorUIElement>(grid);
				Assert.Equal(2, indicators.Count);
				// Depth-first order puts Ada's indicator first.
				ClickAt(grid, Center(indicators[0].Rect));

				// Parent rows are identified by Name, child rows by OrderId.
				var rows = Elements<RowUIElement>(grid).Select(r => r.Row.Band.Index + ":" + r.Row.Cells[r.Row.Band.Index == 0 ? "Name" : "OrderId"].Text).ToArray();
				Assert.Equal(new[] { "0:Ada", "1:10", "1:11", "0:Bob", "0:Cy" }, rows);
				// The child band has its own header line, indented under its parent row.
				var headers = Elements<BandHeaderUIElement>(grid);
				Assert.Equal(2, headers.Count);
				int parentCellsLeft = Elements<CellUIElement>(grid).First(c => c.Cell.Band.Index == 0).Rect.Left;
				int childCellsLeft = Elements<CellUIElement>(grid).First(c => c.Cell.Band.Index == 1).Rect.Left;
				Assert.True(childCellsLeft > parentCellsLeft);
			}
		}

		static DataTable People()
		{
			var people = new DataTable("People");
			people.Columns.Add("Name", typeof(string));
			people.Columns.Add("Age", typeof(int));
			people.Rows.Add("Cleo", 30);
			people.Rows.Add("Ada", 41);
			people.Rows.Add("Bob", 25);
			// Accepting makes the rows Unchanged, so any later row state comes from the test. The
			// unsorted order (Cleo, Ada, Bob) makes sorting visible.
			people.AcceptChanges();
			return people;
		}

		static void PressKey(Control control, Keys key)
		{
			// Only KeyDown is raised; no KeyPress or KeyUp follows.
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new KeyEventArgs(key) });
			Pump();
		}

		static Rectangle CellRect(UltraGrid grid, int row, string column)
		{
			// Single fails if the cell is not shown, or is shown more than once.
			return Elements<CellUIElement>(grid).Single(c => c.Cell.Row.Index == row && c.Cell.Column.Key == column).Rect;
		}

		[Fact]
		public void EditedCellReachesTheDataSourceOnLeavingTheRowAndARefusedValueShowsTheDataError()
		{
			using (var form = new Form { ClientSize = new Size(400, 200) })
			{
				DataTable people = People();
				var grid = new UltraGrid { Dock = DockStyle.Fill, DataSource = people };
				// Bound a second time: only the new rows follow the table.
				Assert.Equal(3, grid.Rows.Count);
				grid.SetDataBinding(people, "");
				var errors = new List<DataErrorInfo>();
				// Each error is recorded; cancelling keeps the grid's own error display out of the
				// test's way.
				grid.Error += (s, e) => { errors.Add(e.DataErrorInfo); e.Cancel = true; };
				form.Controls.Add(grid);
				form.Show();
				Pump();

				ClickAt(grid, Center(CellRect(grid, 0, "Name")));
				// The cell editor is a child control of the grid; exactly one must exist.
				TextBox editor = grid.Controls.OfType<CellTextBox>().Single();
				Assert.True(editor.Visible);
				Assert.Equal("Cleo", editor.Text);
				editor.Text = "Zoe";

				// Another cell of the same row: the value is in the row, not yet in the table.
				ClickAt(grid, Center(CellRect(grid, 0, "Age")));
				Assert.Equal("Zoe", grid.Rows[0].Cells["Name"].Text);
				// The Current version still holds the old value while the row is in edit.
				Assert.Equal("Cleo", people.Rows[0]["Name", DataRowVersion.Current]);

				// Age refuses a word: leaving the cell (Shift+Tab) shows the data error, and the cell
				// stays in edit mode with its old value.
				editor.Text = "old";
				PressKey(editor, Keys.Tab | Keys.Shift);
				Assert.Single(errors);
				Assert.Equal("old", errors[0].InvalidValue);
				Assert.Equal("Age", grid.ActiveCell.Column.Key);
				Assert.True(editor.Visible);
				PressKey(editor, Keys.Escape);
				Assert.False(editor.Visible);
				Assert.Equal(30, grid.Rows[0].Cells["Age"].Value);

				// Leaving the row writes its edit to the table; the row is initialized again, once.
				var reinitialized = new List<UltraGridRow>();
				// Attached only now, so initializations during binding are not counted.
				grid.InitializeRow += (s, e) => { if (e.ReInitialize) reinitialized.Add(e.Row); };
				ClickAt(grid, Center(CellRect(grid, 1, "Name")));
				Assert.Equal("Zoe", people.Rows[0]["Name", DataRowVersion.Current]);
				Assert.Equal(30, people.Rows[0]["Age"]);
				Assert.Equal(new[] { grid.Rows[0] }, reinitialized);
			}
		}

		[Fact]
		public void HeaderClickSortsAscendingThenDescendingAndDeleteRemovesTheSelectedRow()
		{
			using (var form = new Form { ClientSize = new Size(400, 200) })
			{
				DataTable people = People();
				var grid = new UltraGrid { Dock = DockStyle.Fill, DataSource = people };
				form.Controls.Add(grid);
				form.Show();
				Pump();

				Func<string[]> shown = () => Elements<RowUIElement>(grid).Select(r => r.Row.Cells["Name"].Text).ToArray();
				Rectangle nameHeader = Elements<HeaderUIElement>(grid).Single(h => h.Header != null && h.Header.Caption == "Name").Rect;
				// The first click sorts ascending, the second descending.
				ClickAt(grid, Center(nameHeader));
				Assert.Equal(new[] { "Ada", "Bob", "Cleo" }, shown());
				ClickAt(grid, Center(nameHeader));
				Assert.Equal(new[] { "Cleo", "Bob", "Ada" }, shown());
				Assert.Equal(SortIndicator.Descending, grid.DisplayLayout.Bands[0].Columns["Name"].SortIndicator);

				// Bob's row selector selects the row; Delete deletes it from the table.
				RowUIElement bob = Elements<RowUIElement>(grid).Single(r => r.Row.Cells["Name"].Text == "Bob");
				// The row selector selects the whole row rather than activating a cell.
				ClickAt(grid, Center(bob.GetDescendant(typeof(RowSelectorUIElement)).Rect));
				Assert.Same(bob.Row, grid.Selected.Rows[0]);
				// Turning the prompt off keeps a confirmation dialog from waiting for input.
				grid.BeforeRowsDeleted += (s, e) => e.DisplayPromptMsg = false;
				PressKey(grid, Keys.Delete);
				// Rows[2] is Bob in table order, whatever the grid's sort. A deleted row stays in
				// the table, marked Deleted, until changes are accepted.
				Assert.Equal(DataRowState.Deleted, people.Rows[2].RowState);
				Assert.Equal(new[] { "Cleo", "Ada" }, shown());
			}
		}

		[Fact]
		public void FilterRowKeepsOnlyMatchingRowsAndTheFooterSummariesFollow()
		{
			using (var form = new Form { ClientSize = new Size(400, 240) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill };
				grid.InitializeLayout += (s, e) =>
				{
					e.Layout.Override.AllowRowFiltering = DefaultableBoolean.True;
					e.Layout.Override.FilterUIType = FilterUIType.FilterRow;
					UltraGridBand band = e.Layout.Bands[0];
					// Sum of Age: 30 + 41 + 25 = 96.
					band.Summaries.Add(SummaryType.Sum, band.Columns["Age"]);
					band.Summaries.Add(SummaryType.Count, band.Columns["Name"]);
				};
				grid.DataSource = People();
				form.Controls.Add(grid);
				form.Show();
				Pump();

				Func<string[]> footer = () => Elements<SummaryValueUIElement>(grid).Select(v => v.SummaryValue.SummaryText).ToArray();
				Assert.Equal(new[] { "Count = 3", "Sum = 96" }, footer());

				// The filter row's Name cell takes "b": only Bob's row stays, and the footer sums him alone.
				RowUIElement filterRow = Elements<RowUIElement>(grid).Single(r => r.Row.IsFilterRow);
				ClickAt(grid, Center(((CellUIElement)filterRow.GetDescendant(typeof(CellUIElement), grid.Rows.FilterRow.Cells["Name"])).Rect));
				TextBox editor = grid.Controls.OfType<CellTextBox>().Single();
				editor.Text = "b";
				// Enter ends the edit of the filter cell and applies "b".
				PressKey(editor, Keys.Enter);

				Assert.False(editor.Visible);
				// Of the three names only Bob matches; the filter row itself is left out.
				Assert.Equal(new[] { "Bob" }, Elements<RowUIElement>(grid).Where(r => !r.Row.IsFilterRow).Select(r => r.Row.Cells["Name"].Text).ToArray());
				Assert.Equal(new[] { "Count = 1", "Sum = 25" }, footer());
			}
		}

		[Fact]
		public void TypingInTheAddRowAddsARowToTheDataSourceWhenTheRowIsLeft()
		{
			using (var form = new Form { ClientSize = new Size(400, 200) })
			{
				DataTable people = People();
				var grid = new UltraGrid { Dock = DockStyle.Fill };
				// TemplateOnBottom puts the add row after the data rows.
				grid.InitializeLayout += (s, e) => e.Layout.Override.AllowAddNew = AllowAddNew.TemplateOnBottom;
				grid.DataSource = people;
				form.Controls.Add(grid);
				form.Show();
				Pump();

				RowUIElement addRow = Elements<RowUIElement>(grid).Last();
				Assert.True(addRow.Row.IsAddRow);
				ClickAt(grid, Center(((CellUIElement)addRow.GetDescendant(typeof(CellUIElement), grid.Rows.TemplateAddRow.Cells["Name"])).Rect));
				TextBox editor = grid.Controls.OfType<CellTextBox>().Single();
				editor.Text = "Dan";
				PressKey(editor, Keys.Tab);
				editor.Text = "50";
				// Shift+Tab returns to Name without leaving the add row, so the table still has no
				// new row.
				PressKey(editor, Keys.Tab | Keys.Shift);
				Assert.Equal(3, people.Select().Length);

				// Leaving the add row (a click on Cleo's row) ends the new item's edit.
				ClickAt(grid, Center(CellRect(grid, 0, "Name")));
				Assert.Equal(4, people.Rows.Count);
				Assert.Equal("Dan", people.Rows[3]["Name"]);
				Assert.Equal(50, people.Rows[3]["Age"]);
				// The committed row appears fourth, and a fresh, empty add row follows it.
				Assert.Equal(new[] { "Cleo", "Ada", "Bob", "Dan", "" }, Elements<RowUIElement>(grid).Select(r => r.Row.Cells["Name"].Text).ToArray());
			}
		}

		[Fact]
		public void PrintDocumentPrintsTheRowsAsPagesThroughThePreviewController()
		{
			using (var form = new Form { ClientSize = new Size(300, 200) })
			{
				var table = new DataTable("Numbers");
				table.Columns.Add("N", typeof(int));
				// 120 rows, so the output spans more than one page.
				for (int i = 0; i < 120; i++)
					table.Rows.Add(i);
				var grid = new UltraGrid { Dock = DockStyle.Fill, DataSource = table };
				form.Controls.Add(grid);
				form.Show();
				Pump();

				int initialized = 0;
				grid.InitializePrint += (s, e) =>
				{
					initialized++;
					e.DefaultLogicalPageLayoutInfo.PageHeader = "Numbers";
					e.DefaultLogicalPageLayoutInfo.PageFooter = "Page [Page #]";
				};
				using (var document = new UltraGridPrintDocument { Grid = grid })
				{
					var controller = new UltraPrintPreviewController();
					// The preview controller collects the pages instead of sending them to a
					// printer.
					document.PrintController = controller;
					int marginHeight = 0;
					// Each page overwrites the value; the count below assumes every page has the
					// same margins.
					document.PrintPage += (s, e) => marginHeight = e.MarginBounds.Height;
					document.Print();

					// A page holds the margin height less the page header and footer lines, and
					// each page starts with the column headers: the 120 rows take that many pages.
					int lineHeight = grid.Font.Height + 6;
					// E.g. font height 13 gives 19 per line; a margin height of 900 gives (900 -
					// 38) / 19 - 1 = 44 rows, and (120 + 43) / 44 = 3 pages.
					int rowsPerPage = (marginHeight - 2 * lineHeight) / lineHeight - 1;
					Assert.Equal(1, initialized);
					Assert.Equal((120 + rowsPerPage - 1) / rowsPerPage, controller.PreviewPages.Count);
					Assert.True(controller.PreviewPages.Count > 1);
				}
			}
		}

		[Fact]
		public void BooleanColumnShowsCheckBoxesAndAClickTogglesTheValue()
		{
			using (var form = new Form { ClientSize = new Size(300, 150) })
			{
				var bills = new DataTable("Bills");
				bills.Columns.Add("Bill", typeof(string));
				bills.Columns.Add("Paid", typeof(bool));
				bills.Rows.Add("Gas", false);
				bills.Rows.Add("Rent", true);
				// Accepting first makes Modified below come from the click alone.
				bills.AcceptChanges();
				var grid = new UltraGrid { Dock = DockStyle.Fill, DataSource = bills };
				form.Controls.Add(grid);
				form.Show();
				Pump();

				var boxes = Elements<CellCheckBoxUIElement>(grid);
				Assert.Equal(new[] { CheckState.Unchecked, CheckState.Checked }, boxes.Select(b => b.CheckState).ToArray());

				Point at = Center(boxes[0].Rect);
				ClickAt(grid, at);
				// ClickAt does not raise Click, so it is raised here as a real click would be.
				typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
				Pump();

				Assert.Equal(CheckState.Checked, Elements<CellCheckBoxUIElement>(grid)[0].CheckState);
				// The check box toggles without entering edit mode.
				Assert.False(grid.IsInEditMode);
				// Leaving the row writes the new value to the table.
				ClickAt(grid, Center(CellRect(grid, 1, "Bill")));
				Assert.Equal(true, bills.Rows[0]["Paid"]);
				Assert.Equal(DataRowState.Modified, bills.Rows[0].RowState);
			}
		}

		[Fact]
		public void RowsThatDoNotFitGetAScrollBarWhoseTrackClickPagesDown()
		{
			using (var form = new Form { ClientSize = new Size(300, 160) })
			{
				var table = new DataTable("Numbers");
				table.Columns.Add("N", typeof(int));
				// 50 rows cannot fit in 160 pixels, so a row scroll bar appears.
				for (int i = 0; i < 50; i++)
					table.Rows.Add(i);
				var grid = new UltraGrid { Dock = DockStyle.Fill, DataSource = table };
				form.Controls.Add(grid);
				form.Show();
				Pump();

				Func<string> firstShown = () => Elements<RowUIElement>(grid).First().Row.Cells["N"].Text;
				Assert.Equal("0", firstShown());
				RowScrollbarUIElement scrollbar = Elements<RowScrollbarUIElement>(grid).Single();
				Assert.Same(grid.ActiveRowScrollRegion, scrollbar.RowScrollRegion);

				// A click on the track under the thumb scrolls a page: the lines that fit.
				int page = scrollbar.RowScrollRegion.ScrollBarInfo.LargeChange;
				ClickAt(grid, new Point(Center(scrollbar.Rect).X, scrollbar.Rect.Bottom - 3));
				Assert.Equal((page - 1).ToString(), firstShown());
			}
		}

		[Fact]
		public void RowSelectorsShowTheLayoutsImagesForTheActiveChangedAndAddRows()
		{
			using (var form = new Form { ClientSize = new Size(300, 150) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill };
				grid.InitializeLayout += (s, e) => e.Layout.Override.AllowAddNew = AllowAddNew.TemplateOnBottom;
				grid.DataSource = People();
				form.Controls.Add(grid);
				form.Show();
				Pump();

				RowSelectorImageInfo images = grid.DisplayLayout.RowSelectorImageInfo;
				// Display index; index 3 is the add row after the three data rows.
				Func<int, Image> selectorImage = index => ((RowSelectorUIElement)Elements<RowUIElement>(grid)[index].GetDescendant(typeof(RowSelectorUIElement))).StateImage;
				Assert.Null(selectorImage(0));
				Assert.Same(images.AddNewRowImage, selectorImage(3));

				ClickAt(grid, Center(CellRect(grid, 0, "Name")));
				Assert.Same(images.ActiveRowImage, selectorImage(0));
				grid.Controls.OfType<CellTextBox>().Single().Text = "Zoe";
				// Changing the editor's text is enough to mark the active row as changed.
				Assert.Same(images.ActiveAndDataChangedImage, selectorImage(0));

				// The default images are drawn: each has dark pixels.
				foreach (Image image in new[] { images.ActiveRowImage, images.AddNewRowImage, images.ActiveAndDataChangedImage })
				{
					// Copying into a Bitmap allows GetPixel for any Image type.
					var bitmap = new Bitmap(image);
					bool dark = false;
					for (int x = 0; x < bitmap.Width; x++)
						for (int y = 0; y < bitmap.Height; y++)
							dark |= bitmap.GetPixel(x, y).A > 0 && bitmap.GetPixel(x, y).GetBrightness() < 0.3f;
					Assert.True(dark);
				}
			}
		}

		[Fact]
		public void DraggingAHeadersRightEdgeSizesTheColumnWithoutSorting()
		{
			using (var form = new Form { ClientSize = new Size(400, 200) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill, DataSource = People() };
				form.Controls.Add(grid);
				form.Show();
				Pump();

				UltraGridColumn name = grid.DisplayLayout.Bands[0].Columns["Name"];
				int width = name.Width;
				Rectangle header = Elements<HeaderUIElement>(grid).Single(h => h.Header == name.Header).Rect;
				int y = header.Top + header.Height / 2;
				Action<string, int> mouse = (handler, x) => typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, handler == "OnMouseMove" ? 0 : 1, x, y, 0) });
				// Press one pixel inside the right edge and release at Right + 29: 30 pixels of
				// drag, so the width grows by 30.
				mouse("OnMouseDown", header.Right - 1);
				mouse("OnMouseMove", header.Right + 14);
				mouse("OnMouseUp", header.Right + 29);
				Pump();

				Assert.Equal(width + 30, name.Width);
				// Grabbing the header's edge must not sort.
				Assert.Equal(SortIndicator.None, name.SortIndicator);
				Assert.Equal(width + 30, Elements<CellUIElement>(grid).First(c => c.Cell.Column == name).Rect.Width);
			}
		}

		[Fact]
		public void DraggingAHeaderShowsTheDropGuideAndMovesTheColumnWhereItIsDropped()
		{
			using (var form = new Form { ClientSize = new Size(400, 200) })
			{
				var grid = new UltraGrid { Dock = DockStyle.Fill, DataSource = People() };
				form.Controls.Add(grid);
				form.Show();
				Pump();

				Func<string[]> captions = () => Elements<HeaderUIElement>(grid).Where(h => h.Header != null).Select(h => h.Header.Caption).ToArray();
				Rectangle name = Elements<HeaderUIElement>(grid).Single(h => h.Header != null && h.Header.Caption == "Name").Rect;
				Rectangle age = Elements<HeaderUIElement>(grid).Single(h => h.Header != null && h.Header.Caption == "Age").Rect;
				int y = name.Top + name.Height / 2;
				Action<string, int> mouse = (handler, x) => typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, handler == "OnMouseMove" ? 0 : 1, x, y, 0) });

				mouse("OnMouseDown", Center(name).X);
				// Three pixels inside Age's right edge, so the drop lands after Age.
				mouse("OnMouseMove", age.Right - 3);
				Pump();
				Assert.True(grid.DropGuide.Visible);
				// The guide's arrows stand at the right edge of Age, over and under the header.
				Point guide = form.PointToClient(grid.PointToScreen(new Point(age.Right, age.Top)));
				Assert.InRange(guide.X - grid.DropGuide.Left, 0, grid.DropGuide.Width);
				Assert.True(grid.DropGuide.Top < guide.Y && grid.DropGuide.Bottom > guide.Y + age.Height);

				mouse("OnMouseUp", age.Right - 3);
				Pump();
				Assert.False(grid.DropGuide.Visible);
				Assert.Equal(new[] { "Age", "Name" }, captions());
				Assert.Equal(SortIndicator.None, grid.DisplayLayout.Bands[0].Columns["Name"].SortIndicator);
			}
		}

		public class Order
		{
			public int Number { get; set; }
		}

		/// <summary>
		/// Public properties become columns; the List&lt;Order&gt; property becomes a child band,
		/// not a column.
		/// </summary>
		public class Customer
		{
			public string Name { get; set; }
			public List<Order> Orders { get; set; }
		}

		[Fact]
		public void GridBoundToAListShowsItemPropertiesAsColumnsAndListPropertiesAsChildBands()
		{
			using (var form = new Form { ClientSize = new Size(300, 200) })
			{
				var customers = new List<Customer>
				{
					new Customer { Name = "Ada", Orders = new List<Order> { new Order { Number = 7 } } },
					new Customer { Name = "Bob", Orders = new List<Order>() },
				};
				var grid = new UltraGrid { Dock = DockStyle.Fill, DataSource = customers };
				form.Controls.Add(grid);
				form.Show();
				Pump();

				Assert.Equal(new[] { "Name" }, grid.DisplayLayout.Bands[0].Columns.Cast<UltraGridColumn>().Select(c => c.Key).ToArray());
				Assert.Equal("Orders", grid.DisplayLayout.Bands[1].Key);
				// Bob's list is empty, so only Ada's order appears once she is expanded.
				grid.Rows[0].Expanded = true;
				Pump();
				Assert.Equal(new[] { "Ada", "7", "Bob" }, Elements<RowUIElement>(grid).Select(r => r.Row.Cells[0].Text).ToArray());
			}
		}
	}
}
