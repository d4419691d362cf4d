namespace Infragistics.Win.Touch
{
	/// <summary>What touch input the machine offers.</summary>
	public enum TouchSupportLevel
	{
		/// <summary>No touch input (no digitizer, or not Windows).</summary>
		None,
		/// <summary>Touch input, seen as mouse messages and flicks only.</summary>
		Flicks,
		/// <summary>Touch input with gesture messages.</summary>
		Gestures,
	}
}
