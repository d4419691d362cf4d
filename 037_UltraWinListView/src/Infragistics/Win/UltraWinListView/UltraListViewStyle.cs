namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// The view style of a list view.
	/// </summary>
	public enum UltraListViewStyle
	{
		/// <summary>
		/// Items are shown in rows with columns of details.
		/// </summary>
		Details = 1,
	}
}
