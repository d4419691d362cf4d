namespace Infragistics.Win.UltraWinTree
{
	/// <summary>How nodes are selected.</summary>
	public enum SelectType
	{
		/// <summary>The setting of the next level up.</summary>
		Default = 0,
		/// <summary>No selection.</summary>
		None = 1,
		/// <summary>One node at a time.</summary>
		Single = 2,
		/// <summary>Several nodes, with the Ctrl and Shift keys.</summary>
		Extended = 3,
		/// <summary>One node at a time, also by dragging.</summary>
		SingleAutoDrag = 4,
		/// <summary>Several nodes, also by dragging.</summary>
		ExtendedAutoDrag = 5,
	}
}
