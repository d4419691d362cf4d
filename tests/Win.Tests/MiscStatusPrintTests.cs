using System;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.Printing;
using Xunit;

namespace Win.Tests
{
	public class MiscStatusPrintTests
	{
		/// <summary>
		/// Reads a non-public field declared on the target's runtime type. A renamed field makes
		/// GetField return null and the test throw.
		/// </summary>
		static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}

		[Fact]
		public void StatusControllerPrintsEveryPageThroughTheControllerItWraps()
		{
			int printed = 0;
			using (var document = new PrintDocument())
			{
				document.PrintPage += (s, e) => { printed++; e.HasMorePages = printed < 3; };
				var preview = new UltraPrintPreviewController();
				// Pages printed through the wrapper end up in the wrapped preview controller.
				var controller = new UltraStatusPrintController(preview, "Printing report");
				document.PrintController = controller;

				document.Print();   // Mono reports a non-interactive session, so no status dialog is shown

				Assert.Equal(3, printed);
				Assert.Equal(3, preview.PreviewPages.Count);
				// Null when every page printed without an exception.
				Assert.Null(controller.PrintException);
			}
		}

		[Fact]
		public void StatusDialogShowsThePageAndCancelClosesItWithTheCancelResultTheControllerReads()
		{
			using (var dialog = new UltraStatusPrintDialog())
			{
				dialog.Show();
				int height = dialog.ClientSize.Height;

				dialog.Initialize(2, "report");
				// The message puts the page number before the document name.
				Assert.Equal("Printing page 2 of report", Field<Label>(dialog, "lblMessage").Text);
				// A name this short fits on one line, so the dialog's height is unchanged.
				Assert.Equal(height, dialog.ClientSize.Height);   // a short name fits

				bool closed = false;
				dialog.Closed += (s, e) => closed = true;
				Field<UltraButton>(dialog, "btnCancel").PerformClick();
				Assert.True(closed);
				Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
			}
		}
	}
}
