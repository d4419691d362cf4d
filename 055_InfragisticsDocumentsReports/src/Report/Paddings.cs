namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// Room kept free inside an element around its content, in points.
    /// </summary>
    public class Paddings
    {
        public Paddings( float all )
            : this( all, all )
        {
        }

        public Paddings( float horizontal, float vertical )
        {
            // Left and right share the horizontal value, top and bottom the vertical: Paddings( 4,
            // 2 ) gives left 4, top 2, right 4, bottom 2.
            Left = Right = horizontal;
            Top = Bottom = vertical;
        }

        public float Left { get; set; }

        public float Top { get; set; }

        public float Right { get; set; }

        public float Bottom { get; set; }

        internal Paddings Clone()
        {
            // The copy is a separate instance, so changing it leaves this one as it was.
            Paddings copy = new Paddings( 0 );
            copy.Left = Left;
            copy.Top = Top;
            copy.Right = Right;
            copy.Bottom = Bottom;
            return copy;
        }
    }
}
