namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Defines a direction.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Direction from right to left.
        /// </summary>
        Left = 0,

        /// <summary>
        /// Direction from left to right.
        /// </summary>
        Right = 1,

        /// <summary>
        /// Direction from bottom to top.
        /// </summary>
        Upward = 2,

        /// <summary>
        /// Direction from top to bottom.
        /// </summary>
        Downward = 3,
    }
}
