using System.Drawing;
using System.Drawing.Printing;
using Infragistics.Win.Printing;
using Xunit;

namespace Win.Tests
{
	public class MiscPrintPreviewTests
	{
		[Fact]
		public void PreviewControllerCollectsOnePageImagePerPrintedPageUpToTheMaximum()
		{
			int printed = 0;
			using (var document = new PrintDocument())
			{
				document.PrintPage += (s, e) =>
				{
					printed++;
					e.Graphics.DrawString("page " + printed, SystemFonts.DefaultFont, Brushes.Black, e.MarginBounds.Location);
					e.HasMorePages = true;   // the document would go on forever; the controller's maximum stops it
				};
				// The controller stops the document after page 3 even though every call sets
				// HasMorePages.
				var controller = new UltraPrintPreviewController { MaximumPageNumber = 3 };
				document.PrintController = controller;

				document.Print();

				Assert.Equal(3, printed);
				Assert.Equal(3, controller.PreviewPages.Count);
				for (int i = 0; i < 3; i++)
				{
					Assert.Equal(i + 1, controller.PreviewPages[i].PageNumber);
					Assert.NotNull(controller.PreviewPages[i].Image);
				}
				// All three pages share one document's page settings.
				Assert.True(controller.PreviewPages.AllPagesHaveSameSize);
				Assert.True(controller.PreviewPages.AllPagesHaveSameMargins);
			}
		}
	}
}
