namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Determines the image mode of a list view item
    /// </summary>
    public enum ImageMode
    {
        /// <summary>
        /// The list item doesn't have an associated image
        /// </summary>
        None = 0,

        /// <summary>
        /// The list item is represented by an icon
        /// </summary>
        Icon,

        /// <summary>
        /// The list item is represented by a thumbnail
        /// </summary>
        ThumbNail,
    }
}
