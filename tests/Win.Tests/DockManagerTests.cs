using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Xunit;

namespace Win.Tests
{
	public class DockManagerTests
	{
		// A form with a text box filling the middle and three panels docked left, right and bottom.
		internal static UltraDockManager ThreePanes(Form form, out Control left, out Control right, out Control bottom)
		{
			form.ClientSize = new Size(500, 400);
			form.Controls.Add(new TextBox { Multiline = true, Dock = DockStyle.Fill, Name = "middle" });
			left = new Panel { Name = "left", Text = "Solution", BackColor = Color.Red };
			right = new Panel { Name = "right", Text = "Properties", BackColor = Color.Lime };
			bottom = new Panel { Name = "bottom", Text = "Output", BackColor = Color.Blue };

			var manager = new UltraDockManager();
			manager.HostControl = form;
			manager.DockControls(new[] { left }, DockedLocation.DockedLeft);
			manager.DockControls(new[] { right }, DockedLocation.DockedRight);
			manager.DockControls(new[] { bottom }, DockedLocation.DockedBottom);
			form.Show();
			Application.DoEvents();
			return manager;
		}

		// Presses and releases the left button at the middle of an element of a dock manager control.
		internal static void Click(Control control, UIElement element)
		{
			Rectangle rect = element.Rect;
			var e = new MouseEventArgs(MouseButtons.Left, 1, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0);
			Invoke(control, "OnMouseDown", e);
			Invoke(control, "OnMouseUp", e);
			Invoke(control, "OnClick", e);
			Application.DoEvents();
		}

		internal static void Invoke(Control control, string method, EventArgs e)
		{
			typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() == typeof(EventArgs) ? typeof(EventArgs) : e.GetType() }, null)
				.Invoke(control, new object[] { e });
		}

		internal static UIElement Element(Control control, Type type, Predicate<UIElement> match = null)
		{
			UIElement root = control is DockControlBase ? ((DockControlBase)control).ControlElement : ((IUltraControlElement)control).MainUIElement;
			root.VerifyChildElements(true);
			return Find(root, type, match);
		}

		static UIElement Find(UIElement element, Type type, Predicate<UIElement> match)
		{
			if (type.IsInstanceOfType(element) && (match == null || match(element)))
				return element;
			foreach (UIElement child in element.ChildElements)
			{
				UIElement found = Find(child, type, match);
				if (found != null)
					return found;
			}
			return null;
		}

		internal static Color ScreenPixel(Control control, Point point)
		{
			Application.DoEvents();
			control.FindForm().Refresh();
			Point screen = control.PointToScreen(point);
			using (var bitmap = new Bitmap(1, 1))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
					g.CopyFromScreen(screen, Point.Empty, new Size(1, 1));
				return bitmap.GetPixel(0, 0);
			}
		}

		[Fact]
		public void ThreeDockedPanesShowWithCaptionsAndAClosedPaneComesBack()
		{
			using (var form = new Form())
			{
				Control left, right, bottom;
				UltraDockManager manager = ThreePanes(form, out left, out right, out bottom);
				Control middle = form.Controls["middle"];

				// each control is in a pane window at its side of the form, the text box fills the rest
				DockableControlPane leftPane = manager.PaneFromControl(left);
				Assert.Equal("Solution", leftPane.Text);
				Assert.Equal(DockedLocation.DockedLeft, leftPane.DockedLocation);
				Rectangle leftOnForm = form.RectangleToClient(left.RectangleToScreen(left.ClientRectangle));
				Rectangle rightOnForm = form.RectangleToClient(right.RectangleToScreen(right.ClientRectangle));
				Rectangle bottomOnForm = form.RectangleToClient(bottom.RectangleToScreen(bottom.ClientRectangle));
				Assert.True(leftOnForm.X <= 2 && leftOnForm.Width > 100, leftOnForm.ToString());
				Assert.True(rightOnForm.Right >= 498 && rightOnForm.Width > 100, rightOnForm.ToString());
				Assert.True(bottomOnForm.Bottom >= 398 && bottomOnForm.Height > 100, bottomOnForm.ToString());
				Assert.True(middle.Left >= leftOnForm.Right && middle.Right <= rightOnForm.Left && middle.Bottom <= bottomOnForm.Top);

				// the caption above each control shows the pane's text and draws in the caption color
				DockableWindow window = leftPane.DockableWindow;
				var caption = (PaneCaptionUIElement)Element(window, typeof(PaneCaptionUIElement));
				Assert.Equal("Solution", caption.Pane.Text);
				Assert.True(caption.Rect.Bottom <= left.Top);
				Assert.Equal(SystemColors.InactiveCaption.ToArgb(), ScreenPixel(window, new Point(caption.Rect.X + 1, caption.Rect.Y + 1)).ToArgb());
				Assert.Equal(Color.Red.ToArgb(), ScreenPixel(left, new Point(10, 10)).ToArgb());

				// clicking the close button hides the pane: its area goes and the text box takes the room
				DockableControlPane hidden = null;
				manager.PaneHidden += (s, e) => hidden = e.Pane;
				int middleLeft = middle.Left;
				Click(window, Element(window, typeof(PaneButtonUIElement), el => ((PaneButtonUIElement)el).Button == PaneButton.Close));
				Assert.Same(leftPane, hidden);
				Assert.True(leftPane.Closed);
				Assert.Null(window.Parent);
				Assert.False(leftPane.DockAreaPane.DockingArea.Visible);
				Assert.True(middle.Left < middleLeft);

				// shown again, it is back at the left with its caption
				leftPane.Show();
				Application.DoEvents();
				Assert.False(leftPane.Closed);
				Assert.True(left.Visible && window.Visible && window.Parent.Visible);
				Assert.Equal(middleLeft, middle.Left);
				Assert.Equal(Color.Red.ToArgb(), ScreenPixel(left, new Point(10, 10)).ToArgb());
			}
		}

		[Fact]
		public void AnUnpinnedPaneIsATabThatSlidesOutAndPinsBack()
		{
			using (var form = new Form())
			{
				Control left, right, bottom;
				UltraDockManager manager = ThreePanes(form, out left, out right, out bottom);
				Control middle = form.Controls["middle"];
				DockableControlPane pane = manager.PaneFromControl(left);
				DockableWindow window = pane.DockableWindow;
				WindowDockingArea area = pane.DockAreaPane.DockingArea;
				int middleLeft = middle.Left;

				// the pin button moves the pane to a tab in the unpinned tab area at the left edge
				Click(window, Element(window, typeof(PaneButtonUIElement), el => ((PaneButtonUIElement)el).Button == PaneButton.Pin));
				Assert.False(pane.Pinned);
				Assert.False(area.Visible);
				UnpinnedTabArea tabArea = null;
				foreach (Control c in form.Controls)
					if (c is UnpinnedTabArea && c.Visible)
						tabArea = (UnpinnedTabArea)c;
				Assert.NotNull(tabArea);
				Assert.Equal(DockStyle.Left, tabArea.Dock);
				Assert.Equal(0, tabArea.Left);
				Assert.True(middle.Left < middleLeft && middle.Left >= tabArea.Right);

				// clicking the tab slides the pane out beside the tab area, over the text box
				var tab = (Infragistics.Win.UltraWinTabs.TabItemUIElement)Element(tabArea, typeof(Infragistics.Win.UltraWinTabs.TabItemUIElement));
				Assert.Same(pane, tab.TabItem);
				Click(tabArea, tab);
				Assert.Same(pane, manager.FlyoutPane);
				Control flyout = window.Parent;
				Assert.IsType<AutoHideControl>(flyout);
				Assert.Equal(tabArea.Right, flyout.Left);
				Assert.Equal(pane.DockAreaPane.Extent, flyout.Width);
				Assert.Equal(Color.Red.ToArgb(), ScreenPixel(left, new Point(10, 10)).ToArgb());

				// a second click slides it back in; resting the mouse on the tab slides it out again
				Click(tabArea, Element(tabArea, typeof(Infragistics.Win.UltraWinTabs.TabItemUIElement)));
				Assert.Null(manager.FlyoutPane);
				Rectangle tabRect = Element(tabArea, typeof(Infragistics.Win.UltraWinTabs.TabItemUIElement)).Rect;
				Cursor.Position = tabArea.PointToScreen(new Point(tabRect.X + tabRect.Width / 2, tabRect.Y + tabRect.Height / 2));
				Application.DoEvents();
				Invoke(tabArea, "OnMouseHover", EventArgs.Empty);
				Assert.Same(pane, manager.FlyoutPane);

				// a click slides it back in
				Click(tabArea, Element(tabArea, typeof(Infragistics.Win.UltraWinTabs.TabItemUIElement)));
				Assert.Null(manager.FlyoutPane);
				Assert.False(flyout.Visible);

				// slid out again, its pin button puts it back in its area at the left; the tab area goes
				Click(tabArea, Element(tabArea, typeof(Infragistics.Win.UltraWinTabs.TabItemUIElement)));
				Click(window, Element(window, typeof(PaneButtonUIElement), el => ((PaneButtonUIElement)el).Button == PaneButton.Pin));
				Application.DoEvents();
				Assert.True(pane.Pinned);
				Assert.Null(manager.FlyoutPane);
				Assert.False(tabArea.Visible);
				Assert.True(area.Visible);
				Assert.Same(area, window.Parent);
				Assert.Equal(middleLeft, middle.Left);
			}
		}

		[Fact]
		public void ASavedLayoutLoadsIntoAFreshManagerAndAForeignStreamIsRefused()
		{
			var saved = new MemoryStream();
			using (var form = new Form())
			{
				Control left, right, bottom;
				UltraDockManager manager = ThreePanes(form, out left, out right, out bottom);
				manager.PaneFromControl(left).Dock(DockedLocation.DockedTop);
				manager.PaneFromControl(right).Unpin();
				manager.PaneFromControl(bottom).Close();
				manager.SaveAsBinary(saved);
			}

			using (var form = new Form())
			{
				Control left, right, bottom;
				UltraDockManager manager = ThreePanes(form, out left, out right, out bottom);
				Control middle = form.Controls["middle"];

				// a stream of something else is refused and the panes stay where they are
				var foreign = new MemoryStream();
				new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(foreign, "not a layout");
				foreign.Position = 0;
				Assert.ThrowsAny<Exception>(() => manager.LoadFromBinary(foreign));
				Assert.ThrowsAny<Exception>(() => manager.LoadFromBinary(new MemoryStream(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 })));
				Assert.Equal(DockedLocation.DockedLeft, manager.PaneFromControl(left).DockedLocation);
				Assert.False(manager.PaneFromControl(bottom).Closed);

				saved.Position = 0;
				manager.LoadFromBinary(saved);
				Application.DoEvents();

				// the left pane is docked at the top, the right one is a tab at the right edge, the bottom one closed
				DockableControlPane leftPane = manager.PaneFromControl(left);
				Assert.Equal(DockedLocation.DockedTop, leftPane.DockedLocation);
				Rectangle leftOnForm = form.RectangleToClient(left.RectangleToScreen(left.ClientRectangle));
				Assert.True(leftOnForm.Width > 400 && leftOnForm.Y < 40, leftOnForm.ToString());
				Assert.True(middle.Top >= leftOnForm.Bottom);

				DockableControlPane rightPane = manager.PaneFromControl(right);
				Assert.False(rightPane.Pinned);
				Assert.Equal(DockedLocation.DockedRight, rightPane.DockedLocation);
				UnpinnedTabArea tabArea = null;
				foreach (Control c in form.Controls)
					if (c is UnpinnedTabArea && c.Visible)
						tabArea = (UnpinnedTabArea)c;
				Assert.Equal(DockStyle.Right, tabArea.Dock);
				Assert.Same(rightPane, ((Infragistics.Win.UltraWinTabs.TabItemUIElement)Element(tabArea, typeof(Infragistics.Win.UltraWinTabs.TabItemUIElement))).TabItem);

				Assert.True(manager.PaneFromControl(bottom).Closed);
				Assert.Equal(form.ClientSize.Height, middle.Bottom);
				Assert.Equal(3, manager.DockAreas.Count);
			}
		}

		// Drags the pane's caption by the mouse to the screen point given.
		internal static void DragCaption(DockableControlPane pane, Point screenTo, Func<Point> target = null, Action whileOver = null)
		{
			DockableWindow window = pane.DockableWindow;
			var caption = Element(window, typeof(PaneCaptionUIElement));
			Point from = new Point(caption.Rect.X + 20, caption.Rect.Y + 5);
			// Mono reads Control.MouseButtons from the X server's last button event; the drag needs the left button held,
			// also in the X server (pressed where no window shows), so that no event during the drag reports it up
			RealInput.MoveTo(new Point(Screen.PrimaryScreen.Bounds.Right - 1, Screen.PrimaryScreen.Bounds.Bottom - 1));
			RealInput.Pump();
			RealInput.Press();
			FieldInfo mouseState = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("MouseState", BindingFlags.NonPublic | BindingFlags.Static);
			mouseState.SetValue(null, MouseButtons.Left);
			Invoke(window, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
			Point half = window.PointToClient(new Point((screenTo.X + window.PointToScreen(from).X) / 2, (screenTo.Y + window.PointToScreen(from).Y) / 2));
			Invoke(window, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, half.X, half.Y, 0));
			if (target != null)
				screenTo = target();
			Point to = window.PointToClient(screenTo);
			Invoke(window, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
			if (whileOver != null)
				whileOver();
			mouseState.SetValue(null, MouseButtons.None);
			Invoke(window, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
			RealInput.Release();
			Application.DoEvents();
		}

		[Fact]
		public void DraggingACaptionFloatsThePaneAndDroppingItOnADockingIndicatorDocksItThere()
		{
			using (var form = new Form())
			{
				Control left, right, bottom;
				UltraDockManager manager = ThreePanes(form, out left, out right, out bottom);
				Control middle = form.Controls["middle"];
				DockableControlPane pane = manager.PaneFromControl(left);
				int middleLeft = middle.Left;

				// dropped over the middle of the form, the pane floats in a window of its own there
				Point drop = form.PointToScreen(new Point(250, 150));
				DragCaption(pane, drop);
				Assert.True(pane.IsFloating);
				Form floating = pane.DockableWindow.FindForm();
				Assert.NotSame(form, floating);
				Assert.True(floating.Visible);
				Assert.Same(form, floating.Owner);
				Assert.True(Math.Abs(pane.DockableWindow.PointToScreen(Point.Empty).X + 20 - drop.X) < 30, floating.Location + " " + drop);
				Assert.True(middle.Left < middleLeft);
				Assert.Equal(Color.Red.ToArgb(), ScreenPixel(left, new Point(10, 10)).ToArgb());

				// dragged from its window, the docking indicators show at the sides of the form; dropped on
				// the right one (lit while the mouse is over it), it docks at the right with the right pane
				DockingIndicatorFormUntrusted rightIndicator = null;
				Color lit = Color.Empty;
				DragCaption(pane, Point.Empty, () =>
				{
					DockingIndicatorFormUntrusted[] indicators = manager.DockingIndicatorManager.Forms;
					Assert.Equal(4, indicators.Length);
					rightIndicator = Array.Find(indicators, f => f.Position == DockingIndicatorPosition.Right);
					Assert.True(rightIndicator.Visible);
					Assert.True(rightIndicator.Right <= form.PointToScreen(new Point(form.ClientSize.Width, 0)).X);
					return new Point(rightIndicator.Left + rightIndicator.Width / 2, rightIndicator.Top + rightIndicator.Height / 2);
				}, () =>
				{
					// (on a loaded machine the lit indicator may be painted a little later)
					for (int i = 0; i < 40 && (lit = ScreenPixel(rightIndicator, new Point(3, 3))).ToArgb() != Color.FromArgb(255, 231, 162).ToArgb(); i++)
						System.Threading.Thread.Sleep(50);
				});
				Assert.Equal(Color.FromArgb(255, 231, 162).ToArgb(), lit.ToArgb());
				Assert.True(rightIndicator.IsDisposed);
				Assert.False(pane.IsFloating);
				Assert.Equal(DockedLocation.DockedRight, pane.DockedLocation);
				Assert.Same(manager.PaneFromControl(right).DockAreaPane, pane.DockAreaPane);
				Assert.True(floating.IsDisposed || !floating.Visible);
				Rectangle leftOnForm = form.RectangleToClient(left.RectangleToScreen(left.ClientRectangle));
				Assert.True(leftOnForm.Right >= 490 && leftOnForm.Left >= middle.Right, leftOnForm.ToString());
			}
		}

		[Fact]
		public void TheNavigatorListsThePanesAndActivatesTheOnePicked()
		{
			using (var form = new Form())
			{
				Control left, right, bottom;
				UltraDockManager manager = ThreePanes(form, out left, out right, out bottom);
				manager.PaneFromControl(right).Unpin();
				manager.PaneFromControl(left).Activate();
				Application.DoEvents();

				// a handler can stop the navigator from showing
				bool cancel = true;
				manager.BeforeNavigatorDisplayed += (s, e) => e.Cancel = cancel;
				manager.ShowNavigator();
				Assert.Null(manager.NavigatorFormInternal);

				cancel = false;
				manager.InitializeNavigatorItemDescription += (s, e) => e.BodyText2 = "key " + e.Pane.Key;
				manager.ShowNavigator();
				Application.DoEvents();
				NavigatorForm navigator = manager.NavigatorFormInternal;
				Assert.NotNull(navigator);
				Assert.True(navigator.Visible);
				Assert.True(manager.IsShowingNavigator);

				// the panes are listed, the one after the active pane picked; Tab moves the pick on
				var list = (ListBox)Array.Find(ControlsOf(navigator), c => c is ListBox);
				Assert.Equal(new[] { "Solution", "Properties", "Output" }, new[] { list.Items[0].ToString(), list.Items[1].ToString(), list.Items[2].ToString() });
				Assert.Equal("Properties", navigator.SelectedPane.Text);
				Invoke(navigator, "OnKeyDown", new KeyEventArgs(Keys.Tab));
				Assert.Equal("Output", navigator.SelectedPane.Text);
				Invoke(navigator, "OnKeyDown", new KeyEventArgs(Keys.Tab | Keys.Shift));

				// the header describes the pane picked, the footer gives what InitializeNavigatorItemDescription set
				Assert.Equal("Properties", DescriptionText(navigator, NavigatorDescriptionType.Header));
				Assert.Equal("Unpinned, right", DescriptionText(navigator, NavigatorDescriptionType.Body));
				Assert.Equal("key right", DescriptionText(navigator, NavigatorDescriptionType.Body2));

				// Enter activates the pane picked: the unpinned one slides out
				Invoke(navigator, "OnKeyDown", new KeyEventArgs(Keys.Enter));
				Application.DoEvents();
				Assert.False(manager.IsShowingNavigator);
				Assert.Same(manager.PaneFromControl(right), manager.ActivePane);
				Assert.Same(manager.PaneFromControl(right), manager.FlyoutPane);
			}
		}

		static Control[] ControlsOf(Control parent)
		{
			var controls = new Control[parent.Controls.Count];
			parent.Controls.CopyTo(controls, 0);
			return controls;
		}

		// The text of the navigator's description element of the kind given (in its header or footer).
		static string DescriptionText(NavigatorForm navigator, NavigatorDescriptionType type)
		{
			foreach (Control c in navigator.Controls)
			{
				var panel = c as NavigatorPanel;
				if (panel == null)
					continue;
				var element = (NavigatorDescriptionBoxImageAndTextUIElement)Element(panel, typeof(NavigatorDescriptionBoxImageAndTextUIElement), e => ((NavigatorDescriptionBoxImageAndTextUIElement)e).DescriptionType == type);
				if (element != null)
					return element.Text;
			}
			return null;
		}

		[Fact]
		public void TheVistaStyleNavigatorPreviewsThePanePicked()
		{
			using (var form = new Form())
			{
				Control left, right, bottom;
				UltraDockManager manager = ThreePanes(form, out left, out right, out bottom);
				manager.NavigatorSettings.NavigatorStyle = NavigatorStyle.XPVista;
				manager.PaneFromControl(right).Activate();
				manager.ShowNavigator();
				Application.DoEvents();

				NavigatorForm navigator = manager.NavigatorFormInternal;
				Assert.Equal("Output", navigator.SelectedPane.Text);
				Control preview = Array.Find(ControlsOf(navigator), c => c is NavigatorPreviewPanel);
				Assert.NotNull(preview);
				Assert.Equal(NavigatorPreviewPanel.PanelWidth, preview.Width);

				// the preview shows the blue output pane; the header draws in the Vista blue
				Assert.Equal(Color.Blue.ToArgb(), ScreenPixel(preview, new Point(preview.Width / 2, 100)).ToArgb());
				Control header = Array.Find(ControlsOf(navigator), c => c is NavigatorPanel && c.Dock == DockStyle.Top);
				Assert.Equal(Color.FromArgb(13, 82, 143).ToArgb(), ScreenPixel(header, new Point(header.Width / 2, header.Height - 3)).ToArgb());

				navigator.CloseNavigator(false);
				Application.DoEvents();
				Assert.Same(manager.PaneFromControl(right), manager.ActivePane);
			}
		}

		static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		// Fills the layout dialog (action, binary format, file name) and presses OK.
		static void RunLoadSaveDialog(UltraDockManager manager, bool load, string file)
		{
			using (var dialog = new Infragistics.Win.UltraWinDock.Design.LoadSaveDialog(manager))
			{
				dialog.Show();
				// the name is filled in first, as the file dialog would; picking the action and format then enables OK
				Field<TextBox>(dialog, "textBoxFileName").Text = file;
				Field<RadioButton>(dialog, load ? "radioActionLoad" : "radioActionSave").Checked = true;
				Field<RadioButton>(dialog, "radioFormatBinary").Checked = true;
				Button ok = Field<Button>(dialog, "buttonOk");
				Assert.True(ok.Enabled);
				Assert.Equal("Load/Save UltraDockManager Layout", dialog.Text);
				ok.PerformClick();
				Application.DoEvents();
			}
		}

		[Fact]
		public void TheLayoutDialogSavesAFileThatItLoadsIntoAnotherManager()
		{
			string file = Path.Combine(Path.GetTempPath(), "dock-layout-" + Guid.NewGuid().ToString("N") + ".udm");
			try
			{
				using (var form = new Form())
				{
					Control left, right, bottom;
					UltraDockManager manager = ThreePanes(form, out left, out right, out bottom);
					manager.PaneFromControl(bottom).Dock(DockedLocation.DockedLeft);
					manager.PaneFromControl(right).Close();
					RunLoadSaveDialog(manager, false, file);
				}
				Assert.True(new FileInfo(file).Length > 0);

				using (var form = new Form())
				{
					Control left, right, bottom;
					UltraDockManager manager = ThreePanes(form, out left, out right, out bottom);
					RunLoadSaveDialog(manager, true, file);

					// the bottom pane is under the left one at the left, the right one closed
					DockableControlPane pane = manager.PaneFromControl(bottom);
					Assert.Equal(DockedLocation.DockedLeft, pane.DockedLocation);
					Assert.Same(manager.PaneFromControl(left).DockAreaPane, pane.DockAreaPane);
					Assert.True(bottom.Top > left.Top || pane.DockableWindow.Top > manager.PaneFromControl(left).DockableWindow.Top);
					Assert.True(manager.PaneFromControl(right).Closed);
				}
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void SavingTheLayoutOverALongerFileLeavesOnlyTheNewLayout()
		{
			string fresh = Path.Combine(Path.GetTempPath(), "dock-layout-" + Guid.NewGuid().ToString("N") + ".udm");
			string reused = Path.Combine(Path.GetTempPath(), "dock-layout-" + Guid.NewGuid().ToString("N") + ".udm");
			try
			{
				// an older, longer file where the new layout is saved
				File.WriteAllBytes(reused, new byte[200000]);
				using (var form = new Form())
				{
					Control left, right, bottom;
					UltraDockManager manager = ThreePanes(form, out left, out right, out bottom);
					RunLoadSaveDialog(manager, false, fresh);
					RunLoadSaveDialog(manager, false, reused);
				}
				Assert.Equal(File.ReadAllBytes(fresh), File.ReadAllBytes(reused));
			}
			finally
			{
				File.Delete(fresh);
				File.Delete(reused);
			}
		}

		// Holds Ctrl down (as Mono's X11 keyboard state sees it) or lets it go.
		static void HoldControlKey(bool down)
		{
			Type x11 = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11");
			object keyboard = x11.GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			var states = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(keyboard);
			states[(int)Keys.ControlKey] = (byte)(down ? 0x80 : 0);
		}

		[Fact]
		public void CtrlTabOpensTheNavigatorThroughTheManagersMessageFilter()
		{
			using (var form = new Form())
			{
				Control left, right, bottom;
				UltraDockManager manager = ThreePanes(form, out left, out right, out bottom);
				form.Activate();
				manager.PaneFromControl(bottom).Activate();
				Application.DoEvents();
				Assert.True(form.ContainsFocus);

				// the manager's filter (one per UI thread) takes a Ctrl+Tab key down and opens the navigator
				Type filterType = typeof(UltraDockManager).GetNestedType("MessageFilterManager", BindingFlags.NonPublic);
				var filter = (IMessageFilter)filterType.GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
				Message tab = Message.Create(bottom.Handle, 0x0100, (IntPtr)(int)Keys.Tab, IntPtr.Zero);
				Assert.False(filter.PreFilterMessage(ref tab));
				HoldControlKey(true);
				try
				{
					Assert.True(filter.PreFilterMessage(ref tab));
					NavigatorForm navigator = manager.NavigatorFormInternal;
					Assert.True(manager.IsShowingNavigator);
					Assert.Equal("Solution", navigator.SelectedPane.Text);

					// with the navigator open, a further Ctrl+Tab is left to the navigator
					Assert.False(filter.PreFilterMessage(ref tab));
					Invoke(navigator, "OnKeyDown", new KeyEventArgs(Keys.Tab | Keys.Control));
					Assert.Equal("Properties", navigator.SelectedPane.Text);
				}
				finally
				{
					HoldControlKey(false);
				}

				// letting Ctrl go activates the pane picked
				Invoke(manager.NavigatorFormInternal, "OnKeyUp", new KeyEventArgs(Keys.ControlKey));
				Application.DoEvents();
				Assert.False(manager.IsShowingNavigator);
				Assert.Same(manager.PaneFromControl(right), manager.ActivePane);
			}
		}
	}
}
