using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Documents.Reports.Report.Table;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.UltraWebGrid.DocumentExport;
using Xunit;

namespace Web.Tests
{
	public class WebFormsExportTests
	{
		/// <summary>
		/// Reads the PDF bytes as ISO-8859-1, one character per byte, so text operators such as
		/// "(keep) Tj" can be searched as plain strings.
		/// </summary>
		private static string Publish(Report report)
		{
			var stream = new MemoryStream();
			report.Publish(stream, FileFormat.PDF);
			return Encoding.GetEncoding("ISO-8859-1").GetString(stream.ToArray());
		}

		[Fact]
		public void RowExportingHandler_CancelsTheRowsExport()
		{
			var grid = new UltraWebGrid();
			grid.Rows.Add(new UltraGridRow(new object[] { "keep", 1 }));
			grid.Rows.Add(new UltraGridRow(new object[] { "drop", 2 }));
			var report = new Report();
			ISection section = report.AddSection();
			var exporter = new UltraWebGridDocumentExporter();
			ITable rowsTable = null;
			MarginRowExportingEventArgs margin = null;
			// Records the table each row is exported into and cancels only the row whose first
			// cell reads "drop". The margin-row checks below compare against that table.
			exporter.RowExporting += (s, e) => { rowsTable = e.ContainingTable; e.Cancel = e.GridRow.Cells[0].Text == "drop"; };
			exporter.MarginRowExporting += (s, e) => margin = e;

			exporter.Export(grid, section);
			string pdf = Publish(report);

			Assert.Contains("(keep) Tj", pdf);
			Assert.Contains("(1) Tj", pdf);
			Assert.DoesNotContain("(drop)", pdf);
			Assert.Same(grid.Rows, margin.Rows);
			Assert.Same(rowsTable, margin.ContainingTable);
		}

		[Fact]
		public void Table_FlowsOntoNewPages_HeaderOnlyOnFirstUnlessRepeated()
		{
			// Builds the same report twice. Without Repeat the header text is drawn on the first
			// page only; with it, on both pages.
			foreach (bool repeat in new[] { false, true })
			{
				var report = new Report();
				ISection section = report.AddSection();
				ISectionHeader header = section.AddHeader();
				header.Repeat = repeat;
				header.Height = 50;
				var headerGrid = header.AddGrid(0, 0);
				headerGrid.AddColumn();
				headerGrid.AddRow().AddCell().AddText().AddContent("Head");
				ITable table = section.AddTable();
				for (int i = 0; i < 60; i++)
					table.AddRow().AddCell().AddText().AddContent("row " + i);

				string pdf = Publish(report);

				// Letter portrait, 36pt margins: 720pt of room, rows 16pt high.
				Assert.Contains("/Count 2", pdf);
				Assert.Equal(repeat ? 2 : 1, Regex.Matches(pdf, "\\(Head\\) Tj").Count);
				Assert.Equal(60, Regex.Matches(pdf, "\\(row \\d+\\) Tj").Count);
			}
		}
	}
}
