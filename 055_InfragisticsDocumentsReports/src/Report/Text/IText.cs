using System;
using System.Collections.Generic;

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

        void AddRichContent( string markup );

        Graphics.Size Measure();
    }

    internal class TextElement : Element, IText
    {
        private string _content = "";

        // The runs of rich content; null while the text holds plain content only.
        private List<RichRun> _runs;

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

        /// <summary>
        /// Appends rich content (bold, italic, underlined, coloured and sized text, links, images
        /// and line breaks, in the markup RichContentParser reads) to what the block holds.
        /// </summary>
        public void AddRichContent( string markup )
        {
            if ( _runs == null )
            {
                _runs = new List<RichRun>();
                if ( _content.Length > 0 )
                    RichContentParser.Parse( _content.Replace( "<", "&lt;" ).Replace( "\r\n", "<br/>" ).Replace( "\n", "<br/>" ), Style, _runs );
            }
            RichContentParser.Parse( markup, Style, _runs );
        }

        /// <summary>
        /// The size of the text laid out with no width limit.
        /// </summary>
        public Graphics.Size Measure()
        {
            return new Graphics.Size( MeasureWidth( float.MaxValue ), MeasureHeight( float.MaxValue ) );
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
            if ( _runs != null )
            {
                if ( AlignmentOffset.Of( Alignment.Horizontal, width ) != 0 )
                    return width;
                float widest = 0;
                foreach ( List<RichRun> line in RichLayout.Lines( _runs, width - Paddings.Left - Paddings.Right ) )
                    widest = Math.Max( widest, RichLayout.LineWidth( line ) );
                return Math.Min( width, widest + Paddings.Left + Paddings.Right );
            }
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
            if ( _runs != null )
            {
                float height = Paddings.Top + Paddings.Bottom;
                foreach ( List<RichRun> line in RichLayout.Lines( _runs, width - Paddings.Left - Paddings.Right ) )
                    height += RichLayout.LineHeight( line );
                return height;
            }
            return Lines.Length * LineHeight + Paddings.Top + Paddings.Bottom;
        }

        /// <summary>
        /// Each line is placed across the block by the text's horizontal alignment.
        /// </summary>
        internal override void Draw( PageCanvas canvas, float x, float y, float width, float height )
        {
            float inner = width - Paddings.Left - Paddings.Right;
            float top = y + Paddings.Top;
            if ( _runs != null )
            {
                DrawRuns( canvas, x + Paddings.Left, top, inner );
                return;
            }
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

        /// <summary>
        /// Draws the rich lines: words in their face, size and colour on a common baseline,
        /// underlined words and links with a line under them, links as link areas of the page,
        /// images standing on the baseline.
        /// </summary>
        private void DrawRuns( PageCanvas canvas, float x, float top, float inner )
        {
            foreach ( List<RichRun> line in RichLayout.Lines( _runs, inner ) )
            {
                float lineHeight = RichLayout.LineHeight( line );
                float textHeight = 0;
                foreach ( RichRun run in line )
                    if ( run.Image == null )
                        textHeight = Math.Max( textHeight, run.Height );
                float left = x + AlignmentOffset.Of( Alignment.Horizontal, inner - RichLayout.LineWidth( line ) );
                foreach ( RichRun run in line )
                {
                    if ( run.LineBreak )
                        continue;
                    if ( run.Image != null )
                    {
                        canvas.Image( run.Image, left, top + lineHeight - run.ImageHeight, run.ImageWidth, run.ImageHeight );
                        if ( run.Link != null )
                            canvas.Link( left, top + lineHeight - run.ImageHeight, run.ImageWidth, run.ImageHeight, run.Link );
                        left += run.ImageWidth;
                        continue;
                    }
                    if ( run.Text.Trim().Length == 0 )
                    {
                        left += run.Width;
                        continue;
                    }
                    float runTop = top + lineHeight - textHeight;
                    canvas.Text( left, runTop, run.Size, run.Text.TrimEnd( ' ' ), run.Bold, run.Italic, run.Color );
                    float wordWidth = FontMetrics.Measure( run.Text.TrimEnd( ' ' ), run.Size );
                    if ( run.Underline || run.Link != null )
                        canvas.Line( left, runTop + run.Size * ( FontMetrics.Ascent + 0.1f ), left + wordWidth, new Graphics.Pen( run.Color, run.Size / 16 ) );
                    if ( run.Link != null )
                        canvas.Link( left, runTop, wordWidth, run.Height, run.Link );
                    left += run.Width;
                }
                top += lineHeight;
            }
        }
    }
}
