using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// What a DefaultTooltipControl shows: named values and the series' color.
	/// </summary>
	public class DefaultTooltipInfo
	{
		private Dictionary<string, object> dataDictionary = new Dictionary<string, object>();

		/// <summary>
		/// The named values, shown in the order they were added.
		/// </summary>
		public Dictionary<string, object> DataDictionary
		{
			get { return this.dataDictionary; }
		}

		/// <summary>
		/// The color of the series the values belong to.
		/// </summary>
		public Color SeriesColor { get; set; }

		/// <summary>
		/// Series-specific styling of the content.
		/// </summary>
		public DefaultTooltipSeriesSpecificStyles ContentStyling { get; set; }
	}
}
