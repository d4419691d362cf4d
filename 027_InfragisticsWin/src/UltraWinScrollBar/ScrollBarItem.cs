namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// The parts of a scroll bar.
	/// </summary>
	public enum ScrollBarItem
	{
		/// <summary>The scroll bar as a whole.</summary>
		ScrollBar,
		/// <summary>A scroll bar button.</summary>
		ScrollBarButton,
		/// <summary>The track the thumb moves in.</summary>
		Track,
		/// <summary>The track above the thumb.</summary>
		SubTrackUp,
		/// <summary>The track below the thumb.</summary>
		SubTrackDown,
		/// <summary>The track left of the thumb.</summary>
		SubTrackLeft,
		/// <summary>The track right of the thumb.</summary>
		SubTrackRight,
		/// <summary>The thumb.</summary>
		Thumb,
		/// <summary>The up arrow.</summary>
		ArrowUp,
		/// <summary>The down arrow.</summary>
		ArrowDown,
		/// <summary>The left arrow.</summary>
		ArrowLeft,
		/// <summary>The right arrow.</summary>
		ArrowRight,
		/// <summary>The button that scrolls to the top.</summary>
		MinMaxUp,
		/// <summary>The button that scrolls to the bottom.</summary>
		MinMaxDown,
		/// <summary>The button that scrolls to the left end.</summary>
		MinMaxLeft,
		/// <summary>The button that scrolls to the right end.</summary>
		MinMaxRight,
	}
}
