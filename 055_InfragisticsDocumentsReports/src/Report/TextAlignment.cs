namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// How the lines of a text are aligned within the text. Each of the named alignments is a new
    /// instance, so changing one text's alignment leaves the others alone.
    /// </summary>
    public class TextAlignment
    {
        public TextAlignment( Alignment horizontal, Alignment vertical )
        {
            Horizontal = horizontal;
            Vertical = vertical;
        }

        public static TextAlignment Left { get { return new TextAlignment( Alignment.Left, Alignment.Top ); } }

        public static TextAlignment Center { get { return new TextAlignment( Alignment.Center, Alignment.Top ); } }

        public static TextAlignment Right { get { return new TextAlignment( Alignment.Right, Alignment.Top ); } }

        public static TextAlignment Justify { get { return new TextAlignment( Alignment.Justify, Alignment.Top ); } }

        public Alignment Horizontal { get; set; }

        public Alignment Vertical { get; set; }
    }
}
