namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The style of a tab control.
	/// </summary>
	public enum UltraTabControlStyle
	{
		/// <summary>
		/// The default style.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Tabs along one side of the pages.
		/// </summary>
		Standard,

		/// <summary>
		/// The tabs are buttons; the selected tab's button is pressed.
		/// </summary>
		StateButtons,

		/// <summary>
		/// No tabs are shown: the pages fill the control and are changed by code, one step at a time.
		/// </summary>
		Wizard,

		/// <summary>
		/// Tabs down the left side, as in the backstage view of the ribbon.
		/// </summary>
		Office2010Backstage,
	}
}
