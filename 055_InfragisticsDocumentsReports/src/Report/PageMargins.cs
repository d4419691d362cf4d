namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// The margins of a page's content: left, top, right and bottom, in points.
    /// </summary>
    public class PageMargins : Margins
    {
        public PageMargins( float left, float top, float right, float bottom )
            : base( left, top, right, bottom )
        {
        }
    }
}
