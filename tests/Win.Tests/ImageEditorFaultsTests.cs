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
	// The image editor's tool bar clicked with the mouse, its start size and its magnified view, under Xvfb.
	[Collection("ImageEditorForm")]
	public class ImageEditorFaultsTests : IDisposable
	{
		private readonly frmImageEditor form;
		private readonly ToolStrip toolBar;

		public ImageEditorFaultsTests()
		{
			// Started as a new user would, without saved settings.
			Registry.CurrentUser.DeleteSubKeyTree(frmImageEditor.REG_KEY, false);
			this.form = new frmImageEditor();
			this.form.Show();
			Application.DoEvents();
			// The tool bar is read from the private field "toolBar1" by reflection, so renaming
			// that field breaks every test here.
			this.toolBar = (ToolStrip)typeof(frmImageEditor).GetField("toolBar1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.form);
		}

		public void Dispose()
		{
			this.form.Close();
			this.form.Dispose();
		}

		private ToolStripButton Tool(string name)
		{
			// Single throws unless exactly one button carries the tag, so tool tags must stay
			// unique.
			return this.toolBar.Items.OfType<ToolStripButton>().Single(item => (string)item.Tag == name);
		}

		// A mouse click on the tool as the tool bar receives it.
		private void Click(string name)
		{
			Rectangle bounds = this.Tool(name).Bounds;
			// Bounds are in tool bar coordinates and the division truncates: bounds (10, 2, 23,
			// 22) give the point (21, 13).
			Point center = new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
			// The events go in the order a real click produces them, with the pointer moving onto
			// the tool before the press.
			foreach (string handler in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
				ImageEditorControlTests.Mouse(this.toolBar, handler, MouseButtons.Left, center);
			Application.DoEvents();
		}

		[Fact]
		public void EveryToolHasItsPlaceAtTheStartSize()
		{
			// Any item pushed to the overflow shows up here by its tag, so the start size must fit
			// every tool.
			Assert.Empty(this.toolBar.Items.Cast<ToolStripItem>().Where(item => item.Placement != ToolStripItemPlacement.Main).Select(item => item.Tag));
		}

		[Fact]
		public void ThePixelGridButtonAndTheBrushSizeButtonsStayInStep()
		{
			UltraImageEditor editor = (UltraImageEditor)typeof(frmImageEditor).GetField("ultraImageEditor1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.form);
			// The form is widened so the tools clicked below sit on the bar, where their Bounds
			// can be hit, and not in the overflow.
			this.form.Width = 1000;
			Application.DoEvents();

			// The pixel grid starts switched on, so the first click turns it off.
			this.Click("ShowPixelGridTool");
			Assert.False(this.Tool("ShowPixelGridTool").Checked);
			Assert.False(editor.DrawPixelGrid);
			this.Click("ShowPixelGridTool");
			Assert.True(this.Tool("ShowPixelGridTool").Checked);
			Assert.True(editor.DrawPixelGrid);

			this.Click("LargeBrush");
			Assert.Equal(new[] { "LargeBrush" }, new[] { "SmallBrush", "MediumBrush", "LargeBrush" }.Where(name => this.Tool(name).Checked));
			this.Click("SmallBrush");
			Assert.Equal(new[] { "SmallBrush" }, new[] { "SmallBrush", "MediumBrush", "LargeBrush" }.Where(name => this.Tool(name).Checked));
			// The small brush is a brush size of 1.
			Assert.Equal(1, editor.BrushSize);
		}

		[Fact]
		public void AMagnifiedPixelShowsAsASolidSquare()
		{
			using (var host = new Form { ClientSize = new Size(260, 260) })
			using (var editor = new UltraImageEditor { Dock = DockStyle.Fill, MagnificationLevel = 13f, DrawPixelGrid = false })
			{
				host.Controls.Add(editor);
				host.Show();
				var image = new Bitmap(16, 16);
				image.SetPixel(3, 3, Color.Red);
				editor.SetImage(image);
				Application.DoEvents();

				using (var shown = new Bitmap(editor.Width, editor.Height))
				{
					editor.DrawToBitmap(shown, new Rectangle(Point.Empty, shown.Size));
					var red = ImageEditorControlTests.PixelsOf(shown, Color.Red);
					// 13 * 13 = 169 red pixels, spanning 13 - 1 = 12 from the first to the last in
					// each direction.
					Assert.Equal(13 * 13, red.Count);
					Assert.Equal(12, red.Max(p => p.X) - red.Min(p => p.X));
					Assert.Equal(12, red.Max(p => p.Y) - red.Min(p => p.Y));
					Assert.Contains(editor.PixelToPoint(new Point(3, 3)), red);
				}
			}
		}
	}
}
