namespace Infragistics.Win.UltraWinTree
{
	/// <summary>How nodes are sorted by their text.</summary>
	public enum SortType
	{
		Default = 0,
		None = 1,
		Ascending = 2,
		Descending = 3,
	}
}
