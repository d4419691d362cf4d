namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// The file format a report is published in.
    /// </summary>
    public enum FileFormat
    {
        PDF,
        XPS
    }
}
