namespace Infragistics.Win.Ink
{
    /// <summary>
    /// The method that will handle <see cref="UltraInkProvider.PenInputPanelClosedUp"/> events.
    /// </summary>
    public delegate void PenInputPanelClosedUpEventHandler(object sender, PenInputPanelClosedUpEventArgs e);
}
