namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Where the close buttons of tabs are shown.
	/// </summary>
	public enum TabCloseButtonLocation
	{
		/// <summary>
		/// The default location.
		/// </summary>
		Default = 0,
	}

	/// <summary>
	/// When the close buttons of tabs are shown.
	/// </summary>
	public enum TabCloseButtonVisibility
	{
		/// <summary>
		/// The default visibility.
		/// </summary>
		Default = 0,
	}

	/// <summary>
	/// The style of the tabs.
	/// </summary>
	public enum TabStyle
	{
		/// <summary>
		/// The default style.
		/// </summary>
		Default = 0,
	}
}
