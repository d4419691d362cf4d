namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// The width of an element.
    /// </summary>
    public abstract class Width
    {
        /// <summary>
        /// The width in points, out of the room available.
        /// </summary>
        internal abstract float Of( float available );
    }

    /// <summary>
    /// A width in percent of the room available.
    /// </summary>
    public class RelativeWidth : Width
    {
        public RelativeWidth( float value )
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
