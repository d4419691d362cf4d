namespace Infragistics.Win.UltraWinCarousel
{
	/// <summary>
	/// How items of the carousel can be selected.
	/// </summary>
	public enum SelectionType
	{
		/// <summary>
		/// The control's default selection behaviour: a click selects the item under the mouse and
		/// a click on the selected item keeps it selected.
		/// </summary>
		Default = 0,

		/// <summary>
		/// A click selects the item under the mouse; a click on the selected item selects none.
		/// </summary>
		SingleOrNone = 1,
	}
}
