namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// The size of a page in points (1/72 inch), in portrait orientation.
    /// </summary>
    public class PageSize
    {
        public PageSize( float width, float height )
        {
            Width = width;
            Height = height;
        }

        public float Width { get; private set; }

        public float Height { get; private set; }
    }

    /// <summary>
    /// The usual page sizes.
    /// </summary>
    public static class PageSizes
    {
        public static PageSize Letter { get { return new PageSize( 612, 792 ); } }

        public static PageSize A4 { get { return new PageSize( 595, 842 ); } }
    }
}
