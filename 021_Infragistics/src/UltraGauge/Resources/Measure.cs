namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Defines how a gauge element will be measured.
    /// </summary>
    public enum Measure
    {
        /// <summary>
        /// All dimensions are measured in screen pixels.
        /// </summary>
        Pixels = 0,

        /// <summary>
        /// All dimensions are measured in percentage of the size of the control.
        /// </summary>
        Percent = 1,
    }
}
