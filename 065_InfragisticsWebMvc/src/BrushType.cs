namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the type of a brush.
    /// </summary>
    public enum BrushType
    {
        /// <summary>
        /// A linear gradient brush.
        /// </summary>
        LinearGradient
    }
}
