using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Xunit;

namespace Win.Tests
{
	public class PropertyPageDialogTests
	{
		[Fact]
		public void OkCancelAndApplyShowInsideTheDialogAtItsRightEdge()
		{
			using (var target = new Button())
			using (var dialog = new UltraPropertyPageDialog(target))
			{
				dialog.Show();
				// Pumps messages so the dialog finishes its layout before the button bounds are
				// read.
				Application.DoEvents();
				Rectangle client = dialog.ClientRectangle;
				int right = 0;
				foreach (string text in new[] { "OK", "Cancel", "Apply" })
				{
					Button button = null;
					// The buttons are looked for only one level down, inside the dialog's direct
					// child controls.
					foreach (Control c in dialog.Controls)
						foreach (Control b in c.Controls)
							if (b is Button && b.Text == text)
								button = (Button)b;
					Assert.NotNull(button);
					Rectangle bounds = dialog.RectangleToClient(button.RectangleToScreen(button.ClientRectangle));
					Assert.True(client.Contains(bounds), text + " at " + bounds + " in " + client);
					// Apply is checked last, so `right` ends up holding Apply's right edge.
					right = bounds.Right;
				}
				Assert.True(right > client.Width - 20, "Apply ends near the right edge: " + right);
				dialog.Close();
			}
		}
	}
}
