namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// How menus animate when they open.
    /// </summary>
    public enum MenuAnimationStyle
    {
    }
}
