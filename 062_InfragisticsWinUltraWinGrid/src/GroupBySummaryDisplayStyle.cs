namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How the summaries of a group-by row are shown.</summary>
	public enum GroupBySummaryDisplayStyle
	{
		/// <summary>The default: Text.</summary>
		Default,

		/// <summary>As text after the group-by row's description.</summary>
		Text,

		/// <summary>As cells under their columns.</summary>
		SummaryCells
	}
}
