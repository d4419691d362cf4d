namespace Infragistics.Documents.Reports.Report.Text
{
    /// <summary>
    /// The look of a text: its font and the brush it is filled with.
    /// </summary>
    public class Style
    {
        public Graphics.Font Font { get; set; } = new Graphics.Font( "Helvetica", 10 );

        public Graphics.Brush Brush { get; set; } = Graphics.Brushes.Black;
    }
}
