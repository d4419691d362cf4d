using System;
using System.Linq;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Misc;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinCalcManager;
using Xunit;

namespace Win.Tests
{
	public class WinFaultsTests
	{
		[Fact]
		public void EveryTypeOfTheWinAssemblyLoads()
		{
			Assembly win = typeof(Infragistics.Win.UltraControlBase).Assembly;
			Type[] types;
			try
			{
				types = win.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				// LoaderExceptions may hold null entries. Identical messages are merged so one
				// failing dependency is reported once.
				throw new Exception(string.Join("\n", e.LoaderExceptions.Where(x => x != null).Select(x => x.Message).Distinct()));
			}
			// In a reflection FullName, "+" separates a nested type from the type that contains
			// it.
			Assert.Contains(types, t => t.FullName == "Infragistics.Win.CheckEditor+CheckEditorUIAutomationProviderStub");
		}
	
		/// <summary>
		/// Walks depth first, yielding each element before its own children.
		/// </summary>
		static System.Collections.Generic.IEnumerable<UIElement> Descendants(UIElement element)
		{
			foreach (UIElement child in element.ChildElements)
			{
				yield return child;
				foreach (UIElement d in Descendants(child))
					yield return d;
			}
		}

		static void Raise(Control control, string method, EventArgs e)
		{
			// The method is looked up by the exact runtime type of the event args, on the
			// control's runtime type.
			control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		[Fact]
		public void AYesNoMessageBoxRefusesACloseFromItsCaption()
		{
			bool stillOpen = false;
			// This WinForms timer ticks on the UI thread, inside the modal loop that Show runs. It
			// polls every 200 ms and stops after 50 ticks without a dialog, about 10 seconds.
			var timer = new Timer { Interval = 200 };
			int ticks = 0;
			timer.Tick += (s, e) =>
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxDialog" && f.Visible);
				if (dialog == null)
				{
					if (++ticks > 50) timer.Stop();
					return;
				}
				timer.Stop();
				// The caption's Close button asks the form to close, as the user would.
				dialog.Close();
				// Lets the close request be processed before checking whether the dialog went
				// away.
				Application.DoEvents();
				// Recorded here because the dialog is already gone by the time Show returns.
				stillOpen = dialog.Visible && !dialog.IsDisposed;
				if (!stillOpen)
					return;
				MessageBoxControl control = dialog.Controls.OfType<MessageBoxControl>().Single();
				UIElement main = ((IUltraControlElement)control).MainUIElement;
				main.VerifyChildElements(true);
				Rectangle rect = Descendants(main).OfType<MessageBoxButtonUIElement>().Single(b => b.MessageBoxButtonType == MessageBoxButtonType.YES).Rect;
				var at = new MouseEventArgs(MouseButtons.Left, 1, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0);
				// The pointer moves over the button before pressing it, as a real mouse would.
				// Click follows MouseUp in the same order the control sees from a user.
				Raise(control, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, at.X, at.Y, 0));
				Raise(control, "OnMouseDown", at);
				Raise(control, "OnMouseUp", at);
				Raise(control, "OnClick", at);
			};
			timer.Start();

			DialogResult result = UltraMessageBoxManager.Show("Overwrite the picture?", "Image Editor", MessageBoxButtons.YesNo);

			Assert.True(stillOpen);
			Assert.Equal(DialogResult.Yes, result);
		}
	
		[Fact]
		public void ThePreviewPagesEnumerateThroughTheirTypedEnumerator()
		{
			using (var document = new PrintDocument())
			{
				// The handler never reports the last page. MaximumPageNumber = 2 is what ends
				// printing, after exactly two pages.
				document.PrintPage += (s, e) => e.HasMorePages = true;
				var controller = new UltraPrintPreviewController { MaximumPageNumber = 2 };
				document.PrintController = controller;
				document.Print();

				var numbers = new System.Collections.Generic.List<int>();
				// The cast makes foreach go through the non-generic IEnumerable.GetEnumerator of
				// the collection.
				foreach (UltraPreviewPageInfo page in (IEnumerable)controller.PreviewPages)
					numbers.Add(page.PageNumber);

				Assert.Equal(new[] { 1, 2 }, numbers);
			}
		}
	
		class KeyedGrid : DataGridView
		{
			/// <summary>
			/// Exposes the protected key handling so a Delete press can be sent without focus or
			/// real input.
			/// </summary>
			public bool PressDelete()
			{
				return this.ProcessDataGridViewKey(new KeyEventArgs(Keys.Delete));
			}
		}

		[Fact]
		public void ACalculatedGridTakesARowDeletedWithTheDeleteKeyAndANewColumn()
		{
			using (var form = new Form())
			using (var grid = new KeyedGrid { Name = "grid1", Dock = DockStyle.Fill })
			using (var manager = new UltraCalcManager())
			{
				grid.Columns.Add("Price", "Price");
				grid.Columns.Add("Quantity", "Quantity");
				grid.Columns.Add("Total", "Total");
				grid.Rows.Add(10.0, 2);
				grid.Rows.Add(3.5, 4);
				form.Controls.Add(grid);
				form.Show();
				manager.SetUseInCalcManager(grid, true);
				manager.GetColumnCalcSettings(grid.Columns["Total"]).Formula = "[Price] * [Quantity]";

				// This column is added after the grid is registered with the calc manager.
				grid.Columns.Add("Note", "Note");
				grid.CurrentCell = grid.Rows[0].Cells[0];
				grid.Rows[0].Selected = true;
				Assert.True(grid.PressDelete());
				// Deleting one of the two data rows leaves one, plus the blank new row.
				Assert.Equal(2, grid.Rows.Count);   // one row and the new row

				grid.Rows[0].Cells["Price"].Value = 5.0;
				// The remaining row was the second one (3.5, 4). With Price set to 5.0, Total is
				// 5.0 * 4 = 20.0.
				Assert.Equal(20.0, grid.Rows[0].Cells["Total"].Value);
			}
		}
	
		[Fact]
		public void AFormattedLinkLabelKeepsTheSpacesBetweenItsWords()
		{
			using (var form = new Form())
			using (var label = new UltraFormattedLinkLabel { Text = "See the upgrade log", Size = new Size(300, 40) })
			{
				form.Controls.Add(label);
				form.Show();
				Application.DoEvents();
				UIElement main = ((IUltraControlElement)label).MainUIElement;
				main.VerifyChildElements(true);
				var words = Descendants(main).OfType<SectionUIElement>().OrderBy(el => el.Rect.X).ToList();

				Assert.Equal(4, words.Count);
				int see = TextRenderer.MeasureText("See", label.Font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix).Width;
				// The width of a space is measured as a difference. For example, "a a" at 17 px
				// minus "aa" at 14 px gives a space of 3 px.
				int space = TextRenderer.MeasureText("a a", label.Font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding).Width
					- TextRenderer.MeasureText("aa", label.Font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding).Width;
				Assert.True(space > 0);
				// One pixel of slack absorbs rounding between the label's layout and TextRenderer.
				Assert.True(words[1].Rect.X - words[0].Rect.X >= see + space - 1, "the second word starts " + (words[1].Rect.X - words[0].Rect.X) + " after the first, \"See\" is " + see + " wide and a space " + space);
			}
		}
	
		[Fact]
		public void ChildrenDockedFillInAPanelOrGroupBoxFillItAfterDesignerLayout()
		{
			using (var form = new Form { ClientSize = new Size(400, 300) })
			{
				// As a form's designer code builds them: layout held back, then resumed without a layout.
				var panel = new UltraPanel();
				var inPanel = new TreeView();
				var groupBox = new UltraGroupBox();
				var inGroupBox = new TreeView();
				((System.ComponentModel.ISupportInitialize)groupBox).BeginInit();
				panel.ClientArea.SuspendLayout();
				panel.SuspendLayout();
				groupBox.SuspendLayout();
				form.SuspendLayout();
				inPanel.Dock = DockStyle.Fill;
				panel.ClientArea.Controls.Add(inPanel);
				panel.Dock = DockStyle.Left;
				panel.Size = new Size(200, 300);
				inGroupBox.Dock = DockStyle.Fill;
				groupBox.Controls.Add(inGroupBox);
				groupBox.Text = "References";
				groupBox.Location = new Point(200, 0);
				groupBox.Size = new Size(200, 300);
				form.Controls.Add(panel);
				form.Controls.Add(groupBox);
				((System.ComponentModel.ISupportInitialize)groupBox).EndInit();
				panel.ClientArea.ResumeLayout(false);
				panel.ResumeLayout(false);
				groupBox.ResumeLayout(false);
				form.ResumeLayout(false);
				form.Show();
				Application.DoEvents();

				Assert.Equal(new Rectangle(0, 0, 200, 300), panel.Bounds);
				Assert.Equal(new Rectangle(0, 0, 200, 300), inPanel.Bounds);
				// A group box's DisplayRectangle excludes its caption and border, so the docked
				// child fills only that area.
				Assert.Equal(groupBox.DisplayRectangle, inGroupBox.Bounds);
			}
		}
	}
}
