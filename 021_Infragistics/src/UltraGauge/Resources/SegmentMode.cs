namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Specifies the mode in which a <see cref="Segment"/> displays numbers.
    /// </summary>
    public enum SegmentMode
    {
        /// <summary>
        /// With this mode the segment will render lit segements in the pattern to simulate a seven segment display.
        /// </summary>
        SevenSegment = 0,

        /// <summary>
		/// With this mode the segment will render lit segements in the pattern to simulate a fourteen segment display.
		/// </summary>
		FourteenSegment = 1,
    }
}
