namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The order a column sorts the items in.</summary>
	public enum Sorting
	{
		/// <summary>The column does not sort.</summary>
		None = 0,

		/// <summary>Smallest value first.</summary>
		Ascending = 1,

		/// <summary>Largest value first.</summary>
		Descending = 2,
	}
}
