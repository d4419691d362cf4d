namespace Infragistics.Win.UltraWinOfficeNavBar
{
	/// <summary>
	/// What the items of an office navigation bar show.
	/// </summary>
	public enum ItemDisplayStyle
	{
		/// <summary>
		/// The item's image and its text.
		/// </summary>
		ImageAndText = 0,

		/// <summary>
		/// Only the item's image.
		/// </summary>
		Image = 1,

		/// <summary>
		/// Only the item's text.
		/// </summary>
		Text = 2,
	}
}
