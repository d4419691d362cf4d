using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraMessageBox;
using Xunit;

namespace Win.Tests
{
	public class CoreMessageBoxTests
	{
		static IEnumerable<UIElement> Descendants(UIElement element)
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
			control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		// Runs the action on the message box dialog once it shows (polled for up to 10 s by a timer, as the
		// modal Show that follows runs the loop).
		static void WhenTheDialogShows(Action<Form> action)
		{
			var timer = new Timer { Interval = 200 };
			int ticks = 0;
			timer.Tick += (s, e) =>
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxDialog" && f.Visible);
				if (dialog == null && ++ticks <= 50)
					return;
				timer.Stop();
				if (dialog != null)
					action(dialog);
			};
			timer.Start();
		}

		[Fact]
		public void ShowShowsTheDialogAndReturnsTheResultOfTheButtonClicked()
		{
			string caption = null;
			MessageBoxButtonType[] buttons = null;
			bool iconDrawn = false;
			WhenTheDialogShows(dialog =>
			{
				caption = dialog.Text;
				MessageBoxControl control = dialog.Controls.OfType<MessageBoxControl>().Single();
				control.Update();
				UIElement main = ((IUltraControlElement)control).MainUIElement;
				main.VerifyChildElements(true);
				var elements = Descendants(main).ToList();
				buttons = elements.OfType<MessageBoxButtonUIElement>().Select(b => b.MessageBoxButtonType).ToArray();
				iconDrawn = elements.Any(el => el.GetType().GetProperty("Image", typeof(Image))?.GetValue(el) != null);

				// Press and release the mouse over the No button, as the user would.
				Rectangle rect = elements.OfType<MessageBoxButtonUIElement>().Single(b => b.MessageBoxButtonType == MessageBoxButtonType.NO).Rect;
				var at = new MouseEventArgs(MouseButtons.Left, 1, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0);
				Raise(control, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, at.X, at.Y, 0));
				Raise(control, "OnMouseDown", at);
				Raise(control, "OnMouseUp", at);
				Raise(control, "OnClick", at);
			});

			DialogResult result = UltraMessageBoxManager.Show("Save the changes to the picture?", "Image Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

			Assert.Equal("Image Editor", caption);
			Assert.Equal(new[] { MessageBoxButtonType.YES, MessageBoxButtonType.NO }, buttons);
			Assert.True(iconDrawn);
			Assert.Equal(DialogResult.No, result);
		}

		// Formatted text with the icon: the icon is drawn at the size the metrics laid the area out with.
		[Fact]
		public void FormattedTextKeepsTheIconAtItsLaidOutSize()
		{
			ImageAndFormattedTextUIElementEx content = null;
			WhenTheDialogShows(dialog =>
			{
				UIElement main = ((IUltraControlElement)dialog.Controls.OfType<MessageBoxControl>().Single()).MainUIElement;
				main.VerifyChildElements(true);
				content = Descendants(main).OfType<ImageAndFormattedTextUIElementEx>().FirstOrDefault(el => el.Image != null);
				dialog.Close();
			});

			UltraMessageBoxManager.Show(new UltraMessageBoxInfo { TextFormatted = "Save the <b>changes</b>?", Icon = MessageBoxIcon.Question });

			Assert.NotNull(content);
			Assert.Equal(content.Image.Size, content.ScaledImageSize);
		}
	}
}
