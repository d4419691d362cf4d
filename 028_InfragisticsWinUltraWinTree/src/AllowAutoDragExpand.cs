namespace Infragistics.Win.UltraWinTree
{
	/// <summary>Whether a node expands while something is dragged over it.</summary>
	public enum AllowAutoDragExpand
	{
		/// <summary>The setting of the next level up.</summary>
		Default = 0,
		/// <summary>Never expands.</summary>
		Never = 1,
		/// <summary>Expands when dragged over.</summary>
		ExpandOnDragHover = 2,
		/// <summary>Expands when dragged over and its expansion indicator is shown.</summary>
		ExpandOnDragHoverWhenExpansionIndicatorVisible = 3,
	}
}
