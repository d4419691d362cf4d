namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Where the close button of a pane is shown.
	/// </summary>
	public enum CloseButtonLocation
	{
		/// <summary>
		/// The default location.
		/// </summary>
		Default = 0,

		/// <summary>
		/// No pane shows a close button; panes are closed by the program (or the navigator) only.
		/// </summary>
		None = 1,
	}
}
