namespace Infragistics.Documents.Reports.Graphics
{
    /// <summary>
    /// How shapes and text are filled.
    /// </summary>
    public abstract class Brush
    {
    }

    /// <summary>
    /// A fill of one colour.
    /// </summary>
    public class SolidColorBrush : Brush
    {
        public SolidColorBrush( System.Drawing.Color color )
        {
            Color = color;
        }

        public System.Drawing.Color Color { get; set; }
    }

    /// <summary>
    /// Solid brushes of the common colours.
    /// </summary>
    public static class Brushes
    {
        public static Brush Black { get { return new SolidColorBrush( System.Drawing.Color.Black ); } }

        public static Brush Gray { get { return new SolidColorBrush( System.Drawing.Color.Gray ); } }

        public static Brush LightGray { get { return new SolidColorBrush( System.Drawing.Color.LightGray ); } }
    }
}
