namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Represents the method that handles a range event.
    /// </summary>
    public delegate void RangeEventHandler(object sender, RangeEventArgs e);
}
