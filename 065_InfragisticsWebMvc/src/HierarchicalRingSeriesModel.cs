namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Model for HierarchicalRingSeries.
    /// </summary>
    public class HierarchicalRingSeriesModel : RingSeriesBaseModel
    {
    }

}
