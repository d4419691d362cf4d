namespace Infragistics.Win.UltraWinToolbars.Design
{
    /// <summary>
    /// Base of the customizers that work on the toolbars in place (without the customize dialog).
    /// </summary>
    internal abstract class InPlaceCustomizerBase
    {
    }
}
