namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A control docked in a form whose place in the docking order is given by a priority: the
	/// <see cref="DockingAreaManager"/> docks lower priorities first (outermost).
	/// </summary>
	public interface IDockingArea
	{
		/// <summary>The priority level of the docked control.</summary>
		int PriorityLevel { get; }
	}

	/// <summary>
	/// A docking area that also asks to be ordered ahead of (or behind) the others.
	/// </summary>
	public interface IDockingAreaEx : IDockingArea
	{
		/// <summary>Where the area goes among the others.</summary>
		DockingAreaPosition Position { get; }
	}

	/// <summary>
	/// Where a docking area goes among the other docked controls.
	/// </summary>
	public enum DockingAreaPosition
	{
		/// <summary>Ordered by priority among the other areas.</summary>
		Back,
		/// <summary>Ordered ahead of all other areas.</summary>
		Front,
		/// <summary>Not docked: a floating window.</summary>
		Floating,
	}
}
