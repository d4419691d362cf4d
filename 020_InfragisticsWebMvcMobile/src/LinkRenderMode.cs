namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Determines how the link should be rendered
    /// </summary>
    public enum LinkRenderMode
    {
        /// <summary>
        /// Represents a clickable link
        /// </summary>
        Link = 0,
        /// <summary>
        /// Represents a jQuery Mobile Button
        /// </summary>
        Button,
        /// <summary>
        /// Represents an native HTML Link. Does not appear styled with jQuery Mobile
        /// </summary>
        Native
    }
}
