using System;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>The actions of the track bar's key mappings.</summary>
	public enum TrackBarAction
	{
		SmallDecrement,
		SmallIncrement,
		LargeDecrement,
		LargeIncrement,
		First,
		Last,
	}

	/// <summary>The states the track bar's key mappings are matched against.</summary>
	[Flags]
	public enum TrackBarState
	{
		Horizontal = 1,
		Vertical = 2,
		NullValue = 4,
	}
}
