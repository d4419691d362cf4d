using System.Collections.Generic;

namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// A piece of report content that can be measured and drawn onto a page.
    /// </summary>
    internal abstract class Element
    {
        /// <summary>
        /// The width the content takes when given the room of <paramref name="width"/> points.
        /// </summary>
        internal abstract float MeasureWidth( float width );

        /// <summary>
        /// The height the content takes when it is <paramref name="width"/> points wide.
        /// </summary>
        internal abstract float MeasureHeight( float width );

        /// <summary>
        /// Draws the content into the box whose top left corner is (x, y).
        /// </summary>
        internal abstract void Draw( PageCanvas canvas, float x, float y, float width, float height );
    }

    /// <summary>
    /// Content elements stacked from top to bottom in the order they were added.
    /// </summary>
    internal class Contents : List<Element>
    {
        internal float MeasureWidth( float width )
        {
            float max = 0;
            foreach ( Element element in this )
                max = System.Math.Max( max, element.MeasureWidth( width ) );
            return max;
        }

        internal float MeasureHeight( float width )
        {
            float sum = 0;
            foreach ( Element element in this )
                sum += element.MeasureHeight( width );
            return sum;
        }

        /// <summary>
        /// Draws the stack into the box: the whole stack is placed by the vertical alignment, each
        /// element across the width by the horizontal alignment.
        /// </summary>
        internal void Draw( PageCanvas canvas, float x, float y, float width, float height, ContentAlignment alignment )
        {
            float top = y + AlignmentOffset.Of( alignment.Vertical, height - MeasureHeight( width ) );
            foreach ( Element element in this )
            {
                float w = element.MeasureWidth( width );
                float h = element.MeasureHeight( width );
                element.Draw( canvas, x + AlignmentOffset.Of( alignment.Horizontal, width - w ), top, w, h );
                top += h;
            }
        }
    }
}
