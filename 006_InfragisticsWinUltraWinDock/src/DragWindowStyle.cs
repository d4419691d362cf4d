namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// How the outline of a pane being dragged is shown.
	/// </summary>
	public enum DragWindowStyle
	{
		/// <summary>The default outline.</summary>
		Default = 0,

		/// <summary>A translucent window over the screen.</summary>
		LayeredWindow,
	}
}
