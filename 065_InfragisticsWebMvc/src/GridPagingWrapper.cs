namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configures the grid's paging feature (GridFeatureBuilder.Paging()).
    /// </summary>
    public class GridPagingWrapper : BaseGridPagingWrapper<GridPaging, GridPagingWrapper>
    {
    }
}
