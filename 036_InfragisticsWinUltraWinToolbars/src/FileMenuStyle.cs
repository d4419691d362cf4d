namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The style of the ribbon's file menu.
	/// </summary>
	public enum FileMenuStyle
	{
		/// <summary>
		/// No file menu.
		/// </summary>
		Default = 0,
		/// <summary>
		/// The file menu is an application menu.
		/// </summary>
		ApplicationMenu = 1,
		/// <summary>
		/// The file menu is a 2010 style application menu.
		/// </summary>
		ApplicationMenu2010 = 2,
	}
}
