namespace Infragistics.Win
{
	using System;

	/// <summary>
	/// The kinds of spin buttons shown.
	/// </summary>
	[Flags]
	public enum SpinButtonTypes
	{
		/// <summary>
		/// Buttons that go to the next or previous item.
		/// </summary>
		NextOrPreviousItem = 1,

		/// <summary>
		/// Buttons that go to the next or previous page.
		/// </summary>
		NextOrPreviousPage = 2,

		/// <summary>
		/// Buttons that go to the first or last item.
		/// </summary>
		FirstOrLast = 4,
	}
}
