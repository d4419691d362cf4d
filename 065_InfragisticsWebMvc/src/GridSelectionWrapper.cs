namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configures the grid's selection feature (GridFeatureBuilder.Selection()).
    /// </summary>
    public class GridSelectionWrapper : BaseGridSelectionWrapper<GridSelection, GridSelectionWrapper>
    {
    }
}
