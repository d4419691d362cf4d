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
	}
}
