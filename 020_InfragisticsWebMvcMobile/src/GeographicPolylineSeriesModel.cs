namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Represents polylines rendered on the geographic map.
    /// </summary>
    public class GeographicPolylineSeriesModel : GeographicShapeSeriesBaseModel
    {
    }
}
