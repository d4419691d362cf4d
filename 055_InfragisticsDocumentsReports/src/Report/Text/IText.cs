using System;

namespace Infragistics.Documents.Reports.Report.Text
{
    /// <summary>
    /// A block of text: its lines (split at line breaks) in the style's font size.
    /// </summary>
    public interface IText
    {
        Style Style { get; }

        Paddings Paddings { get; }

        TextAlignment Alignment { get; set; }

        void AddContent( string text );
    }

    internal class TextElement : Element, IText
    {
        private string _content = "";

        public Style Style { get; } = new Style();

        public Paddings Paddings { get; } = new Paddings( 0 );

        public TextAlignment Alignment { get; set; } = TextAlignment.Left;

        /// <summary>
        /// Appends the text to what the block already holds.
        /// </summary>
        public void AddContent( string text )
        {
            _content += text;
        }

        private string[] Lines
        {
            get { return _content.Split( new[] { "\r\n", "\n" }, StringSplitOptions.None ); }
        }

        private float LineHeight
        {
            get { return Style.Font.Size * FontMetrics.LineSpacing; }
        }

        internal override float MeasureWidth( float width )
        {
            // A centred or right-aligned text takes the whole width, its lines placed within it.
            if ( AlignmentOffset.Of( Alignment.Horizontal, width ) != 0 )
                return width;
            float max = 0;
            foreach ( string line in Lines )
                max = Math.Max( max, FontMetrics.Measure( line, Style.Font.Size ) );
            return Math.Min( width, max + Paddings.Left + Paddings.Right );
        }

        internal override float MeasureHeight( float width )
        {
            return Lines.Length * LineHeight + Paddings.Top + Paddings.Bottom;
        }

        /// <summary>
        /// Each line is placed across the block by the text's horizontal alignment.
        /// </summary>
        internal override void Draw( PageCanvas canvas, float x, float y, float width, float height )
        {
            float inner = width - Paddings.Left - Paddings.Right;
            float top = y + Paddings.Top;
            foreach ( string line in Lines )
            {
                if ( line.Length == 0 )
                {
                    top += LineHeight;
                    continue;
                }
                float offset = AlignmentOffset.Of( Alignment.Horizontal, inner - FontMetrics.Measure( line, Style.Font.Size ) );
                canvas.Text( x + Paddings.Left + offset, top, Style.Font.Size, line );
                top += LineHeight;
            }
        }
    }
}
