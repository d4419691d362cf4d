namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The display style of an explorer bar.
	/// </summary>
	public enum UltraExplorerBarStyle
	{
		/// <summary>
		/// The default style.
		/// </summary>
		Default = 0,
	}
}
