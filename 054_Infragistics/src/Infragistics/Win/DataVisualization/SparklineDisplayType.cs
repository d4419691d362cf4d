using Infragistics.Win;

namespace Infragistics.Win.DataVisualization
{
    #region SparklineDisplayType Enumeration
	
	/// <summary>
	/// Defines  graph types of the sparkline display mode.
	/// </summary>
	
	public enum SparklineDisplayType
	{
        /// <summary>
        /// Gets or sets a value to display the sparkline as a line graph.
        /// </summary>
		
        Line,

        /// <summary>
        /// Gets or sets a value to display the sparkline as an area graph.
        /// </summary>

        Area,
        /// <summary>
        /// Gets or sets a value to display the sparkline as an column graph.
        /// </summary>
        Column,
        /// <summary>
        /// Gets or sets a value to display the sparkline as an win/loss  graph.
        /// </summary>
		
		WinLoss
	}

	#endregion //SparklineDisplayType Enumeration
}
