using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling.Runtime.Canvases;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Xunit;

namespace AppStylist.Tests
{
	// The dock manager canvas opened as the dialog opens it, driven through its options control.
	public class DockCanvasOptionsTests
	{
		/// <summary>
		/// The close button is found among the pane's caption elements. They are built first, since
		/// no paint may have run yet.
		/// </summary>
		static bool HasCloseButton(DockableControlPane pane)
		{
			UIElement window = ((DockableWindow)pane.Control.Parent).MainUIElement;
			window.VerifyChildElements(true);
			PaneCaptionUIElement caption = (PaneCaptionUIElement)window.GetDescendant(typeof(PaneCaptionUIElement));
			caption.VerifyChildElements(true);
			return caption.ChildElements.Cast<UIElement>().Any(e => e is PaneButtonUIElement && ((PaneButtonUIElement)e).Button == PaneButton.Close);
		}

		[Fact]
		public void CloseButtonNoneHidesThePanesCloseButtonsAndResetDocksThePanesAsTheyStarted()
		{
			Rectangle screen = Screen.PrimaryScreen.Bounds;
			// The cursor is parked in the screen's bottom-right corner, away from the canvas.
			Cursor.Position = new Point(screen.Right - 1, screen.Bottom - 1);
			// The dialog's loaded options (nothing saved: each takes its default).
			CanvasBase.CanvasOptions = new AppStylistOptions();
			CanvasBase.CanvasOptions.Load();
			using (var canvas = new DockManagerCanvas())
			{
				// Lets LoadUserControls run here; it returns true once the canvas's controls are
				// loaded.
				canvas.CanLoadUserControlsOverride = true;
				canvas.Show();
				Assert.True(canvas.LoadUserControls());
				Application.DoEvents();

				var options = (DockOptionsUC)canvas.OptionsControl;
				UltraDockManager manager = options.DockManager;
				DockableControlPane[] panes = manager.ControlPanes.Cast<DockableControlPane>().ToArray();
				// In the order of ControlPanes.
				DockedLocation[] started = { DockedLocation.DockedLeft, DockedLocation.DockedRight, DockedLocation.DockedBottom, DockedLocation.Floating };
				Assert.Equal(started, panes.Select(p => p.DockAreaPane.DockedLocation).ToArray());
				Assert.All(panes, p => Assert.True(p.Control.Visible));
				Assert.True(HasCloseButton(panes[0]));

				// The user checks "None" in the close button location list.
				CheckedListBox list = (CheckedListBox)options.Controls[0].Controls.OfType<CheckedListBox>().Single();
				// Checking the item applies the setting at once, with no separate apply step.
				list.SetItemChecked(list.Items.IndexOf(CloseButtonLocation.None), true);
				Application.DoEvents();
				Assert.Equal(CloseButtonLocation.None, manager.DefaultGroupSettings.CloseButtonLocation);
				Assert.False(HasCloseButton(panes[0]));
				// Pane 3 floats, so this covers a floating window as well as a docked one.
				Assert.False(HasCloseButton(panes[3]));

				// The panes are moved, then the options' Reset puts them back with the close buttons.
				panes[0].Dock(DockedLocation.DockedRight);
				panes[2].Float();
				// Reset is the only button in the options panel.
				options.Controls[0].Controls.OfType<UltraButton>().Single().PerformClick();
				Application.DoEvents();
				Assert.Equal(started, panes.Select(p => p.DockAreaPane.DockedLocation).ToArray());
				// Reset also restores the close button location to Default and checks it again in
				// the list.
				Assert.Equal(CloseButtonLocation.Default, manager.DefaultGroupSettings.CloseButtonLocation);
				Assert.True(HasCloseButton(panes[0]));
				Assert.True(list.GetItemChecked(list.Items.IndexOf(CloseButtonLocation.Default)));
			}
		}
	}
}
