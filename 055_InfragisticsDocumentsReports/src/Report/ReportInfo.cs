using System;

namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// The document properties of a report, written into the document information of the file.
    /// </summary>
    public class ReportInfo
    {
        public string Author { get; set; }

        public string Title { get; set; }

        public DateTime Created { get; set; }
    }
}
