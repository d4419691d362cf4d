namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Whether the tree grid pages its root records only or the visible records of all levels.
    /// </summary>
    public enum TreeGridPagingMode
    {
        RootLevelOnly = 0,
        AllLevels = 1
    }
}
