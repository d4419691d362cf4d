using System.Drawing;
using System.IO;
using System.Text;
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.PDF;
using Xunit;

namespace Core.Tests
{
	public class DocumentsReportsTests
	{
		/// <summary>
		/// A minimal atom with fixed output, so only the header and endobj framing around it
		/// varies.
		/// </summary>
		private class Content : Infragistics.Documents.Reports.PDF.Atoms.IAtom
		{
			public void Write(Writer writer) { writer.Write("<< /Type /Catalog >>"); }
		}

		/// <summary>
		/// With no using System in this file, Object resolves to the PDF object type. Adding that
		/// using would make the name ambiguous.
		/// </summary>
		private static string Written(Object pdfObject)
		{
			var stream = new MemoryStream();
			pdfObject.Write(new Writer(stream));
			return Encoding.ASCII.GetString(stream.ToArray());
		}

		[Fact]
		public void PdfObjectWritesHeaderContentAndEndobj()
		{
			Assert.Equal("7 0 obj\n<< /Type /Catalog >>\nendobj\n", Written(new Object(new Content()) { Id = 7 }));
			// With no content the body is empty, which leaves a blank line between the header and
			// endobj.
			Assert.Equal("12 0 obj\n\nendobj\n", Written(new Object { Id = 12 }));
		}

		private class BitmapGraphics : IGraphics
		{
			public System.Drawing.Image Surface { get; } = new Bitmap(10, 10);
		}

		[Fact]
		public void GraphicsProxyDrawsOntoTheReportGraphics()
		{
			var target = new BitmapGraphics();
			using (Graphics graphics = GraphicsProxyFactory.CreateGraphics(target))
			{
				graphics.FillRectangle(System.Drawing.Brushes.Red, 0, 0, 5, 5);
			}
			Bitmap surface = (Bitmap)target.Surface;
			Assert.Equal(Color.Red.ToArgb(), surface.GetPixel(2, 2).ToArgb());
			// Outside the 5x5 fill, the new ARGB bitmap keeps its transparent start value, so
			// alpha is 0.
			Assert.Equal(0, surface.GetPixel(8, 8).A);
		}
	}
}
