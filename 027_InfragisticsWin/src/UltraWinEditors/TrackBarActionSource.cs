namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>What moved a track bar's value.</summary>
	public enum TrackBarActionSource
	{
		/// <summary>The thumb was dragged.</summary>
		Thumb,
		/// <summary>The track beside the thumb was clicked.</summary>
		Track,
		/// <summary>A key was pressed.</summary>
		Keyboard,
	}
}
