namespace Infragistics.Win.UltraWinTree
{
	/// <summary>Which descendants ExpandAll expands.</summary>
	public enum ExpandAllType
	{
		/// <summary>Every descendant, with or without child nodes.</summary>
		Always = 0,
		/// <summary>Only descendants that have child nodes.</summary>
		OnlyNodesWithChildren = 1,
	}
}
