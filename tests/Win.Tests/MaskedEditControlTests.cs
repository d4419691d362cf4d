using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;
using Xunit;

namespace Win.Tests
{
	// The masked edit control shown in a form under Xvfb, typed into through its own key handlers.
	public class MaskedEditControlTests
	{
		[Fact]
		public void TypedCharactersFillTheMaskAndAreDrawn()
		{
			using (var host = new Form { ClientSize = new Size(240, 60) })
			{
				var edit = new UltraMaskedEdit { InputMask = "(###) ###-####", Bounds = new Rectangle(10, 10, 200, 24) };
				host.Controls.Add(edit);
				host.Show();
				Application.DoEvents();

				// Literals are passed over; a letter fits no digit place and is dropped.
				ImageEditorControlTests.Type(edit, "5551a234");
				Assert.Equal("(555) 123-4", edit.Text);

				// Backspace goes through the key mappings to the control's action.
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(edit, new object[] { new KeyEventArgs(Keys.Back) });
				Assert.Equal("(555) 123-", edit.Text);
				Assert.Equal(10, edit.SelectionStart);

				// The elements lay out a place for each shown character and draw the text.
				using (var bitmap = new Bitmap(edit.Width, edit.Height))
				{
					edit.DrawToBitmap(bitmap, new Rectangle(Point.Empty, edit.Size));
					var chars = edit.UIElement.GetDescendant(typeof(SectionUIElement)).ChildElements;
					Assert.NotEmpty(chars);
					bool dark = false;
					for (int x = 3; x < bitmap.Width - 3 && !dark; x++)
						for (int y = 3; y < bitmap.Height - 3 && !dark; y++)
							dark = bitmap.GetPixel(x, y).GetBrightness() < 0.3f;
					Assert.True(dark);
				}
			}
		}
	}
}
