namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// Where the highlight needle is in being shown or hidden. Animating and Hiding are requests
	/// that the next dirty arrange turns into StartingAnimation or HidingAnimating.
	/// </summary>
	internal enum HighlightState
	{
		NotAvailable,
		Animating,
		StartingAnimation,
		Animated,
		Hiding,
		HidingAnimating
	}
}
