namespace Infragistics.Documents.Reports.Report.Text
{
    /// <summary>
    /// The look of a text: its font.
    /// </summary>
    public class Style
    {
        public Graphics.Font Font { get; set; } = new Graphics.Font( "Helvetica", 10 );
    }
}
