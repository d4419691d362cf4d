namespace Infragistics.Documents.Reports.Graphics
{
    /// <summary>
    /// How a shape is painted: its outline, its inside or both.
    /// </summary>
    public enum PaintMode
    {
        Stroke,
        Fill,
        FillStroke
    }

    /// <summary>
    /// A point of a canvas, in points.
    /// </summary>
    public struct Point
    {
        public Point( float x, float y )
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }
    }

    /// <summary>
    /// A size in points.
    /// </summary>
    public struct Size
    {
        public Size( float width, float height )
        {
            Width = width;
            Height = height;
        }

        public float Width { get; set; }

        public float Height { get; set; }
    }

    /// <summary>
    /// A rectangle of a canvas, in points.
    /// </summary>
    public struct Rectangle
    {
        public Rectangle( float x, float y, float width, float height )
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public float X { get; set; }

        public float Y { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }
    }
}
