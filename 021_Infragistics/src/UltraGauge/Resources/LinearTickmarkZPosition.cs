namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
	/// Specifies the options for drawing tickmarks in the Z order of the gauge with respect to markers.
	/// </summary>
	public enum LinearTickmarkZPosition
	{
        /// <summary>
		/// Tickmarks will be drawn in the UI Element in front of any markers.
		/// </summary>
		AboveMarkers = 0,
		/// <summary>
		/// Tickmarks will be drawn in the UI Element behind any markers.
		/// </summary>
		BelowMarkers = 1,
	}
}
