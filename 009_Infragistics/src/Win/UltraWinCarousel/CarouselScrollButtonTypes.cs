namespace Infragistics.Win.UltraWinCarousel
{
	using System;

	/// <summary>
	/// The scroll buttons a carousel shows; the bits match those of <see cref="Infragistics.Win.SpinButtonTypes"/>.
	/// </summary>
	[Flags]
	public enum CarouselScrollButtonTypes
	{
		/// <summary>
		/// Buttons that scroll to the next or previous item.
		/// </summary>
		NextPreviousItem = 1,

		/// <summary>
		/// Buttons that scroll to the next or previous page.
		/// </summary>
		NextPreviousPage = 2,

		/// <summary>
		/// Buttons that scroll to the first or last item.
		/// </summary>
		FirstLast = 4,

		/// <summary>
		/// The buttons that scroll forwards and backwards: by item and by page.
		/// </summary>
		NextAndPrevious = NextPreviousItem | NextPreviousPage,
	}
}
