using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraImageEditor;
using Xunit;

// Mono's WinForms and the fonts under it (fontconfig, pango) crash when forms are used from test classes
// running in parallel, so the WinForms tests of this assembly run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Win.Tests
{
	// The image editor control driven through its own mouse and key handlers, hosted in a form under Xvfb.
	public class ImageEditorControlTests : IDisposable
	{
		private readonly Form host;
		private readonly UltraImageEditor editor;

		public ImageEditorControlTests()
		{
			this.host = new Form { ClientSize = new Size(200, 200) };
			// At magnification 10 each image pixel spans 10 by 10 control points.
			this.editor = new UltraImageEditor { Dock = DockStyle.Fill, MagnificationLevel = 10f };
			this.host.Controls.Add(this.editor);
			this.host.Show();
			Application.DoEvents();
			this.editor.DrawingForeColor = Color.Black;
			this.editor.DrawingBackColor = Color.White;
		}

		public void Dispose()
		{
			this.host.Close();
			this.host.Dispose();
		}

		internal static void Mouse(Control control, string handler, MouseButtons button, Point point)
		{
			// The parameter types pick the handler taking MouseEventArgs.
			MethodInfo method = typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(MouseEventArgs) }, null);
			method.Invoke(control, new object[] { new MouseEventArgs(button, 1, point.X, point.Y, 0) });
		}

		internal static void Drag(UltraImageEditor editor, MouseButtons button, params Point[] pixels)
		{
			// Image pixels are converted to control points at the current magnification.
			Mouse(editor, "OnMouseDown", button, editor.PixelToPoint(pixels[0]));
			for (int i = 1; i < pixels.Length; i++)
				Mouse(editor, "OnMouseMove", button, editor.PixelToPoint(pixels[i]));
			// Released at the last point; a single-point drag is a press and release on one pixel.
			Mouse(editor, "OnMouseUp", button, editor.PixelToPoint(pixels[pixels.Length - 1]));
		}

		internal static void Type(Control control, string text)
		{
			// Only KeyPress is raised, so text arrives as characters; "\r" arrives as Enter.
			MethodInfo method = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
			foreach (char c in text)
				method.Invoke(control, new object[] { new KeyPressEventArgs(c) });
		}

		// The pixels of the image that have the color (any fully transparent pixel for Transparent).
		internal static HashSet<Point> PixelsOf(Image image, Color color)
		{
			var result = new HashSet<Point>();
			using (var bitmap = new Bitmap(image))
				for (int x = 0; x < bitmap.Width; x++)
					for (int y = 0; y < bitmap.Height; y++)
						if (color.A == 0 ? bitmap.GetPixel(x, y).A == 0 : bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
							result.Add(new Point(x, y));
			return result;
		}

		/// <summary>
		/// Both bounds are inclusive: Area(1, 1, 6, 1) is 6 points.
		/// </summary>
		private static IEnumerable<Point> Area(int left, int top, int right, int bottom)
		{
			for (int x = left; x <= right; x++)
				for (int y = top; y <= bottom; y++)
					yield return new Point(x, y);
		}

		[Fact]
		public void LineRectangleFilledEllipseAndBrushDragsSetExactlyTheCoveredPixels()
		{
			var expected = new HashSet<Point>();

			this.editor.EditMode = ImageEditMode.DrawLine;
			Drag(this.editor, MouseButtons.Left, new Point(1, 1), new Point(4, 3), new Point(6, 1));
			// Only the press and release points count; the move through (4, 3) leaves no pixels.
			expected.UnionWith(Area(1, 1, 6, 1));

			this.editor.EditMode = ImageEditMode.DrawRectangleOutline;
			// Dragged from bottom right to top left; the 4 by 4 outline has 12 pixels.
			Drag(this.editor, MouseButtons.Left, new Point(5, 7), new Point(2, 4));
			expected.UnionWith(new[] { new Point(2, 4), new Point(3, 4), new Point(4, 4), new Point(5, 4), new Point(2, 7), new Point(3, 7),
				new Point(4, 7), new Point(5, 7), new Point(2, 5), new Point(2, 6), new Point(5, 5), new Point(5, 6) });

			this.editor.EditMode = ImageEditMode.DrawFilledEllipse;
			Drag(this.editor, MouseButtons.Left, new Point(8, 8), new Point(12, 12));
			expected.UnionWith(Area(8, 8, 12, 12));
			// A 5 by 5 ellipse fills everything but the four corners: 21 pixels.
			expected.ExceptWith(new[] { new Point(8, 8), new Point(12, 8), new Point(8, 12), new Point(12, 12) });

			this.editor.EditMode = ImageEditMode.DrawBrush;
			this.editor.BrushSize = 3;
			Drag(this.editor, MouseButtons.Left, new Point(2, 12), new Point(4, 12));
			// Brush size 3 covers one pixel around each point: x 1 to 5 and y 11 to 13.
			expected.UnionWith(Area(1, 11, 5, 13));

			Image image = this.editor.GetImage();
			Assert.Equal(expected, PixelsOf(image, Color.Black));
			// The 16 by 16 image starts transparent; every pixel not drawn stays so.
			Assert.Equal(16 * 16 - expected.Count, PixelsOf(image, Color.Transparent).Count);
			Assert.True(this.editor.Modified);
		}

		[Fact]
		public void FloodFillFillsTheClosedRegionAndEraseRestoresTheBackColor()
		{
			this.editor.EditMode = ImageEditMode.DrawRectangleOutline;
			Drag(this.editor, MouseButtons.Left, new Point(0, 0), new Point(5, 5));

			this.editor.EditMode = ImageEditMode.Fill;
			this.editor.DrawingBackColor = Color.Red;
			// The right button fills with DrawingBackColor.
			Drag(this.editor, MouseButtons.Right, new Point(2, 2));

			Image filled = this.editor.GetImage();
			Assert.Equal(new HashSet<Point>(Area(1, 1, 4, 4)), PixelsOf(filled, Color.Red));
			// The 6 by 6 outline has 20 pixels, enclosing 16 red ones.
			Assert.Equal(20, PixelsOf(filled, Color.Black).Count);

			this.editor.EditMode = ImageEditMode.Erase;
			this.editor.DrawingBackColor = Color.White;
			this.editor.EraseSize = 1;
			Drag(this.editor, MouseButtons.Left, new Point(0, 0), new Point(0, 2));

			Image erased = this.editor.GetImage();
			Assert.Equal(new HashSet<Point>(Area(0, 0, 0, 2)), PixelsOf(erased, Color.White));
			// Three outline pixels erased: 20 - 3 = 17.
			Assert.Equal(17, PixelsOf(erased, Color.Black).Count);
		}

		[Fact]
		public void ColorSelectModePicksTheColorUnderTheMouse()
		{
			var picked = new List<ColorSelectedEventArgs>();
			this.editor.ColorSelectColorChanged += (s, e) => picked.Add(e);
			var source = new Bitmap(16, 16);
			source.SetPixel(3, 3, Color.Lime);
			source.SetPixel(4, 4, Color.Blue);
			this.editor.SetImage(source);

			this.editor.EditMode = ImageEditMode.ColorSelect;
			Mouse(this.editor, "OnMouseDown", MouseButtons.Left, this.editor.PixelToPoint(new Point(3, 3)));
			// Left picks the fore color, right the back color; a press alone is enough.
			Mouse(this.editor, "OnMouseDown", MouseButtons.Right, this.editor.PixelToPoint(new Point(4, 4)));

			Assert.Equal(Color.Lime.ToArgb(), this.editor.DrawingForeColor.ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), this.editor.DrawingBackColor.ToArgb());
			Assert.Equal(ImageEditColorType.ForeColor, picked[0].Type);
			Assert.Equal(ImageEditColorType.BackColor, picked[1].Type);

			// The next stroke uses the picked color.
			this.editor.EditMode = ImageEditMode.DrawPoint;
			Drag(this.editor, MouseButtons.Left, new Point(10, 10));
			Assert.Contains(new Point(10, 10), PixelsOf(this.editor.GetImage(), Color.Lime));
		}

		[Fact]
		public void UndoAndRedoStepThroughTheEdits()
		{
			this.editor.EditMode = ImageEditMode.DrawPoint;
			Drag(this.editor, MouseButtons.Left, new Point(1, 1));
			Drag(this.editor, MouseButtons.Left, new Point(2, 2));

			this.editor.Undo();
			Assert.Equal(new HashSet<Point> { new Point(1, 1) }, PixelsOf(this.editor.GetImage(), Color.Black));
			this.editor.Undo();
			Assert.Empty(PixelsOf(this.editor.GetImage(), Color.Black));
			// An undo with no steps left changes nothing.
			this.editor.Undo();
			Assert.Empty(PixelsOf(this.editor.GetImage(), Color.Black));

			this.editor.Redo();
			this.editor.Redo();
			Assert.Equal(new HashSet<Point> { new Point(1, 1), new Point(2, 2) }, PixelsOf(this.editor.GetImage(), Color.Black));

			// A new edit after an undo drops the redo steps.
			this.editor.Undo();
			Drag(this.editor, MouseButtons.Left, new Point(5, 5));
			// The new edit dropped the redo step, so this does nothing.
			this.editor.Redo();
			Assert.Equal(new HashSet<Point> { new Point(1, 1), new Point(5, 5) }, PixelsOf(this.editor.GetImage(), Color.Black));
		}

		[Fact]
		public void RotateInvertResizeAndZoomChangeTheImageAsNamed()
		{
			var source = new Bitmap(4, 2);
			source.SetPixel(0, 0, Color.Black);
			this.editor.SetImage(source);

			this.editor.RotateRight();
			Assert.Equal(new Size(2, 4), this.editor.ImageSize);
			// Rotating right maps (x, y) to (height - 1 - y, x): (0, 0) in 4 by 2 goes to (1, 0)
			// in 2 by 4.
			Assert.Equal(new HashSet<Point> { new Point(1, 0) }, PixelsOf(this.editor.GetImage(), Color.Black));

			this.editor.RotateLeft();
			this.editor.RotateLeft();
			// Two left turns from (1, 0) in 2 by 4: to (0, 0) in 4 by 2, then to (0, 3) in 2 by 4.
			Assert.Equal(new HashSet<Point> { new Point(0, 3) }, PixelsOf(this.editor.GetImage(), Color.Black));

			this.editor.InvertColors();
			// Only the black pixel turns white; transparent pixels do not.
			Assert.Equal(new HashSet<Point> { new Point(0, 3) }, PixelsOf(this.editor.GetImage(), Color.White));

			this.editor.SetImageDimensions(3, 5);
			Assert.Equal(new Size(3, 5), this.editor.ImageSize);
			// Growing to 3 by 5 keeps existing pixels in place.
			Assert.Equal(new HashSet<Point> { new Point(0, 3) }, PixelsOf(this.editor.GetImage(), Color.White));

			Image before = this.editor.GetImage();
			this.editor.MagnificationLevel += 1;
			Assert.Equal(11f, this.editor.MagnificationLevel);
			this.editor.AutoFitMagnifiedView = true;
			// Fitting takes the smaller ratio, here 200 / 5 = 40 against 200 / 3.
			Assert.Equal(200f / 5f, this.editor.MagnificationLevel);
			Assert.Equal(PixelsOf(before, Color.White), PixelsOf(this.editor.GetImage(), Color.White));
			Assert.Equal(new Point(1, 2), this.editor.PointToPixel(this.editor.PixelToPoint(new Point(1, 2))));
		}

		[Fact]
		public void ResizeToZeroOrNegativeSizeIsRefused()
		{
			// Refused sizes must leave the 16 by 16 image and the Modified flag untouched.
			Assert.Throws<ArgumentOutOfRangeException>(() => this.editor.SetImageDimensions(0, 5));
			Assert.Throws<ArgumentOutOfRangeException>(() => this.editor.SetImageDimensions(5, -1));
			Assert.Equal(new Size(16, 16), this.editor.ImageSize);
			Assert.False(this.editor.Modified);
		}

		[Fact]
		public void TextToolWritesTheTypedTextInTheForeColor()
		{
			this.editor.SetImageDimensions(40, 16);
			this.editor.EditMode = ImageEditMode.DrawText;
			this.editor.DrawingFont = new Font(FontFamily.GenericSansSerif, 9f);
			Mouse(this.editor, "OnMouseDown", MouseButtons.Left, this.editor.PixelToPoint(new Point(1, 1)));
			Type(this.editor, "Hi");

			Type(this.editor, "\r");

			Image image = this.editor.GetImage();
			Assert.True(PixelsOf(image, Color.Black).Count > 5);
			// Every pixel must be either black or transparent, with no shades between.
			Assert.Equal(40 * 16, PixelsOf(image, Color.Black).Count + PixelsOf(image, Color.Transparent).Count);

			// The typed text is a single undo step.
			this.editor.Undo();
			Assert.Empty(PixelsOf(this.editor.GetImage(), Color.Black));
		}
	}
}
