namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// The data points of a series, read by index.
	/// </summary>
	public interface IProvideDataPoints
	{
		/// <summary>
		/// The number of points.
		/// </summary>
		int Count { get; }

		/// <summary>
		/// The point at the given index.
		/// </summary>
		object this[int index] { get; }
	}
}
