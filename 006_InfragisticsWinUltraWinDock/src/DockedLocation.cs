namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Where a pane is: docked to one side of the host control, or floating in a window of its own.
	/// </summary>
	public enum DockedLocation
	{
		/// <summary>The pane floats in a window of its own.</summary>
		Floating = 0,
		/// <summary>Docked to the left side of the host control.</summary>
		DockedLeft = 1,
		/// <summary>Docked to the right side of the host control.</summary>
		DockedRight = 2,
		/// <summary>Docked to the top of the host control.</summary>
		DockedTop = 3,
		/// <summary>Docked to the bottom of the host control.</summary>
		DockedBottom = 4,
	}
}
