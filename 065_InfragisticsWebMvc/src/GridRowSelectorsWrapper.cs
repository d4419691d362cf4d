namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configures the grid's row selectors feature (GridFeatureBuilder.RowSelectors()).
    /// </summary>
    public class GridRowSelectorsWrapper : BaseGridRowSelectorsWrapper<GridRowSelectors, GridRowSelectorsWrapper>
    {
    }
}
