namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Specifies when the feature chooser icon is displayed.
    /// </summary>
    public enum FeatureChooserIconDisplayMode
    {
        /// <summary>
        /// The icon is never displayed.
        /// </summary>
        None = 0,

        /// <summary>
        /// The icon is displayed on desktop only.
        /// </summary>
        DesktopOnly = 1,

        /// <summary>
        /// The icon is always displayed.
        /// </summary>
        Always = 2
    }
}
