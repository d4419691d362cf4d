namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents how a brush is picked from a collection of brushes.
    /// </summary>
    public enum BrushSelectionMode
    {
        /// <summary>
        /// A brush is selected from the collection.
        /// </summary>
        Select,

        /// <summary>
        /// A brush is interpolated between the brushes of the collection.
        /// </summary>
        Interpolate
    }
}
