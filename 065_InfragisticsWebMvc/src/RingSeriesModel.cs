namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Model for RingSeries.
    /// </summary>
    public class RingSeriesModel : RingSeriesBaseModel
    {
    }


}
