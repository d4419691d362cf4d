namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Defines how an image will be drawn if its size does not handle the space available to it.
    /// </summary>
    public enum ImageFit
    {
        /// <summary>
        /// Tile the image rendering it horizontally and vertically.
        /// </summary>
        Tile = 0,

        /// <summary>
        /// Stretch the image vertically and horizontally to fill the space.
        /// </summary>
        Stretch = 1,

        /// <summary>
        /// Center the image in the available space.
        /// </summary>
        Center = 2,
    }
}
