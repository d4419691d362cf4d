namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A side of the host control (where an unpinned tab area is, for instance).
	/// </summary>
	public enum DockedSide
	{
		/// <summary>The top side.</summary>
		Top = 0,
		/// <summary>The bottom side.</summary>
		Bottom = 1,
		/// <summary>The left side.</summary>
		Left = 2,
		/// <summary>The right side.</summary>
		Right = 3,
	}
}
