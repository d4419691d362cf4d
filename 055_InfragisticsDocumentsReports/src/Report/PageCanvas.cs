using System.Collections.Generic;
using System.Text;
using Infragistics.Documents.Reports.PDF.Atoms;

namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// One page being drawn: the PDF content operators and the images they show. Positions are
    /// given from the top left corner of the page and turned into PDF's bottom-up coordinates.
    /// </summary>
    internal class PageCanvas
    {
        internal readonly StringBuilder Content = new StringBuilder();
        internal readonly List<Graphics.Image> Images = new List<Graphics.Image>();

        /// <summary>
        /// The link areas of the page (in PDF coordinates: left, bottom, right, top) and the
        /// addresses they go to.
        /// </summary>
        internal readonly List<KeyValuePair<float[], string>> Links = new List<KeyValuePair<float[], string>>();

        internal PageCanvas( float width, float height )
        {
            Width = width;
            Height = height;
        }

        internal float Width { get; private set; }

        internal float Height { get; private set; }

        /// <summary>
        /// Shows one line of text in Helvetica; y is the top of the line.
        /// </summary>
        internal void Text( float x, float y, float size, string text )
        {
            float baseline = Height - y - size * FontMetrics.Ascent;
            Content.Append( "BT /F1 " ).Append( Number.Format( size ) ).Append( " Tf " )
                .Append( Number.Format( x ) ).Append( ' ' ).Append( Number.Format( baseline ) ).Append( " Td " )
                .Append( Literal.Escape( text ) ).Append( " Tj ET\n" );
        }

        /// <summary>
        /// Shows one run of text in one of the Helvetica faces (F1 regular, F2 bold, F3 oblique,
        /// F4 bold oblique) and a colour; y is the top of the line.
        /// </summary>
        internal void Text( float x, float y, float size, string text, bool bold, bool italic, System.Drawing.Color color )
        {
            float baseline = Height - y - size * FontMetrics.Ascent;
            int face = 1 + ( bold ? 1 : 0 ) + ( italic ? 2 : 0 );
            Content.Append( "BT " ).Append( ToPdf( color ) ).Append( " rg /F" ).Append( face ).Append( ' ' ).Append( Number.Format( size ) ).Append( " Tf " )
                .Append( Number.Format( x ) ).Append( ' ' ).Append( Number.Format( baseline ) ).Append( " Td " )
                .Append( Literal.Escape( text ) ).Append( " Tj ET\n" );
        }

        /// <summary>
        /// The PDF operands of a colour (0 to 1 for each of red, green and blue).
        /// </summary>
        private static string ToPdf( System.Drawing.Color color )
        {
            return Number.Format( color.R / 255f ) + " " + Number.Format( color.G / 255f ) + " " + Number.Format( color.B / 255f );
        }

        /// <summary>
        /// Strokes a horizontal line from (x, y) to (right, y) with the pen.
        /// </summary>
        internal void Line( float x, float y, float right, Graphics.Pen pen )
        {
            Content.Append( "q " ).Append( ToPdf( pen.Color ) ).Append( " RG " ).Append( Number.Format( pen.Width ) ).Append( " w " )
                .Append( Number.Format( x ) ).Append( ' ' ).Append( Number.Format( Height - y ) ).Append( " m " )
                .Append( Number.Format( right ) ).Append( ' ' ).Append( Number.Format( Height - y ) ).Append( " l S Q\n" );
        }

        /// <summary>
        /// Makes the box whose top left corner is (x, y) a link to the address.
        /// </summary>
        internal void Link( float x, float y, float width, float height, string uri )
        {
            Links.Add( new KeyValuePair<float[], string>( new[] { x, Height - y - height, x + width, Height - y }, uri ) );
        }

        /// <summary>
        /// Shows an image scaled into the box whose top left corner is (x, y).
        /// </summary>
        internal void Image( Graphics.Image image, float x, float y, float width, float height )
        {
            int index = Images.IndexOf( image );
            if ( index < 0 )
            {
                Images.Add( image );
                index = Images.Count - 1;
            }
            Content.Append( "q " ).Append( Number.Format( width ) ).Append( " 0 0 " ).Append( Number.Format( height ) ).Append( ' ' )
                .Append( Number.Format( x ) ).Append( ' ' ).Append( Number.Format( Height - y - height ) )
                .Append( " cm /Im" ).Append( index + 1 ).Append( " Do Q\n" );
        }
    }

    /// <summary>
    /// The widths of Helvetica's characters (in 1/1000 of the font size), for measuring text.
    /// </summary>
    internal static class FontMetrics
    {
        internal const float Ascent = 0.718f;

        internal const float LineSpacing = 1.2f;

        // Characters 32 to 126.
        private static readonly short[] Widths =
        {
            278, 278, 355, 556, 556, 889, 667, 191, 333, 333, 389, 584, 278, 333, 278, 278,
            556, 556, 556, 556, 556, 556, 556, 556, 556, 556, 278, 278, 584, 584, 584, 556,
            1015, 667, 667, 722, 722, 667, 611, 778, 722, 278, 500, 667, 556, 833, 722, 778,
            667, 778, 722, 667, 611, 722, 667, 944, 667, 667, 611, 278, 278, 278, 469, 556,
            333, 556, 556, 500, 556, 556, 278, 556, 556, 222, 222, 500, 222, 833, 556, 556,
            556, 556, 333, 500, 278, 556, 500, 722, 500, 500, 500, 334, 260, 334, 584
        };

        internal static float Measure( string text, float size )
        {
            float units = 0;
            foreach ( char c in text )
                units += c >= 32 && c <= 126 ? Widths[c - 32] : 556;
            return units * size / 1000;
        }
    }
}
