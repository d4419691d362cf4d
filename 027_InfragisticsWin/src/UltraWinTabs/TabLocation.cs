namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>The side of the tab area the tabs are on.</summary>
	public enum TabLocation
	{
		Top,
		Bottom,
		Left,
		Right,
	}
}
