namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The tree grid's features: those of the grid, with the tree grid's own paging (by level,
    /// with context rows) and updating (adding children).
    /// </summary>
    public class TreeGridFeatureBuilder<T> : GridFeatureBuilder<T> where T : class
    {
        public new TreeGridPagingWrapper Paging()
        {
            TreeGridPagingWrapper w = new TreeGridPagingWrapper();
            features.Add(w.Paging);
            return w;
        }

        public new TreeGridUpdatingWrapper Updating()
        {
            TreeGridUpdatingWrapper w = new TreeGridUpdatingWrapper();
            features.Add(w.Updating);
            return w;
        }
    }
}
