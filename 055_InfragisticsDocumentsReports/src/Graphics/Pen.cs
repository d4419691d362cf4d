namespace Infragistics.Documents.Reports.Graphics
{
    /// <summary>
    /// How lines are stroked: their colour and width in points.
    /// </summary>
    public class Pen
    {
        public Pen( System.Drawing.Color color, float width )
        {
            Color = color;
            Width = width;
        }

        public System.Drawing.Color Color { get; set; }

        public float Width { get; set; }
    }

    /// <summary>
    /// Pens one point wide of the common colours.
    /// </summary>
    public static class Pens
    {
        public static Pen Black { get { return new Pen( System.Drawing.Color.Black, 1 ); } }

        public static Pen Gray { get { return new Pen( System.Drawing.Color.Gray, 1 ); } }
    }
}
