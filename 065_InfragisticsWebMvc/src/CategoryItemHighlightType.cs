namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the way series items are highlighted.
    /// </summary>
    public enum CategoryItemHighlightType
    {
        /// <summary>
        /// Uses the <b>Marker</b> of the series to highlight to the series items. If the series does not have markers, then different color brush filter is applied to the series items.
        /// </summary>
        Auto,

        /// <summary>
        /// Highlights the <b>Marker</b> of the series. 
        /// </summary>
        Marker,

        /// <summary>
        /// Applies the color brush filter to the series items.
        /// </summary>
        Shape
    }
}
