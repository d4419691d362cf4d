using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the base geographic proportional symbol series.
    /// </summary>
    /// <typeparam name="T">The model data type.</typeparam>
    internal abstract class GeographicProportionalSymbolSeriesBase<T, M, A> : GeographicMapSeriesHost<T, M, A> where T : class
        where M : GeographicProportionalSymbolSeriesBaseModel, new()
        where A : GeographicProportionalSymbolSeriesBase<T, M, A>
    {
    }
}
