using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;
using DocumentFormat.OpenXml.Wordprocessing;
using WordDocumentWriter = Infragistics.Documents.Word.WordDocumentWriter;
using WordDocumentWriterState = Infragistics.Documents.Word.WordDocumentWriterState;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraWinFormattedText.WordWriter;
using Xunit;

namespace Win.Tests
{
	public class WordWriterTests
	{
		[Fact]
		public void TheEditorsFormattedTextIsWrittenToAValidDocxWithItsBoldItalicLinkAndListRuns()
		{
			using (var form = new Form())
			using (var editor = new UltraFormattedTextEditorBase { Size = new System.Drawing.Size(300, 100) })
			using (var writer = new UltraFormattedTextWordWriter())
			using (var stream = new MemoryStream())
			{
				editor.Value = "<p><b>Bold</b> <i>italic</i> <a href=\"http://127.0.0.1/docs\" title=\"Docs\">link</a></p><p><ul><li>One</li><li>Two</li></ul></p>";
				form.Controls.Add(editor);
				form.Show();
				Application.DoEvents();

				int ended = 0;
				writer.ExportEnded += (s, e) => ended++;
				writer.Export(editor, stream);
				Assert.Equal(1, ended);

				stream.Position = 0;
				using (var document = WordprocessingDocument.Open(stream, false))
				{
					Assert.Empty(new OpenXmlValidator().Validate(document));

					Body body = document.MainDocumentPart.Document.Body;
					Run[] runs = body.Descendants<Run>().ToArray();
					Run bold = runs.Single(r => r.InnerText == "Bold");
					Assert.True(bold.RunProperties.Bold.Val == null || bold.RunProperties.Bold.Val.Value);
					Assert.Null(bold.RunProperties.Italic);
					Run italic = runs.Single(r => r.InnerText == "italic");
					Assert.True(italic.RunProperties.Italic.Val == null || italic.RunProperties.Italic.Val.Value);
					Assert.Null(italic.RunProperties.Bold);

					Hyperlink link = body.Descendants<Hyperlink>().Single();
					Assert.Equal("link", link.InnerText);
					Assert.Equal("Docs", link.Tooltip.Value);
					Assert.Equal("http://127.0.0.1/docs", document.MainDocumentPart.HyperlinkRelationships.Single(r => r.Id == link.Id.Value).Uri.ToString());

					Assert.Contains(runs, r => r.InnerText == "One");
					Assert.Contains(runs, r => r.InnerText == "Two");

					// A paragraph with no alignment of its own is written left aligned.
					Paragraph first = body.Elements<Paragraph>().First(p => p.InnerText.Contains("Bold"));
					Assert.Equal(JustificationValues.Left, first.ParagraphProperties.Justification.Val.Value);
				}
			}
		}

		[Fact]
		public void ASecondExportLeavesTheParagraphThatTheCallerOpenedOpen()
		{
			using (var exporter = new UltraFormattedTextWordWriter())
			using (var stream = new MemoryStream())
			{
				WordDocumentWriter writer = WordDocumentWriter.Create(stream);
				writer.StartDocument();
				exporter.Export("<b>One</b>", writer);
				writer.StartParagraph();
				exporter.Export("<b>Two</b>", writer);
				Assert.Equal(WordDocumentWriterState.StartedParagraph, writer.WriterState & WordDocumentWriterState.StartedParagraph);
				writer.EndParagraph();
				writer.EndDocument();
				writer.Close();
			}
		}
	}
}
