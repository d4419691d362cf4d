using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.AppStyling.Runtime.Canvases;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinPivotGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Xunit;

namespace AppStylist.Tests
{
	// The canvases the AppStylist's dialog shows behind its licence check, opened as the dialog's
	// canvases hold them (a control docked in a form).
	public class CanvasTests
	{
		/// <summary>
		/// Depth-first in control order, returning the first match or null.
		/// </summary>
		static T Find<T>(Control parent) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				if (c is T)
					return (T)c;
				T inner = Find<T>(c);
				if (inner != null)
					return inner;
			}
			return null;
		}

		[Fact]
		public void PivotGridCanvasShowsTheSampleBudgetsAveragedUnderTheNations()
		{
			using (var form = new Form())
			using (var canvas = new PivotGridCanvasUC())
			{
				canvas.Dock = DockStyle.Fill;
				form.Controls.Add(canvas);
				form.Show();
				UltraPivotGrid grid = Find<UltraPivotGrid>(canvas);
				// The data source fills asynchronously. This waits up to 100 rounds of 20 ms while
				// pumping messages, and stops as soon as a result is there.
				for (int i = 0; i < 100 && (grid.DataSource == null || grid.DataSource.IsBusy || grid.DataSource.Result == null); i++)
				{
					System.Threading.Thread.Sleep(20);
					Application.DoEvents();
				}
				// The canvas names its axes [SportsData].[Nation] ..., captions the "all" members and
				// averages the budgets (10 to 9999 each), shown as whole dollars.
				var result = grid.DataSource.Result;
				Assert.Equal("All Sports", result.Axes[0].Tuples.Single().Members.Single().Caption);
				Assert.Equal(new[] { "All Nations", "All" }, result.Axes[1].Tuples.Single().Members.Select(m => m.Caption));
				string shown = (string)result.Cells.Single().Properties["FmtValue"];
				// A dollar sign and digits only, with no separators or decimals.
				Assert.Matches(@"^\$\d+$", shown);
				// Substring(1) drops the dollar sign.
				Assert.InRange(int.Parse(shown.Substring(1)), 10, 9999);
			}
		}

		[Fact]
		public void RibbonCanvasShowsItsTabsAndQuickAccessToolsAndItsOptionsAskForTheLayoutBack()
		{
			using (var form = new Form())
			using (var ribbon = new RibbonUC())
			using (var options = new RibbonOptionsUC())
			{
				ribbon.Dock = DockStyle.Fill;
				form.Controls.Add(ribbon);
				form.Show();
				Application.DoEvents();

				Ribbon shown = ribbon.ToolbarsManager.Ribbon;
				Assert.Equal(new[] { "Home", "Insert" }, shown.Tabs.Cast<RibbonTab>().Select(t => t.Caption));
				Assert.Equal(3, shown.QuickAccessToolbar.Tools.Count);
				// Single: exactly one dock area is docked at the top.
				UltraToolbarsDockArea top = ribbon.Controls.OfType<UltraToolbarsDockArea>().Single(a => a.DockedPosition == DockedPosition.Top);
				// The manager has no toolbars: the top area's height is the ribbon's (tab row and group row).
				Assert.True(top.Height > 50, "height " + top.Height);

				int resets = 0;
				options.ResetToolbarsLayout += (s, e) => resets++;
				UltraButton reset = options.Controls.OfType<UltraButton>().Single();
				// Reset stays disabled until the options are given a toolbars manager.
				Assert.False(reset.Enabled);
				options.ToolbarsManager = ribbon.ToolbarsManager;
				reset.PerformClick();
				Assert.Equal(1, resets);
			}
		}

		[Fact]
		public void EditorsCanvasEditorsShowTheGridsCurrentSampleRow()
		{
			using (var form = new Form())
			using (var grid = new UltraGrid())
			using (var editors = new EditorsUC())
			{
				// As the editors canvas joins them: one binding context, the grid bound first.
				var table = new System.Data.DataTable();
				table.Columns.Add("String 1", typeof(string));
				table.Columns.Add("Color 1", typeof(System.Drawing.Color));
				table.Rows.Add("Alpha", System.Drawing.Color.Red);
				table.Rows.Add("Bravo", System.Drawing.Color.Blue);
				form.Controls.Add(grid);
				form.Show();
				grid.DataSource = table;
				// Sharing the form's binding context makes one position drive both the grid and
				// the editors. The grid is bound before the editors join.
				editors.BindingContext = form.BindingContext;
				editors.Grid = grid;
				form.Controls.Add(editors);
				Application.DoEvents();

				var text = Find<Infragistics.Win.UltraWinEditors.UltraTextEditor>(editors);
				var color = Find<Infragistics.Win.UltraWinEditors.UltraColorPicker>(editors);
				Assert.Equal("Alpha", text.Text);
				Assert.Equal(System.Drawing.Color.Red, color.Color);

				// Position 1 is the second row, "Bravo". The editors follow without a DoEvents.
				form.BindingContext[table].Position = 1;
				Assert.Equal("Bravo", text.Text);
				Assert.Equal(System.Drawing.Color.Blue, color.Color);
			}
		}

		[Fact]
		public void MiscCanvasShowsTheSampleRowsInItsGridAndItsStatusPanels()
		{
			using (var form = new Form())
			using (var canvas = new MiscCanvasUC(null))
			{
				canvas.Dock = DockStyle.Fill;
				form.Controls.Add(canvas);
				form.Show();
				Application.DoEvents();

				UltraGrid grid = Find<UltraGrid>(canvas);
				// 75 rows, 9 columns and 11 panels are fixed by the canvas's sample content.
				Assert.Equal(75, grid.Rows.Count);
				Assert.Equal(9, grid.DisplayLayout.Bands[0].Columns.Count);
				UltraStatusBar status = Find<UltraStatusBar>(canvas);
				Assert.Equal(11, status.Panels.Count);
				Assert.False(string.IsNullOrEmpty(status.Panels[1].Text));

				// The print previews are made on request (the dialog's ResetPrintPreview).
				var preview = Find<Infragistics.Win.Printing.UltraPrintPreviewControl>(canvas);
				// The preview stays empty until it is asked for here.
				canvas.RefreshPrintPreview();
				Assert.True(preview.PageCount >= 2, "pages " + preview.PageCount);
			}
		}

		[Fact]
		public void EditorsCanvasShowsTheSpellCheckDialogOwnedByItsFormUntilClosed()
		{
			using (var form = new Form())
			using (var editors = new EditorsUC())
			{
				form.Controls.Add(editors);
				form.Show();
				// As the dialog does when the editors canvas becomes the active canvas and then another.
				editors.SpellCheckDialogVisible = true;
				Application.DoEvents();
				Assert.True(editors.SpellCheckDialogVisible);
				Form dialog = form.OwnedForms.Single();
				Assert.Equal("Check Spelling", dialog.Text);
				// Hiding keeps the dialog, and the same instance comes back below. Only
				// CloseSpellCheckDialog disposes it.
				editors.SpellCheckDialogVisible = false;
				Assert.False(dialog.Visible);
				editors.SpellCheckDialogVisible = true;
				Assert.Same(dialog, form.OwnedForms.Single());
				editors.CloseSpellCheckDialog();
				Assert.False(editors.SpellCheckDialogVisible);
				Assert.True(dialog.IsDisposed);
			}
		}
	
		[Fact]
		public void NavigationCanvasListViewLassoDraggedFromBesideTheItemsSelectsTheItemsItTouches()
		{
			using (var form = new Form { ClientSize = new System.Drawing.Size(400, 300) })
			using (var listView = new Infragistics.Win.UltraWinListView.UltraListView { Dock = DockStyle.Fill })
			{
				form.Controls.Add(listView);
				listView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
				// As the navigation canvas sets its list view up: items added by key, lasso on.
				for (int i = 0; i < 5; i++)
				{
					var item = listView.Items.Add("Item " + i);
					item.Value = item.Key;
				}
				listView.ItemSettings.LassoSelectMode = Infragistics.Win.UltraWinListView.LassoSelectMode.MultiItem;
				int changes = 0;
				listView.ItemSelectionChanged += (s, e) => changes++;
				form.Show();
				Application.DoEvents();
				// This builds the element tree now, so the item rectangles exist without waiting
				// for a paint.
				listView.UIElement.VerifyChildElements(true);
				var second = listView.UIElement.ChildElements.OfType<Infragistics.Win.UltraWinListView.UltraListViewItemUIElement>().ElementAt(1).Rect;

				// The mouse handlers are protected, so they are invoked by reflection. The real
				// cursor never moves.
				var mouse = typeof(Control).GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
				Action<string, int, int> send = (name, x, y) => mouse.First(m => m.Name == name).Invoke(listView, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
				// The drag starts near the bottom-right of the 400 by 300 client area, away from
				// the items, and ends on the second item. Items 1 to 4 are selected, item 0 is
				// not, and the whole lasso raises one selection change.
				send("OnMouseDown", 390, 290);
				send("OnMouseMove", second.Left + 5, second.Top + 2);
				send("OnMouseUp", second.Left + 5, second.Top + 2);
				Assert.Equal(new[] { "Item 1", "Item 2", "Item 3", "Item 4" }, listView.Items.Where(i => i.IsSelected).Select(i => i.Key));
				Assert.Equal(1, changes);
			}
		}
	}
}
