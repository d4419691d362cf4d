namespace Infragistics.Win.UltraWinToolbars.Design
{
    /// <summary>
    /// Designs the manager's mini toolbar.
    /// </summary>
    public class MiniToolbarDesigner
    {
    }
}
