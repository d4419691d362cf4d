namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The style of the ribbon's file menu.
	/// </summary>
	public enum FileMenuStyle
	{
		/// <summary>
		/// The file menu is an application menu.
		/// </summary>
		ApplicationMenu = 1,
	}
}
