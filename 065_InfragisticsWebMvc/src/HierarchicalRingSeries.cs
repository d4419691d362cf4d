using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Fluent wrapper for HierarchicalRingSeries.
    /// </summary>
    public class HierarchicalRingSeries<T> : RingSeriesBase<T, HierarchicalRingSeriesModel, HierarchicalRingSeries<T>> where T : class
    {
    }
}
