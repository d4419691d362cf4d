namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How much of the chart's cached drawing an invalidation drops.
	/// </summary>
	public enum CacheLevel
	{
		/// <summary>
		/// The cached layers are drawn again.
		/// </summary>
		LayerLevelCache,
		/// <summary>
		/// Everything is drawn again.
		/// </summary>
		Cache3D,
	}
}
