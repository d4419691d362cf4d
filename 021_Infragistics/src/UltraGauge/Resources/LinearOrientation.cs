namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Specifies whether a <see cref="LinearGauge"/> will be horizontal or vertical.
    /// </summary>
    public enum LinearOrientation
    {
        /// <summary>
		/// The associated gauge type will be drawn horizontally.  Axis controls are horizontally 
		/// oriented and progress from left to right.
		/// </summary>
		Horizontal = 0,

		/// <summary>
		/// The associated gauge type will be drawn vertically.  Axis controls are vertically oriented
        /// and progress from bottom to top. 
		/// </summary>
		Vertical = 1, 
    }
}
