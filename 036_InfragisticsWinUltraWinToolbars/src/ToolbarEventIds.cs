namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Identifies the toolbars manager's events (for firing and for enabling/disabling them).
    /// </summary>
    public enum ToolbarEventIds
    {
        ToolClick,
        BeforeApplicationMenu,
        AfterApplicationMenu,
        BeforeComponentReset,
        AfterComponentReset,
        BeforeApplicationMenu2010Displayed,
        AfterApplicationMenu2010Displayed,
        BeforeApplicationMenu2010Closed,
        AfterApplicationMenu2010Closed,
    }
}
