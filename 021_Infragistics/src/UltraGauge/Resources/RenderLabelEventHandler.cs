namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Represents the method that handles the rendering of a label.
    /// </summary>
    public delegate void RenderLabelEventHandler(object sender, RenderLabelEventArgs e);
}
