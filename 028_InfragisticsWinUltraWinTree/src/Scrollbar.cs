namespace Infragistics.Win.UltraWinTree
{
	/// <summary>When the tree shows its scroll bars.</summary>
	public enum Scrollbar
	{
		/// <summary>ShowIfNeeded.</summary>
		Default = 0,
		/// <summary>Shown when the nodes do not fit.</summary>
		ShowIfNeeded = 1,
		/// <summary>Always shown.</summary>
		Show = 2,
		/// <summary>Never shown.</summary>
		Hide = 3,
	}
}
