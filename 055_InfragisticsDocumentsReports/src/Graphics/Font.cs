namespace Infragistics.Documents.Reports.Graphics
{
    /// <summary>
    /// A font of the report: its name and size in points.
    /// </summary>
    public class Font
    {
        public Font( string name, float size )
        {
            Name = name;
            Size = size;
        }

        public string Name { get; set; }

        public float Size { get; set; }
    }
}
