namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Represents the method that handles a marker event.
    /// </summary>
    public delegate void MarkerEventHandler(object sender, MarkerEventArgs e);
}
