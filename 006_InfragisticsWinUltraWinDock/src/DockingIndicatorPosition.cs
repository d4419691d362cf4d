namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Where a docking indicator is shown: at the middle of one of the host's sides, or in its center.
	/// </summary>
	internal enum DockingIndicatorPosition
	{
		Left,
		Right,
		Top,
		Bottom,
		Center,
	}
}
