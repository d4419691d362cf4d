namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
	/// Defines how a labels will be oriented in <see cref="RadialGauge"/>.
	/// </summary>
	public enum RadialLabelOrientation
	{
		/// <summary>
		/// Labels will be drawn horizontally.
		/// </summary>
		Horizontal = 0,

        /// <summary>
        /// Labels will be rotated with the gauge's angular axis.
        /// </summary>    
		Angular = 1,

        /// <summary>
		/// Labels will be rotated with the gauge and point away from the gauge center.
		/// </summary>
		Outward = 2,
	}
}
