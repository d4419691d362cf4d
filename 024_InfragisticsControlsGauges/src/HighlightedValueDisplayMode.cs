namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// How the highlight value of a gauge is shown.
	/// </summary>
	public enum HighlightedValueDisplayMode
	{
		/// <summary>
		/// As a needle when a highlight value is set, otherwise not at all.
		/// </summary>
		Auto,
		Hidden,
		Needle
	}
}
