using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.Printing;
using Xunit;

namespace Win.Tests
{
	public class MiscPrintPreviewDialogTests
	{
		/// <summary>
		/// The handlers are taken from Control, and Invoke dispatches virtually, so the thumbnail's
		/// overrides run.
		/// </summary>
		static void Click(Control control, Point point)
		{
			var e = new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
			typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
		}

		[Fact]
		public void PreviewDialogShowsTheDocumentsPagesWithThumbnailsAndZooms()
		{
			int printed = 0;
			using (var document = new PrintDocument())
			using (var dialog = new UltraPrintPreviewDialog { Document = document })
			{
				document.PrintPage += (s, e) =>
				{
					printed++;
					e.Graphics.FillRectangle(Brushes.Black, e.MarginBounds.X, e.MarginBounds.Y, 200, 100);
					// Exactly three pages, since the third call sets HasMorePages to false.
					e.HasMorePages = printed < 3;
				};
				dialog.Show();
				Application.DoEvents();

				UltraPrintPreviewControl preview = dialog.PrintPreviewControl;
				Assert.Equal(3, preview.PageCount);
				var pages = preview.GetPageRects();
				Assert.Equal(new[] { 1, 2, 3 }, pages.Select(p => p.Key.PageNumber).ToArray());
				Rectangle first = pages[0].Value;
				Assert.True(pages[1].Value.Top > first.Bottom);

				using (var bitmap = new Bitmap(preview.Width, preview.Height))
				{
					preview.DrawToBitmap(bitmap, new Rectangle(Point.Empty, preview.Size));
					Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(first.X + 10, first.Y + 10).ToArgb());     // the paper
					// Margins are in hundredths of an inch, so 0.96 turns them into pixels at 96
					// dpi, with a margin of 100 giving 96. The 20-pixel step lands inside the 200
					// by 100 black rectangle.
					Point ink = new Point(first.X + (int)(pages[0].Key.MarginBounds.X * 0.96) + 20, first.Y + (int)(pages[0].Key.MarginBounds.Y * 0.96) + 20);
					Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(ink.X, ink.Y).ToArgb());               // what the page printed
					Assert.Equal(SystemColors.ControlDark.ToArgb(), bitmap.GetPixel(first.X - 6, first.Y + 10).ToArgb());
				}

				// The thumbnails: all three pages fitted to the thumbnail's width.
				var thumbnails = dialog.PrintPreviewThumbnail.GetPageRects();
				Assert.Equal(3, thumbnails.Count);
				// Each thumbnail page is fitted to the thumbnail's width, less at least 20 pixels.
				Assert.True(thumbnails[0].Value.Width <= dialog.PrintPreviewThumbnail.Width - 20);

				// Zoom in through the dialog's button: the pages grow by the zoom step.
				dialog.ToolStrip.Items[0].PerformClick();
				Assert.Equal(1.25, preview.Zoom, 3);
				// One pixel either way allows for rounding the scaled width.
				Assert.InRange(preview.GetPageRects()[0].Value.Width, (int)(first.Width * 1.25) - 1, (int)(first.Width * 1.25) + 1);

				// A click on the third thumbnail scrolls the preview to page 3.
				Assert.Equal(1, preview.CurrentPage);
				Rectangle third = dialog.PrintPreviewThumbnail.GetPageRects()[2].Value;
				Click(dialog.PrintPreviewThumbnail, new Point(third.X + third.Width / 2, third.Y + third.Height / 2));
				Assert.Equal(3, preview.CurrentPage);
				// Scrolled so that page 3's top sits 10 pixels below the top of the page area.
				Assert.Equal(preview.PageAreaRect.Y + 10, preview.GetPageRects()[2].Value.Y);
				dialog.Close();
			}
		}

		[Fact]
		public void ArrowKeyInTheThumbnailMovesThePreviewToTheNextPage()
		{
			int printed = 0;
			using (var document = new PrintDocument())
			using (var dialog = new UltraPrintPreviewDialog { Document = document })
			{
				// Two pages, so Right from page 1 has a next page.
				document.PrintPage += (s, e) => e.HasMorePages = ++printed < 2;
				dialog.Show();
				Application.DoEvents();

				typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(dialog.PrintPreviewThumbnail, new object[] { new KeyEventArgs(Keys.Right) });
				Assert.Equal(2, dialog.PrintPreviewControl.CurrentPage);
				dialog.Close();
			}
		}
	}
}
