namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>The direction a track bar's thumb moves in.</summary>
	public enum TrackBarOrientation
	{
		/// <summary>Left to right.</summary>
		Horizontal,
		/// <summary>Top to bottom.</summary>
		Vertical,
	}
}
