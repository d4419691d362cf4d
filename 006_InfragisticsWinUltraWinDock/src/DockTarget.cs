namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Where a dragged pane goes when it is dropped over a docking indicator.
	/// </summary>
	internal enum DockTarget
	{
		/// <summary>Over no indicator: the pane floats.</summary>
		Floating,
		/// <summary>Docked to the left side of the host.</summary>
		Left,
		/// <summary>Docked to the right side of the host.</summary>
		Right,
		/// <summary>Docked to the top of the host.</summary>
		Top,
		/// <summary>Docked to the bottom of the host.</summary>
		Bottom,
		/// <summary>Into the middle of the host.</summary>
		TabbedOrMdiChildren,
	}
}
