namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Defines the image formats that can be used for an image.
    /// </summary>
    public enum GaugeImageType
    {
        /// <summary>
        /// The PNG image format
        /// </summary>
        Png = 0,

        /// <summary>
        /// The JPEG image format.
        /// </summary>
        Jpg = 1,

        /// <summary>
        /// The Windows Bitmap image format.
        /// </summary>
        Bmp = 2,

        /// <summary>
        /// The GIF image format.
        /// </summary>
        Gif = 3,
    }
}
