namespace Infragistics.Win.UltraWinTree
{
	/// <summary>How far the tree scrolls down.</summary>
	public enum ScrollBounds
	{
		/// <summary>Until the last node is the top node.</summary>
		ScrollToLastItem = 0,
		/// <summary>Until the last node is at the bottom, so the view stays filled.</summary>
		ScrollToFill = 1,
	}
}
