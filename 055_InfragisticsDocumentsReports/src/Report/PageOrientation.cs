namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// The orientation of the pages of a section. Landscape swaps the width and height of the page size.
    /// </summary>
    public enum PageOrientation
    {
        Portrait,
        Landscape
    }
}
