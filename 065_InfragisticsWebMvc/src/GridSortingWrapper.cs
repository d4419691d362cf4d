namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configures the grid's sorting feature (GridFeatureBuilder.Sorting()).
    /// </summary>
    public class GridSortingWrapper : BaseGridSortingWrapper<GridSorting, GridSortingWrapper>
    {
    }
}
