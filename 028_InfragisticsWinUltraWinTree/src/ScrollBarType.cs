namespace Infragistics.Win.UltraWinTree
{
	/// <summary>A scroll bar of the tree.</summary>
	internal enum ScrollBarType
	{
		horizontal = 0,
		vertical = 1,
	}
}
