namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// The height of an element.
    /// </summary>
    public abstract class Height
    {
        /// <summary>
        /// The height in points, out of the room available.
        /// </summary>
        internal abstract float Of( float available );
    }

    /// <summary>
    /// A height in percent of the room available.
    /// </summary>
    public class RelativeHeight : Height
    {
        public RelativeHeight( float value )
        {
            Value = value;
        }

        public float Value { get; set; }

        internal override float Of( float available )
        {
            return available * Value / 100;
        }
    }
}
