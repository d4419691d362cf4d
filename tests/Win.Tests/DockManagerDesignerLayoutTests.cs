using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Xunit;

namespace Win.Tests
{
	public class DockManagerDesignerLayoutTests
	{
		// The dock layout as a form's designer code writes it (the AppStylist's main dialog's):
		// areas and panes by id, the form's own area controls and pane windows, then EndInit.
		static UltraDockManager DesignerForm(Form form, out Control properties, out Control explorer, out Control library,
			out WindowDockingArea bottomArea, out WindowDockingArea leftArea, out WindowDockingArea rightArea, out UnpinnedTabArea rightTabs)
		{
			// Each area has its own id, and each pane is given the id of its area.
			Guid g1 = Guid.NewGuid(), g2 = Guid.NewGuid(), g3 = Guid.NewGuid();
			form.ClientSize = new Size(862, 451);
			// The area is declared at the top, yet its pane is placed in the form's bottom area
			// control, and the test expects it docked at the bottom.
			var area1 = new DockAreaPane(DockedLocation.DockedTop, g1);
			var pane1 = new DockableControlPane(Guid.NewGuid(), Guid.Empty, -1, g1, -1);
			var area2 = new DockAreaPane(DockedLocation.DockedLeft, g2);
			var pane2 = new DockableControlPane(Guid.NewGuid(), Guid.Empty, -1, g2, -1);
			var area3 = new DockAreaPane(DockedLocation.DockedRight, g3);
			var pane3 = new DockableControlPane(Guid.NewGuid(), Guid.Empty, -1, g3, -1);
			properties = new Panel { Name = "pnlProperties" };
			explorer = new Panel { Name = "pnlRoleExplorer" };
			library = new Panel { Name = "pnlStyleLibraryProperties" };
			var manager = new UltraDockManager(new Container());
			var autoHide = new AutoHideControl();
			var window4 = new DockableWindow();
			var window3 = new DockableWindow();
			var window1 = new DockableWindow();
			bottomArea = new WindowDockingArea();
			leftArea = new WindowDockingArea();
			rightArea = new WindowDockingArea();
			((ISupportInitialize)manager).BeginInit();
			// Chains the areas in order: area1 before area2, and area2 before area3.
			area1.DockedBefore = g2;
			pane1.Control = properties;
			pane1.Key = "Properties";
			pane1.Settings.AllowClose = DefaultableBoolean.False;
			pane1.Text = "  Properties";
			area1.Panes.AddRange(new DockablePaneBase[] { pane1 });
			// Its height of 278 is checked later as the docked area's size.
			area1.Size = new Size(841, 278);
			area2.DockedBefore = g3;
			pane2.Control = explorer;
			pane2.Key = "Style Explorer";
			area2.Panes.AddRange(new DockablePaneBase[] { pane2 });
			area2.Size = new Size(272, 128);
			pane3.Control = library;
			// The width of 299 is the width the pane slides out to when activated.
			pane3.FlyoutSize = new Size(299, -1);
			// Unpinned, the pane shows as a tab in the right tab area, while the right area
			// control stays empty and hidden.
			pane3.Pinned = false;
			area3.Panes.AddRange(new DockablePaneBase[] { pane3 });
			area3.Size = new Size(307, 126);
			manager.DockAreas.AddRange(new[] { area1, area2, area3 });
			manager.ShowDisabledButtons = false;
			manager.HostControl = form;
			// The unpinned pane's window goes in the auto-hide control, not in the right area
			// control.
			autoHide.Controls.Add(window1);
			autoHide.Owner = manager;
			window4.Controls.Add(properties);
			window4.Owner = manager;
			window3.Controls.Add(explorer);
			window3.Owner = manager;
			window1.Controls.Add(library);
			window1.Owner = manager;
			bottomArea.Controls.Add(window4);
			bottomArea.Dock = DockStyle.Bottom;
			bottomArea.Owner = manager;
			leftArea.Controls.Add(window3);
			leftArea.Dock = DockStyle.Left;
			leftArea.Owner = manager;
			rightArea.Dock = DockStyle.Right;
			rightArea.Owner = manager;
			// Added first, the fill box is laid out last and takes whatever space the docked
			// controls leave.
			form.Controls.Add(new TextBox { Multiline = true, Dock = DockStyle.Fill });
			form.Controls.Add(autoHide);
			form.Controls.Add(rightArea);
			form.Controls.Add(leftArea);
			// Added last, the bottom area is docked before the left area and so spans the full
			// width beneath it.
			form.Controls.Add(bottomArea);
			rightTabs = null;
			// The tab areas come after all the areas, so each is docked at the outermost edge of
			// its side.
			foreach (DockStyle side in new[] { DockStyle.Left, DockStyle.Right, DockStyle.Top, DockStyle.Bottom })
			{
				var tabs = new UnpinnedTabArea { Dock = side };
				tabs.Owner = manager;
				form.Controls.Add(tabs);
				if (side == DockStyle.Right)
					rightTabs = tabs;
			}
			((ISupportInitialize)manager).EndInit();
			// Shown and pumped, so handles exist and layout has run before the caller checks
			// anything.
			form.Show();
			Application.DoEvents();
			return manager;
		}

		[Fact]
		public void AFormsDesignerLayoutDocksThePanesInTheFormsOwnAreaControlsWhereTheFormPutsThem()
		{
			using (var form = new Form())
			{
				Control properties, explorer, library;
				WindowDockingArea bottomArea, leftArea, rightArea;
				UnpinnedTabArea rightTabs;
				UltraDockManager manager = DesignerForm(form, out properties, out explorer, out library, out bottomArea, out leftArea, out rightArea, out rightTabs);

				DockableControlPane propertiesPane = manager.ControlPanes[properties];
				Assert.Equal(3, manager.ControlPanes.Count);
				Assert.Same(bottomArea, properties.Parent.Parent);
				Assert.Same(leftArea, explorer.Parent.Parent);
				Assert.Same(bottomArea, propertiesPane.DockAreaPane.DockingArea);
				Assert.Equal(DockedLocation.DockedBottom, propertiesPane.DockedLocation);
				Assert.Equal(278, propertiesPane.DockAreaPane.Size.Height);

				// Docked before the left area, the bottom one spans under it.
				Assert.True(leftArea.Bottom <= bottomArea.Top);
				// The form's client width is 862 and the left area is about 272 wide, so a bottom
				// area spanning under it is over 500 wider.
				Assert.True(bottomArea.Width > leftArea.Width + 500);

				// The unpinned pane is a tab at the right; its empty area control stays hidden, and
				// it slides out with its flyout width.
				DockableControlPane libraryPane = manager.ControlPanes[library];
				Assert.False(libraryPane.Pinned);
				Assert.True(rightTabs.ContainsPane(libraryPane));
				Assert.True(rightTabs.Visible);
				Assert.False(rightArea.Visible);
				// Activating an unpinned pane slides it out as the flyout.
				libraryPane.Activate();
				Application.DoEvents();
				Assert.Same(libraryPane, manager.FlyoutPane);
				Assert.Equal(299, library.Parent.Width);

				// A pane whose settings refuse closing has no close button; shown disabled, it closes nothing.
				Predicate<UIElement> close = e => ((PaneButtonUIElement)e).Button == PaneButton.Close;
				Assert.Null(DockManagerTests.Element(properties.Parent, typeof(PaneButtonUIElement), close));
				Assert.NotNull(DockManagerTests.Element(explorer.Parent, typeof(PaneButtonUIElement), close));
				// With disabled buttons shown, a pane whose settings refuse closing gets a
				// disabled close button instead of none.
				manager.ShowDisabledButtons = true;
				UIElement disabled = DockManagerTests.Element(properties.Parent, typeof(PaneButtonUIElement), close);
				Assert.False(disabled.Enabled);
				DockManagerTests.Click(properties.Parent, disabled);
				Assert.False(propertiesPane.Closed);
			}
		}

		[Fact]
		public void TheDesignerLayoutSavedAtStartComesBackAfterThePanesWereMoved()
		{
			using (var form = new Form())
			{
				Control properties, explorer, library;
				WindowDockingArea bottomArea, leftArea, rightArea;
				UnpinnedTabArea rightTabs;
				UltraDockManager manager = DesignerForm(form, out properties, out explorer, out library, out bottomArea, out leftArea, out rightArea, out rightTabs);
				var saved = new MemoryStream();
				// Saved straight after EndInit, so the stream holds the designer layout.
				manager.SaveAsBinary(saved);

				manager.ControlPanes[explorer].Dock(DockedLocation.DockedRight);
				manager.ControlPanes[library].Pinned = true;
				// The stream is rewound; otherwise loading would start reading at its end.
				saved.Position = 0;
				manager.LoadFromBinary(saved);
				Application.DoEvents();

				Assert.Equal(DockedLocation.DockedLeft, manager.ControlPanes[explorer].DockedLocation);
				Assert.Equal(DockedLocation.DockedBottom, manager.ControlPanes[properties].DockedLocation);
				Assert.False(manager.ControlPanes[library].Pinned);
				Assert.True(explorer.Parent.Parent.Visible);
				// The explorer's area is back on the form's left and above the bottom area.
				Assert.True(explorer.Parent.Parent.Left < properties.Parent.Parent.Width / 2);
				Assert.True(explorer.Parent.Parent.Bottom <= properties.Parent.Parent.Top);
			}
		}

		[Fact]
		public void APanesFixedHeightKeepsItsAreaFromBeingResized()
		{
			using (var form = new Form())
			{
				Control properties, explorer, library;
				WindowDockingArea bottomArea, leftArea, rightArea;
				UnpinnedTabArea rightTabs;
				UltraDockManager manager = DesignerForm(form, out properties, out explorer, out library, out bottomArea, out leftArea, out rightArea, out rightTabs);
				DockableControlPane pane = manager.ControlPanes[properties];

				// Equal minimum and maximum heights fix the area's extent at 300.
				pane.MinimumSize = pane.MaximumSize = new Size(0, 300);
				Assert.Equal(300, pane.DockAreaPane.Extent);

				pane.DockAreaPane.Extent = 200;
				// Setting a different extent is ignored while the pane's height is fixed.
				Assert.Equal(300, pane.DockAreaPane.Extent);
			}
		}

		[Fact]
		public void NoCloseButtonLocationTakesTheCloseButtonsFromEveryCaption()
		{
			using (var form = new Form())
			{
				Control left, right, bottom;
				UltraDockManager manager = DockManagerTests.ThreePanes(form, out left, out right, out bottom);
				Predicate<UIElement> close = e => ((PaneButtonUIElement)e).Button == PaneButton.Close;
				Assert.NotNull(DockManagerTests.Element(left.Parent, typeof(PaneButtonUIElement), close));

				manager.DefaultGroupSettings.CloseButtonLocation = CloseButtonLocation.None;

				Assert.Null(DockManagerTests.Element(left.Parent, typeof(PaneButtonUIElement), close));
			}
		}
	}
}
