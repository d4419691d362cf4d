using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Report.Table;
using Infragistics.Win;
using Utilities = Infragistics.Win.UltraWinGrid.DocumentExport.Utilities;
using Xunit;

namespace Win.Tests
{
	public class GridDocumentExportTests
	{
		[Fact]
		public void FormattedTextWithBoldALinkAndAnImageIsWrittenIntoAReportCellAndItsPdf()
		{
			// A unique temp name, so runs don't collide; the finally deletes the file.
			string imagePath = Path.Combine(Path.GetTempPath(), "cell-image-" + Guid.NewGuid().ToString("N") + ".png");
			using (var bitmap = new Bitmap(4, 3))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
					g.Clear(Color.Red);
				bitmap.Save(imagePath, System.Drawing.Imaging.ImageFormat.Png);
			}
			try
			{
				var report = new Report();
				ITableCell cell = report.AddSection().AddTable().AddRow().AddCell();
				var appearance = new AppearanceData();
				// Navy is (0, 0, 128), written in the PDF as "0 0 0.502 rg" since 128 / 255 ≈
				// 0.502.
				appearance.ForeColor = Color.Navy;
				using (var font = new Font("Arial", 9f))
				{
					string text = "Plain <b>bold</b> <a href=\"http://example.com/page\">a link</a> <img src=\"" + imagePath + "\" width=\"8\" height=\"6\"/>";
					Utilities.BuildFormattedText(text, new Size(200, 40), font, ref appearance, ref cell);
				}

				var stream = new MemoryStream();
				report.Publish(stream, FileFormat.PDF);
				// PDF operators are ASCII text, so the regexes below can find them in this
				// decoding.
				string pdf = Encoding.ASCII.GetString(stream.ToArray());

				// Plain text in Helvetica (F1), the bold word in Helvetica-Bold (F2), both in the appearance's navy.
				Assert.Matches("0 0 0.502 rg /F1 9 Tf [\\d.]+ [\\d.]+ Td \\(Plain\\) Tj", pdf);
				Assert.Matches("/F2 9 Tf [\\d.]+ [\\d.]+ Td \\(bold\\) Tj", pdf);
				Assert.Contains("/BaseFont /Helvetica-Bold", pdf);
				// The link's words, and a link area going to its address.
				Assert.Contains("(a) Tj", pdf);
				Assert.Contains("(link) Tj", pdf);
				// Newlines are replaced so .* can span lines. The Link subtype and the URI may
				// come in either order.
				Assert.Matches("/Subtype /Link.*/URI \\(http://example.com/page\\)|/URI \\(http://example.com/page\\).*/Subtype /Link", pdf.Replace("\n", " "));
				// The image, drawn 8 by 6 points.
				Assert.Matches("q 8 0 0 6 [\\d.]+ [\\d.]+ cm /Im1 Do Q", pdf);
				Assert.Matches("/Width 4", pdf);
			}
			finally
			{
				File.Delete(imagePath);
			}
		}

		[Fact]
		public void ASingleNonBreakingSpaceStaysASpaceInTheRichContent()
		{
			var appearance = new AppearanceData();
			using (var font = new Font("Arial", 9f))
			{
				string markup = Utilities.BuildFormattedText("one&nbsp;two", new Size(200, 40), font, ref appearance);
				// The entity becomes a separate font span holding one space between the two words.
				Assert.Matches(">one</font><font[^>]*> </font><font[^>]*>two</font>", markup);
			}
		}
	}
}
