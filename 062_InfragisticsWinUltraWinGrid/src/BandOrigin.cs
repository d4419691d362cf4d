namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Where a band's extent is measured from.</summary>
	public enum BandOrigin
	{
		/// <summary>The left of the row, its indent included.</summary>
		PreRowArea,

		/// <summary>The left of the row selector.</summary>
		RowSelector,

		/// <summary>The left of the first cell.</summary>
		RowCellArea
	}
}
