namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configures the grid's resizing feature (GridFeatureBuilder.Resizing()).
    /// </summary>
    public class GridResizingWrapper : BaseGridResizingWrapper<GridResizing, GridResizingWrapper>
    {
    }
}
