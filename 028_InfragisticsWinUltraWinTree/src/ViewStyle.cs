namespace Infragistics.Win.UltraWinTree
{
	/// <summary>How the tree lays out its nodes.</summary>
	public enum ViewStyle
	{
		/// <summary>Standard.</summary>
		Default = 0,
		/// <summary>Each level indented under its parent.</summary>
		Standard = 1,
		/// <summary>Like Outlook Express: root nodes not indented.</summary>
		OutlookExpress = 2,
		/// <summary>Nodes with columns.</summary>
		Grid = 3,
		/// <summary>Each level with its own columns.</summary>
		FreeForm = 4,
	}
}
