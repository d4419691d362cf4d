namespace Infragistics.Win.Ink
{
    /// <summary>
    /// The method that will handle <see cref="UltraInkProvider.PenInputPanelDroppingDown"/> events.
    /// </summary>
    public delegate void PenInputPanelDroppingDownEventHandler(object sender, PenInputPanelDroppingDownEventArgs e);
}
