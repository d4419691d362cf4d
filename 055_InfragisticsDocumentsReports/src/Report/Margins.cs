namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// Room kept free outside an element, in points.
    /// </summary>
    public class Margins
    {
        public Margins( float all )
            : this( all, all, all, all )
        {
        }

        public Margins( float left, float top, float right, float bottom )
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Left { get; set; }

        public float Top { get; set; }

        public float Right { get; set; }

        public float Bottom { get; set; }

        /// <summary>
        /// Sets the four sides to the same value.
        /// </summary>
        public float All
        {
            set { Left = Top = Right = Bottom = value; }
        }
    }
}
