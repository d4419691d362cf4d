using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.GridControls;

namespace IgDocExporterRightAlignedColumn
{
    public partial class _default : System.Web.UI.Page
    {
        /// <summary>
        /// The grid is rebound on every request, postbacks included, so the export always sees the
        /// full data set and the grouping and summary settings.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadGrid();
        }

        private void LoadGrid()
        {
            List<WorkItem> items = new List<WorkItem>
            {
                new WorkItem {ProjectId = "061597-1014", Name = "Baker, Nora T.", Hours = 21.9m},
                new WorkItem {ProjectId = "061597-1014", Name = "Holt, Ivana P.", Hours = 2.5m},
                new WorkItem {ProjectId = "061597-1014", Name = "Ferris, Owen D.", Hours = 5.4m},
                new WorkItem {ProjectId = "061597-1014", Name = "Lindqvist, Tara K.", Hours = 0.1m},
                new WorkItem {ProjectId = "061597-1014", Name = "Moreau, Elsa", Hours = 2.0m},
                new WorkItem {ProjectId = "061597-1011", Name = "Baker, Nora T.", Hours = 6.7m},
                new WorkItem {ProjectId = "061597-1011", Name = "Holt, Ivana P.", Hours = 0.8m},
                new WorkItem {ProjectId = "061597-1011", Name = "Ferris, Owen D.", Hours = 1.1m},
                new WorkItem {ProjectId = "061597-1011", Name = "Moreau, Elsa", Hours = 0.5m},
                new WorkItem {ProjectId = "061597-1010", Name = "Baker, Nora T.", Hours = 9.8m},
                new WorkItem {ProjectId = "061597-1010", Name = "Holt, Ivana P.", Hours = 0.3m},
                new WorkItem {ProjectId = "061597-1010", Name = "Ferris, Owen D.", Hours = 3.4m},
                new WorkItem {ProjectId = "061597-1010", Name = "Lindqvist, Tara K.", Hours = 0.2m},
                new WorkItem {ProjectId = "061597-1010", Name = "Moreau, Elsa", Hours = 0.8m},
                new WorkItem {ProjectId = "061597-1035", Name = "Baker, Nora T.", Hours = 10.8m},
                new WorkItem {ProjectId = "061597-1035", Name = "Holt, Ivana P.", Hours = 2.1m},
                new WorkItem {ProjectId = "061597-1035", Name = "Ferris, Owen D.", Hours = 1.9m},
                new WorkItem {ProjectId = "061597-1035", Name = "Lindqvist, Tara K.", Hours = 0.1m},
                new WorkItem {ProjectId = "061597-1035", Name = "Moreau, Elsa", Hours = 1.0m}
            };

            // Summary rows and grouping by ProjectId are set before DataBind so the bound grid
            // shows one group per project with its totals.
            grid.GridView.Behaviors.SummaryRow.Enabled = true;
            grid.GroupingSettings.GroupedColumns.Add("ProjectId");

            grid.DataSource = items;
            grid.DataBind();
        }

        /// <summary>
        /// Builds the report header first, then lets the exporter append the grid to the same
        /// section, and finally streams the published PDF as a download.
        /// </summary>
        private void ExportToPDF()
        {
            //Create report document
            Infragistics.Documents.Reports.Report.Report reportDoc = new Infragistics.Documents.Reports.Report.Report();
            // These values go into the PDF document properties, not onto the page.
            reportDoc.Info.Author = "Alex Sample";
            reportDoc.Info.Title = "Test";
            reportDoc.Info.Created = DateTime.Now;


            // Create the report sections
            Infragistics.Documents.Reports.Report.Section.ISection section1 = reportDoc.AddSection();
            section1.PageOrientation = Infragistics.Documents.Reports.Report.PageOrientation.Landscape;
            section1.PageAlignment.Horizontal = Infragistics.Documents.Reports.Report.Alignment.Center;
            section1.PageAlignment.Vertical = Infragistics.Documents.Reports.Report.Alignment.Middle;
            // Zero section margins and paddings let the header grid span the full page width. The
            // grid body gets its own margins from the exporter below.
            section1.PagePaddings = new Infragistics.Documents.Reports.Report.Paddings(0.0F);
            section1.PageMargins = new Infragistics.Documents.Reports.Report.Margins(0.0F);

            // add the sections header
            Infragistics.Documents.Reports.Report.Section.ISectionHeader header = section1.AddHeader();
            // The header is printed on the first page only.
            header.Repeat = false;
            header.Height = 100;

            Infragistics.Documents.Reports.Report.Grid.IGrid headerGrid = header.AddGrid(0.0F, 0.0F);
            // A relative height of 100 fills the 100-point header.
            headerGrid.Height = new Infragistics.Documents.Reports.Report.RelativeHeight(100); // make grid the height of the header
            // remove all padding and margins to make the header grid table nice
            Infragistics.Documents.Reports.Report.Grid.GridPattern pattern = new Infragistics.Documents.Reports.Report.Grid.GridPattern();
            pattern.Margins = new Infragistics.Documents.Reports.Report.Margins(0);
            pattern.Paddings = new Infragistics.Documents.Reports.Report.Paddings(0);
            headerGrid.ApplyPattern(pattern);
            // define a default cell style for the header
            Infragistics.Documents.Reports.Report.Grid.GridCellPattern defaultHeaderCellPattern = new Infragistics.Documents.Reports.Report.Grid.GridCellPattern();
            defaultHeaderCellPattern.Paddings = new Infragistics.Documents.Reports.Report.Paddings(0,0);
            defaultHeaderCellPattern.Alignment = new Infragistics.Documents.Reports.Report.ContentAlignment(Infragistics.Documents.Reports.Report.Alignment.Near, Infragistics.Documents.Reports.Report.Alignment.Middle);

            // add 3 columns
            Infragistics.Documents.Reports.Report.Grid.IGridColumn headerCol1 = headerGrid.AddColumn();
            Infragistics.Documents.Reports.Report.Grid.IGridColumn headerCol2 = headerGrid.AddColumn();
            Infragistics.Documents.Reports.Report.Grid.IGridColumn headerCol3 = headerGrid.AddColumn();

            // make all columns the same width
            headerCol1.Width = headerCol2.Width = headerCol3.Width = new Infragistics.Documents.Reports.Report.RelativeWidth(33.33f);

            // remove margins from all columns
            headerCol1.Margins.All = headerCol2.Margins.All = headerCol3.Margins.All = 0;

            // add the actual contents of the header, starting with the logo
            Infragistics.Documents.Reports.Report.Grid.IGridRow headerRow = headerGrid.AddRow();
            Infragistics.Documents.Reports.Report.Grid.IGridCell headerCell1 = headerRow.AddCell();
           

            // apply the default header cell style from above to this cell
            defaultHeaderCellPattern.Apply(headerCell1);
            // This cell holds both the logo and the region text, stacked in the order they are
            // added.
            headerCell1.Alignment.Horizontal = Infragistics.Documents.Reports.Report.Alignment.Near;
            headerCell1.Alignment.Vertical = Infragistics.Documents.Reports.Report.Alignment.Middle;

            // Server.MapPath resolves the file against the application root. A missing file fails
            // here, before any response is written.
            Infragistics.Documents.Reports.Graphics.Image logo = new Infragistics.Documents.Reports.Graphics.Image(Server.MapPath("~/logo.png"));
            // add an additional container around the image to override some style properties
            Infragistics.Documents.Reports.Report.IContainer container = headerCell1.AddContainer("LogoContainer");
          
            // force the images left edge to be aligned with the left margin
            container.Alignment.Horizontal = Infragistics.Documents.Reports.Report.Alignment.Near;

            // finally add the image to the container of the cell
            Infragistics.Documents.Reports.Report.IImage image = container.AddImage(logo);


            // add the text contents below the logo
            Infragistics.Documents.Reports.Report.Text.IText headerCell2Text = headerCell1.AddText();
            headerCell2Text.Style.Font.Size = 9;
            headerCell2Text.Paddings.Top = 10;
            // Top vertical alignment keeps the text directly under the logo instead of centering
            // it in the leftover cell height.
            headerCell2Text.Alignment.Vertical = Infragistics.Documents.Reports.Report.Alignment.Top;
            headerCell2Text.AddContent("Region A\r\n\r\nSection A-1");


            Infragistics.Documents.Reports.Report.Grid.IGridCell headerSections = headerRow.AddCell();
            defaultHeaderCellPattern.Apply(headerSections);
            // The middle cell is centered so the title sits between the two logos.
            headerSections.Alignment.Horizontal = Infragistics.Documents.Reports.Report.Alignment.Center;
            headerSections.Alignment.Vertical = Infragistics.Documents.Reports.Report.Alignment.Middle;

            Infragistics.Documents.Reports.Report.Text.IText headerCell3Text = headerSections.AddText();
            headerCell3Text.Alignment = Infragistics.Documents.Reports.Report.TextAlignment.Center;
            // The date uses the server's current culture and clock, not the browser's.
            headerCell3Text.AddContent("ABC Company\r\nFancy Financial Report\r\nAs of " + DateTime.Today.ToShortDateString());


            Infragistics.Documents.Reports.Report.Grid.IGridCell headerCell4 = headerRow.AddCell();
            defaultHeaderCellPattern.Apply(headerCell4);
            // Far alignment pushes the second logo against the right page edge.
            headerCell4.Alignment.Horizontal = Infragistics.Documents.Reports.Report.Alignment.Far;
            headerCell4.Alignment.Vertical = Infragistics.Documents.Reports.Report.Alignment.Middle;

            Infragistics.Documents.Reports.Graphics.Image logo2 = new Infragistics.Documents.Reports.Graphics.Image(Server.MapPath("~/logo2.png"));
            headerCell4.AddImage(logo2);



            string fileName = "report.pdf";
            // Exporting control
            WebDocumentExporter docExporter = new Infragistics.Web.UI.GridControls.WebDocumentExporter();
            docExporter.DownloadName = fileName;
            docExporter.GridRecordItemExporting += docExporter_GridRecordItemExporting;
            // This exports every record in the data source, not only the rows on the visible page.
            docExporter.DataExportMode = DataExportMode.AllDataInDataSource;
            docExporter.Format = Infragistics.Web.UI.GridControls.FileFormat.PDF;
            docExporter.TargetPaperOrientation = Infragistics.Documents.Reports.Report.PageOrientation.Landscape;
            // These margins apply to the exported grid content, since the section itself has zero
            // margins.
            docExporter.Margins = new Infragistics.Documents.Reports.Report.PageMargins(30f, 40f, 30f, 30f);
            docExporter.TargetPaperSize = Infragistics.Documents.Reports.Report.PageSizes.Letter;

            // The grid is appended to the existing section1, so it follows the custom header
            // instead of starting a new document.
            docExporter.Export(this.grid, reportDoc, section1);

            System.IO.MemoryStream theOutputStream = new System.IO.MemoryStream();
            // The report is published into memory first, so Content-Length can be set from the
            // exact byte count.
            reportDoc.Publish(theOutputStream, Infragistics.Documents.Reports.Report.FileFormat.PDF);
            byte[] outStream = theOutputStream.ToArray();

            // Anything already buffered, such as page markup, is cleared so the response body
            // holds only the PDF bytes.
            Response.Clear();
            Response.ClearContent();
            Response.ClearHeaders();
            Response.ContentType = "application/octet-stream";
            Response.AddHeader("Content-Disposition", "attachment;filename=\"" + fileName + "\"");
            Response.AddHeader("Content-Length", outStream.Length.ToString());
            // If the client has already disconnected, the write is skipped.
            if (Response.IsClientConnected)
            {
                Response.OutputStream.Write(outStream, 0, outStream.Length);
                Response.Flush();
            }

            Response.Cache.SetAllowResponseInBrowserHistory(false);
            Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
            Response.Cache.SetNoStore();
            Response.Cache.SetLastModified(DateTime.Now);
            Response.Cache.SetNoServerCaching();
            Response.ExpiresAbsolute = new DateTime(2012, 5, 24);
            // CompleteRequest skips the rest of the pipeline, but the page still renders its
            // markup: suppressing the content keeps it from being sent after the PDF. Unlike
            // Response.End, this does not throw ThreadAbortException.
            Response.SuppressContent = true;
            System.Web.HttpContext.Current.ApplicationInstance.CompleteRequest();

        }

        /// <summary>
        /// Right-aligns numeric cells in the PDF. A cell counts as numeric when its column
        /// CssClass, or failing that its own CssClass, contains "numCol".
        /// </summary>
        protected void docExporter_GridRecordItemExporting(object sender, Infragistics.Web.UI.GridControls.DocumentGridRecordItemExportingEventArgs e)
        {
            string cssClass = e.GridCell.Column.CssClass;
            // The cell's class is only a fallback, used when the column has no class.
            if (string.IsNullOrEmpty(cssClass))
                cssClass = e.GridCell.CssClass;

            // This is a substring test, so any class name containing "numCol" also matches.
            if (cssClass.Contains("numCol"))
            {
                e.CellElement.Alignment.Horizontal = Infragistics.Documents.Reports.Report.Alignment.Far;
            }
        }

        protected void btnExport_Click(object sender, EventArgs e)
        {
            ExportToPDF();
        }
    }
}
