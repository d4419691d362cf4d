namespace Infragistics.Win.Touch
{
	/// <summary>
	/// The physical sizes of a touch-capable element that <see cref="TouchUtilities"/> turns into pixels
	/// (Optimal 9 mm, InfrequentUse 7 mm, Minimum 5 mm, ElementSpacing 2 mm; other values use the Optimal size).
	/// </summary>
	public enum TouchElementSizes
	{
		/// <summary>The default size, resolved as Optimal.</summary>
		Default,
		/// <summary>The optimal size of a touch target.</summary>
		Optimal,
		/// <summary>The size of a target that is used infrequently.</summary>
		InfrequentUse,
		/// <summary>The smallest size of a touch target.</summary>
		Minimum,
		/// <summary>The spacing between touch targets.</summary>
		ElementSpacing,
		/// <summary>The width of a scroll bar arrow, resolved as Optimal.</summary>
		ScrollbarArrowWidth,
	}
}
