namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>The style a scroll bar is drawn in.</summary>
	public enum ScrollBarViewStyle
	{
		/// <summary>The owner's default.</summary>
		Default = 0,
		/// <summary>Standard scroll bars.</summary>
		Standard = 1,
	}
}
