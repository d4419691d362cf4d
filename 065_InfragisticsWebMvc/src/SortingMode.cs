namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Whether one column (single) or several (multi) can be sorted at a time.
    /// </summary>
    public enum SortingMode
    {
        Single = 0,
        Multi = 1
    }
}
