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
		/// The file menu is the 2010 application menu: its button opens the back stage over the form.
		/// </summary>
		ApplicationMenu2010 = 2,
	}
}
