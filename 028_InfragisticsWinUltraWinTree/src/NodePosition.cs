namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The position of a node relative to another node or to its siblings.</summary>
	public enum NodePosition
	{
		/// <summary>The first sibling.</summary>
		First = 0,
		/// <summary>The last sibling.</summary>
		Last = 1,
		/// <summary>The next sibling.</summary>
		Next = 2,
		/// <summary>The previous sibling.</summary>
		Previous = 3,
	}
}
