namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Represents the method that handles a mouse event on a gauge primitive.
    /// </summary>
    public delegate void GaugePrimitiveMouseEventHandler(object sender, GaugePrimitiveMouseEventArgs e);
}
