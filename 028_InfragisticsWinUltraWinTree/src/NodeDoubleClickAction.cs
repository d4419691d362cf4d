namespace Infragistics.Win.UltraWinTree
{
	/// <summary>What a double click on a node does.</summary>
	public enum NodeDoubleClickAction
	{
		/// <summary>The setting of the next level up.</summary>
		Default = 0,
		/// <summary>Nothing.</summary>
		None = 1,
		/// <summary>Expands or collapses the node.</summary>
		ToggleExpansion = 2,
		/// <summary>Toggles the check box of the node.</summary>
		ToggleCheckbox = 3,
	}
}
