namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Defines the base geographic proportional symbol series model.
    /// </summary>
    internal abstract class GeographicProportionalSymbolSeriesBaseModel : GeographicMapSeriesHostModel
    {
    }
}
