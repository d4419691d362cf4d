namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The parts of the tree an application style set gives a look.</summary>
	public enum UltraTreeApplicationStylingRole
	{
		/// <summary>The tree.</summary>
		UltraTree = 0,
		/// <summary>A node.</summary>
		TreeNode = 1,
		/// <summary>The expansion indicator of a node.</summary>
		ExpansionIndicator = 2,
	}
}
