using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.SupportDialogs.Glyphs;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Win.Tests
{
	public class GlyphEditorTests
	{
		[Fact]
		public void GlyphStateCopiesAnotherStatesImageFromItsSelectImageMenu()
		{
			using (var form = new GlyphInfoEditorForm(new StandardGlyphInfo(GlyphType.CheckBox)))
			{
				form.Show();
				// Handles the messages queued by Show before the editors are read.
				Application.DoEvents();

				// A check box glyph has three check states of five looks each, drawn from the glyph.
				Assert.Equal(15, form.Editors.Count);
				GlyphImageEditor normal = null, mouseOver = null;
				foreach (GlyphImageEditor editor in form.Editors)
				{
					if (editor.ButtonState == UIElementButtonState.Checked) normal = editor;
					if (editor.ButtonState == (UIElementButtonState.Checked | UIElementButtonState.MouseOver)) mouseOver = editor;
				}
				Assert.Equal(GlyphInfoBase.DefaultGlyphSize, normal.Image.Size);
				// A new 13 by 13 bitmap, so Assert.Same below passes only if the copy assigns this
				// very instance rather than a clone.
				var red = new Bitmap(13, 13);
				using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
				mouseOver.Image = red;

				// The checked-normal editor's "Select Image" menu: its own look can't be copied; copying
				// the mouse-over look takes that editor's image.
				var manager = (UltraToolbarsManager)typeof(GlyphImageEditor).GetField("ultraToolbarsManager1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(normal);
				manager.ShowPopup("Select Image");
				ToolStripMenuItem copyFrom = null;
				foreach (ToolStripItem item in manager.ActivePopup.Items)
					if (item.Text == "Copy From") copyFrom = (ToolStripMenuItem)item;
				// Entry 0 is the checked-normal look, which is this editor's own, so it is
				// disabled.
				Assert.False(copyFrom.DropDownItems[0].Enabled);
				Assert.Equal("MouseOver", copyFrom.DropDownItems[1].Text);
				copyFrom.DropDownItems[1].PerformClick();
				Assert.Same(red, normal.Image);
				manager.ActivePopup.Close();
			}
		}

		[Fact]
		public void ImageEditorKeepsPaintedPixelsOnlyWhenAccepted()
		{
			using (var editor = new CustomizeDialogImageEditor(new Size(4, 4), true))
			{
				editor.Show();
				editor.PaintColor = Color.Blue;
				editor.SetPixel(new Point(1, 2), false);
				Assert.False(editor.IsModified);
				// The new image starts transparent, so alpha is 0 until Accept takes the painted
				// pixel.
				Assert.Equal(0, ((Bitmap)editor.Image).GetPixel(1, 2).A);
				editor.Accept();
				Assert.True(editor.IsModified);
				Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)editor.Image).GetPixel(1, 2).ToArgb());
			}
		}
	}
}
