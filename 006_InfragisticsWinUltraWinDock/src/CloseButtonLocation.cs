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
	}
}
