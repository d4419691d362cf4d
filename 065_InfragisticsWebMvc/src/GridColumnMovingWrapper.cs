namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configures the grid's column moving feature (GridFeatureBuilder.ColumnMoving()).
    /// </summary>
    public class GridColumnMovingWrapper : BaseGridColumnMovingWrapper<GridColumnMoving, GridColumnMovingWrapper>
    {
    }
}
