using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Fluent wrapper for RingSeries.
    /// </summary>
    public class RingSeries<T> : RingSeriesBase<T, RingSeriesModel, RingSeries<T>> where T : class
    {
    }
}
