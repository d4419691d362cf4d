namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The events of the tree.</summary>
	public enum TreeEventIds
	{
		BeforeCheck,
		AfterCheck,
		BeforeExpand,
		AfterExpand,
		BeforeCollapse,
		AfterCollapse,
		AfterSelect,
		BeforeLabelEdit,
		AfterLabelEdit,
	}
}
