namespace Infragistics.Win.UltraWinCarousel
{
	/// <summary>
	/// How items of the carousel can be selected.
	/// </summary>
	public enum SelectionType
	{
		/// <summary>
		/// The control's default selection behaviour.
		/// </summary>
		Default = 0,
	}
}
