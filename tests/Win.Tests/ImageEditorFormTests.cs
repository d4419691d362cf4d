using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraImageEditor;
using Microsoft.Win32;
using Xunit;

namespace Win.Tests
{
	// The image editor program's form, driven through its tool buttons, key handler and controls under Xvfb.
	[Collection("ImageEditorForm")]
	public class ImageEditorFormTests : IDisposable
	{
		/// <summary>
		/// This is not readonly because the last test replaces the form.
		/// </summary>
		private frmImageEditor form;

		public ImageEditorFormTests()
		{
			// Every test starts without saved settings.
			Registry.CurrentUser.DeleteSubKeyTree(frmImageEditor.REG_KEY, false);
			this.form = Start();
		}

		public void Dispose()
		{
			if (!this.form.IsDisposed)
			{
				// The changes are dropped first, so Close does not raise the keep-changes
				// question, which would block the test.
				this.Editor.ResetModified();
				this.form.Close();
				this.form.Dispose();
			}
		}

		private static frmImageEditor Start()
		{
			var form = new frmImageEditor();
			form.Show();
			Application.DoEvents();
			return form;
		}

		private static T Field<T>(frmImageEditor form, string name)
		{
			// GetField returns null for a renamed field, and the call then fails with a
			// NullReferenceException.
			return (T)typeof(frmImageEditor).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		private UltraImageEditor Editor { get { return Field<UltraImageEditor>(this.form, "ultraImageEditor1"); } }

		private ToolStripItem Tool(string name)
		{
			return Field<ToolStrip>(this.form, "toolBar1").Items.Cast<ToolStripItem>().Single(item => (string)item.Tag == name);
		}

		// A click on a tool button, as the tool bar passes it to the form.
		private void Click(string tool)
		{
			// The handler is called directly, which skips the tool bar's own toggling, so a
			// CheckOnClick button is flipped first, as a real click does before ItemClicked.
			MethodInfo handler = typeof(frmImageEditor).GetMethod("toolBar1_ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance);
			ToolStripItem item = this.Tool(tool);
			var button = item as ToolStripButton;
			if (button != null && button.CheckOnClick)
				button.Checked = !button.Checked;
			handler.Invoke(this.form, new object[] { item.Owner, new ToolStripItemClickedEventArgs(item) });
			Application.DoEvents();
		}

		private void Key(Keys keys)
		{
			// The form's key handler gets the keys directly, so no control needs the focus.
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this.form, new object[] { new KeyEventArgs(keys) });
		}

		// Runs the action while a modal dialog of the form is handled by the given code.
		private static void WithDialog(Action open, Func<Form, bool> handle)
		{
			// This is a Windows Forms timer, so it ticks on the UI thread inside the modal
			// dialog's message loop while open() blocks.
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				// OpenForms is copied first because handle may close forms while they are
				// enumerated.
				foreach (Form shown in Application.OpenForms.Cast<Form>().ToArray())
					if (shown.Modal && handle(shown))
						timer.Stop();
			};
			timer.Start();
			try
			{
				open();
			}
			finally
			{
				// The timer is stopped even when open throws, so no tick can reach a later test's
				// dialogs.
				timer.Stop();
				timer.Dispose();
			}
		}

		[Fact]
		public void StartShowsTheToolsTheColorSelectorAndAnEmptyImage()
		{
			Assert.True(this.form.Visible);
			Assert.Equal("Image Editor", this.form.Text);
			// These counts (43 tools, 37 images, 10 gradient styles) change whenever a tool or
			// style is added.
			Assert.Equal(43, Field<ToolStrip>(this.form, "toolBar1").Items.Count);
			Assert.Equal(37, Field<ImageList>(this.form, "imageList1").Images.Count);
			Assert.True(Field<ColorSelector>(this.form, "colorSelector1").Visible);
			Assert.Equal(10, Field<ContextMenuStrip>(this.form, "mnuGradientStyles").Items.Count);

			Assert.Equal(ImageEditMode.DrawPoint, this.Editor.EditMode);
			Assert.Equal(5, this.Editor.BrushSize);
			Assert.Equal("Draw single pixels", Field<ToolStripStatusLabel>(this.form, "currentToolPanel").Text);
			Assert.Equal("16 x 16", Field<ToolStripStatusLabel>(this.form, "dimensionsPanel").Text);
			// 16 * 16 = 256 transparent pixels: the starting image is fully transparent.
			Assert.Equal(16 * 16, ImageEditorControlTests.PixelsOf(this.form.Image, Color.Transparent).Count);
		}

		[Fact]
		public void ColorsChosenInTheSelectorAreUsedByTheNextStroke()
		{
			var selector = Field<ColorSelector>(this.form, "colorSelector1");
			// The 4-pixel offset puts the point inside the color's cell rather than on its edge.
			Point red = Point.Round(new PointF(selector.GetColorBounds(selector.IndexOf(Color.Red)).X + 4, selector.GetColorBounds(selector.IndexOf(Color.Red)).Y + 4));
			Point blue = Point.Round(new PointF(selector.GetColorBounds(selector.IndexOf(Color.Blue)).X + 4, selector.GetColorBounds(selector.IndexOf(Color.Blue)).Y + 4));
			// The left button sets the fore color and the right button the back color.
			ImageEditorControlTests.Mouse(selector, "OnMouseDown", MouseButtons.Left, red);
			ImageEditorControlTests.Mouse(selector, "OnMouseDown", MouseButtons.Right, blue);

			Assert.Equal(Color.Red.ToArgb(), Field<SelectedColorIndicator>(this.form, "selectedColorIndicator1").SelectedForeColor.ToArgb());

			this.Click("DrawLine");
			ImageEditorControlTests.Drag(this.Editor, MouseButtons.Left, new Point(0, 0), new Point(3, 0));
			ImageEditorControlTests.Drag(this.Editor, MouseButtons.Right, new Point(0, 2), new Point(3, 2));

			// The line from x = 0 to x = 3 covers 4 pixels.
			Assert.Equal(4, ImageEditorControlTests.PixelsOf(this.form.Image, Color.Red).Count);
			Assert.Equal(4, ImageEditorControlTests.PixelsOf(this.form.Image, Color.Blue).Count);

			// A click on the indicator switches the colors of the editor too.
			ImageEditorControlTests.Mouse(Field<SelectedColorIndicator>(this.form, "selectedColorIndicator1"), "OnMouseDown", MouseButtons.Left, new Point(5, 5));
			Assert.Equal(Color.Blue.ToArgb(), this.Editor.DrawingForeColor.ToArgb());
			Assert.Equal(Color.Red.ToArgb(), this.Editor.DrawingBackColor.ToArgb());
		}

		[Fact]
		public void ToolsAndShortcutKeysUndoRedoRotateInvertAndZoom()
		{
			this.Click("SmallBrush");
			// Two single-point strokes make two undo steps, so Ctrl+Z removes only the second.
			ImageEditorControlTests.Drag(this.Editor, MouseButtons.Left, new Point(0, 0));
			ImageEditorControlTests.Drag(this.Editor, MouseButtons.Left, new Point(1, 0));

			this.Key(Keys.Control | Keys.Z);
			Assert.Single(ImageEditorControlTests.PixelsOf(this.form.Image, Color.Black));
			this.Key(Keys.Control | Keys.Y);
			Assert.Equal(2, ImageEditorControlTests.PixelsOf(this.form.Image, Color.Black).Count);

			this.Click("RotateRightTool");
			// Rotating right maps (x, y) to (15 - y, x) in the 16-pixel image, so (0, 0) goes to
			// (15, 0) and (1, 0) to (15, 1).
			Assert.Equal(new[] { new Point(15, 0), new Point(15, 1) }, ImageEditorControlTests.PixelsOf(this.form.Image, Color.Black).OrderBy(p => p.Y));
			this.Click("RotateLeftTool");
			this.Key(Keys.Control | Keys.I);
			Assert.Equal(new[] { new Point(0, 0), new Point(1, 0) }, ImageEditorControlTests.PixelsOf(this.form.Image, Color.White).OrderBy(p => p.X));

			float level = this.Editor.MagnificationLevel;
			this.Click("ZoomInTool");
			// Only the whole part of the magnification is compared; each zoom step moves it by
			// one.
			Assert.Equal((float)Math.Floor(level) + 1f, (float)Math.Floor(this.Editor.MagnificationLevel));
			this.Click("ZoomOutTool");
			// Two steps out return to the start and then go one below it.
			this.Click("ZoomOutTool");
			Assert.Equal((float)Math.Floor(level) - 1f, (float)Math.Floor(this.Editor.MagnificationLevel));
			Assert.Equal(2, ImageEditorControlTests.PixelsOf(this.form.Image, Color.White).Count);
		}

		[Fact]
		public void TheDimensionsDialogRefusesZeroAndResizesTheImage()
		{
			bool okEnabledForZero = true;
			WithDialog(() => this.Click("SetImageDimensions"), dialog =>
			{
				var width = (TextBox)dialog.Controls["txtWidth"];
				var height = (TextBox)dialog.Controls["txtHeight"];
				var ok = (Button)dialog.Controls["btnOK"];
				width.Text = "0";
				// OK is read right after the text is set, so the dialog must update it as the text
				// changes.
				okEnabledForZero = ok.Enabled;
				width.Text = "24";
				height.Text = "8";
				ok.PerformClick();
				// Returning true stops the timer once the dialog has been answered.
				return true;
			});

			Assert.False(okEnabledForZero);
			Assert.Equal(new Size(24, 8), this.Editor.ImageSize);
			Assert.Equal("24 x 8", Field<ToolStripStatusLabel>(this.form, "dimensionsPanel").Text);

			// Cancelled, the dialog leaves the size as it is.
			WithDialog(() => this.Click("SetImageDimensions"), dialog =>
			{
				((Button)dialog.Controls["btnCancel"]).PerformClick();
				return true;
			});
			Assert.Equal(new Size(24, 8), this.Editor.ImageSize);
		}

		[Fact]
		public void TheTextToolShowsTheTextToolbarWhoseFontTheEditorWritesWith()
		{
			this.Click("DrawText");
			var toolbar = Application.OpenForms.OfType<frmTextToolbar>().Single();
			Assert.True(toolbar.Visible);

			((CheckBox)toolbar.Controls["chkBold"]).Checked = true;
			Assert.True(this.Editor.DrawingFont.Bold);

			ImageEditorControlTests.Mouse(this.Editor, "OnMouseDown", MouseButtons.Left, this.Editor.PixelToPoint(new Point(0, 0)));
			ImageEditorControlTests.Type(this.Editor, "T\r");
			Assert.NotEmpty(ImageEditorControlTests.PixelsOf(this.form.Image, Color.Black));
		}

		[Fact]
		public void CopyAndPasteGoThroughTheClipboard()
		{
			ImageEditorControlTests.Drag(this.Editor, MouseButtons.Left, new Point(3, 3));
			this.Key(Keys.Control | Keys.C);

			// The image is replaced by an empty one, so any black pixel after Ctrl+V can only come
			// from the clipboard.
			this.form.SetImage(new Bitmap(16, 16), true);
			Assert.Empty(ImageEditorControlTests.PixelsOf(this.form.Image, Color.Black));

			this.Key(Keys.Control | Keys.V);
			Assert.NotEmpty(ImageEditorControlTests.PixelsOf(this.form.Image, Color.Black));
		}

		[Fact]
		public void TheEditedImageIsTheResultAndTheSettingsAreReadBackAtTheNextStart()
		{
			// ShowDialog needs a form that is not yet shown, so the started form is dropped and a
			// fresh one is created.
			this.Dispose();
			this.form = new frmImageEditor();

			// Shown as a dialog: draw, close, and answer Yes when asked whether to keep the changes.
			bool drawn = false;
			WithDialog(() => this.form.ShowDialog(), dialog =>
			{
				// Any other modal form is the keep-changes question, and Yes keeps the drawing.
				if (dialog != this.form)
					dialog.DialogResult = DialogResult.Yes;
				else if (!drawn)
				{
					drawn = true;
					this.Click("DrawLine");
					this.Click("SmallBrush");
					this.Editor.DrawingForeColor = Color.Red;
					this.Editor.DrawingBackColor = Color.Blue;
					ImageEditorControlTests.Drag(this.Editor, MouseButtons.Left, new Point(0, 0), new Point(2, 0));
					// Close is posted, so this tick returns before closing raises the question
					// that a later tick answers.
					this.form.BeginInvoke(new MethodInvoker(this.form.Close));
				}
				// Returning false keeps the timer running to answer the question.
				return false;
			});
			Assert.Equal(3, ImageEditorControlTests.PixelsOf(this.form.Image, Color.Red).Count);
			this.form.Dispose();

			// The new form reads the tool, colors and brush size saved when the last one closed.
			this.form = Start();
			Assert.Equal(ImageEditMode.DrawLine, this.Editor.EditMode);
			Assert.Equal(Color.Red.ToArgb(), this.Editor.DrawingForeColor.ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), this.Editor.DrawingBackColor.ToArgb());
			Assert.Equal(1, this.Editor.BrushSize);
			Assert.True(((ToolStripButton)this.Tool("SmallBrush")).Checked);
		}
	}
}
