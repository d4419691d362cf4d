namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// The side of the control the tabs are on, and the end of that side they start from.
	/// </summary>
	public enum TabOrientation
	{
		/// <summary>The owner's default (<see cref="TopLeft"/>).</summary>
		Default = 0,
		/// <summary>Along the top, from the left.</summary>
		TopLeft,
		/// <summary>Along the top, from the right.</summary>
		TopRight,
		/// <summary>Along the bottom, from the left.</summary>
		BottomLeft,
		/// <summary>Along the bottom, from the right.</summary>
		BottomRight,
		/// <summary>Down the left side, from the top.</summary>
		LeftTop,
		/// <summary>Down the left side, from the bottom.</summary>
		LeftBottom,
		/// <summary>Down the right side, from the top.</summary>
		RightTop,
		/// <summary>Down the right side, from the bottom.</summary>
		RightBottom,
	}

	/// <summary>
	/// The side of the control the tabs are on.
	/// </summary>
	public enum TabLocation
	{
		/// <summary>Along the top.</summary>
		Top = 0,
		/// <summary>Along the bottom.</summary>
		Bottom,
		/// <summary>Down the left side.</summary>
		Left,
		/// <summary>Down the right side.</summary>
		Right,
	}
}
