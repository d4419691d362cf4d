namespace Infragistics.Win.UltraWinTree
{
	/// <summary>Whether a node whose text is cut off shows it in a tip.</summary>
	public enum TipStyleNode
	{
		/// <summary>The setting of the next level up.</summary>
		Default = 0,
		/// <summary>Shows the tip.</summary>
		Show = 1,
		/// <summary>Shows no tip.</summary>
		Hide = 2,
	}
}
