namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The images a docking indicator is drawn from: one for each side's indicator and the center one.
	/// </summary>
	internal enum DockingIndicatorPortion
	{
		Left,
		Right,
		Top,
		Bottom,
		CenterTabbed,
	}
}
