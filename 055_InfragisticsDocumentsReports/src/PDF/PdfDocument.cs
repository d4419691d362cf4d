namespace Infragistics.Documents.Reports.PDF
{
    /// <summary>
    /// The PDF document the objects are part of.
    /// </summary>
    internal class PdfDocument
    {
    }
}
