namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// The horizontal and vertical alignment of content in its room.
    /// </summary>
    public class ContentAlignment
    {
        public ContentAlignment( Alignment horizontal, Alignment vertical )
        {
            Horizontal = horizontal;
            Vertical = vertical;
        }

        public Alignment Horizontal { get; set; }

        public Alignment Vertical { get; set; }
    }
}
