namespace Infragistics.Win.DataVisualization
{
    /// <summary>
    /// Handler for the sparkline format label event.
    /// </summary>
    public delegate void SparklineFormatLabelEventHandler(object sender, SparklineFormatLabelEventArgs item);
}
