using System;

namespace Infragistics.Win.Touch
{
	/// <summary>What a pan may do at a point.</summary>
	[Flags]
	public enum SupportedPanningActions
	{
		/// <summary>Nothing.</summary>
		None = 0,
		/// <summary>Scroll vertically.</summary>
		VerticalScrolling = 1,
		/// <summary>Scroll horizontally.</summary>
		HorizontalScrolling = 2,
		/// <summary>Scroll vertically (the name the grid uses).</summary>
		SupportsVertical = VerticalScrolling,
		/// <summary>Scroll horizontally (the name the grid uses).</summary>
		SupportsHorizontal = HorizontalScrolling,
		/// <summary>Zoom by pinching.</summary>
		SupportsPinchZoom = 4,
	}
}
