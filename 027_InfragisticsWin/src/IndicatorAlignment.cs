namespace Infragistics.Win
{
	/// <summary>
	/// The edge of the drop target's rectangle at which the <see cref="DragDropIndicatorManager"/>
	/// shows its drop indicator.
	/// </summary>
	public enum IndicatorAlignment
	{
		/// <summary>At the top edge of the drop target.</summary>
		Top,
		/// <summary>At the bottom edge of the drop target.</summary>
		Bottom,
		/// <summary>At the left edge of the drop target.</summary>
		Left,
		/// <summary>At the right edge of the drop target.</summary>
		Right,
	}
}
