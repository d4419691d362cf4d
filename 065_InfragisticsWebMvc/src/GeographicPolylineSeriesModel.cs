namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Defines a geographic polyline series model.
    /// </summary>
    public class GeographicPolylineSeriesModel : GeographicShapeSeriesBaseModel
    {
    }
}
