namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A row showing the summaries of a band's rows.</summary>
	public class UltraGridSummaryRow : UltraGridRow
	{
		internal UltraGridSummaryRow( UltraGridBand band, RowsCollection parentCollection ) : base( band, parentCollection, null )
		{
		}

		/// <summary>True.</summary>
		public override bool IsSummaryRow
		{
			get { return true; }
		}
	}
}
