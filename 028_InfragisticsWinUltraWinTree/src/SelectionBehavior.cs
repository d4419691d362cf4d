namespace Infragistics.Win.UltraWinTree
{
	/// <summary>How the tree shows its selection.</summary>
	public enum SelectionBehavior
	{
		/// <summary>The tree's default.</summary>
		Default,
		/// <summary>As the Override's selection settings (SelectionType and the selected node appearance) say.</summary>
		UseOverride,
	}
}
