namespace Infragistics.Win.UltraWinTree
{
	/// <summary>When a node shows its expansion indicator.</summary>
	public enum ShowExpansionIndicator
	{
		/// <summary>The setting of the next level up; CheckOnDisplay when none sets it.</summary>
		Default = 0,
		/// <summary>Always shown.</summary>
		Always = 1,
		/// <summary>Never shown.</summary>
		Never = 2,
		/// <summary>Shown when the node has visible child nodes.</summary>
		CheckOnDisplay = 3,
		/// <summary>Shown until the node is expanded and found to have no child nodes.</summary>
		CheckOnExpand = 4,
		/// <summary>Shown when the node has visible child nodes, checked when asked.</summary>
		CheckOnDemand = 5,
	}
}
