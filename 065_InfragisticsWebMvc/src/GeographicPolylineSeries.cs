namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents a geographic polyline series.
    /// </summary>
    /// <typeparam name="T">The model data type.</typeparam>
    public class GeographicPolylineSeries<T> : GeographicShapeSeriesBase<T, GeographicPolylineSeriesModel, GeographicPolylineSeries<T>> where T : class 
    {
    }
}
