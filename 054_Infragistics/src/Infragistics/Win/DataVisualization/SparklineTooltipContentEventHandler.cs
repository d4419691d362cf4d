namespace Infragistics.Win.DataVisualization
{
    /// <summary>
    /// Handler for the sparkline tooltip content event.
    /// </summary>
    public delegate void SparklineTooltipContentHandler(object sender, SparklineTooltipContentEventArgs e);
}
