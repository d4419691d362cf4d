namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Where the column labels go in a row layout.</summary>
	public enum RowLayoutLabelStyle
	{
		/// <summary>In a header area of their own.</summary>
		Separate,

		/// <summary>Beside the cells in each row.</summary>
		WithCellData
	}
}
