using System;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// The parts of a layer's data that a DefaultTooltipControl shows.
	/// </summary>
	[Flags]
	public enum DefaultTooltipLayerSpecificStyles
	{
		/// <summary>
		/// The name of the data context.
		/// </summary>
		DataContextName = 0x1,

		/// <summary>
		/// A thumbnail of the series.
		/// </summary>
		Thumbnail = 0x2,

		/// <summary>
		/// The entries of the tooltip's DataDictionary.
		/// </summary>
		TooltipDataDictionary = 0x4,
	}

	/// <summary>
	/// Styling of the tooltip content that depends on the series.
	/// </summary>
	public enum DefaultTooltipSeriesSpecificStyles
	{
		/// <summary>
		/// No series-specific styling.
		/// </summary>
		None,
	}
}
