namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Defines the shape of dials' borders.
    /// </summary>
    public enum DialShape
    {
        /// <summary>
        /// The dials will be elliptical in shape.
        /// </summary>
        Elliptical = 0,

        /// <summary>
        /// The dials will be rectangular in shape.
        /// </summary>
        Rectangular = 1,
    }
}
