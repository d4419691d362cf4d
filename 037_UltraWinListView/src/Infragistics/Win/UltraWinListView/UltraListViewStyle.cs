namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// The view style of a list view.
	/// </summary>
	public enum UltraListViewStyle
	{
		/// <summary>
		/// Items are shown top to bottom, in as many columns as the height needs.
		/// </summary>
		List = 0,

		/// <summary>
		/// Items are shown in rows with columns of details.
		/// </summary>
		Details = 1,

		/// <summary>
		/// Items are shown left to right as an image above the text, wrapping at the right edge.
		/// </summary>
		Icons = 2,

		/// <summary>
		/// As icons, with large images.
		/// </summary>
		Thumbnails = 3,

		/// <summary>
		/// Items are shown left to right as an image beside the text, wrapping at the right edge.
		/// </summary>
		Tiles = 4,
	}
}
