namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// What a page of the tree grid that starts inside a parent shows of its ancestors: nothing,
    /// the immediate parent, or the whole path (breadcrumb).
    /// </summary>
    public enum TreeGridPagingContextRowMode
    {
        None = 0,
        Parent = 1,
        Breadcrumb = 2
    }
}
