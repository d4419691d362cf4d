using System.Linq.Expressions;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Provides common base functionality for the Series sub-classes.
    /// The Series class is the common abstract base class for all Series-derived classes in the system.
    ///
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source.
    /// </typeparam>
    public abstract class PolarLineSeriesBase<T, M, A> : PolarBase<T, M, A>
        where T : class
        where M : PolarLineSeriesBaseModel, new()
        where A : PolarLineSeriesBase<T, M, A>
    {

    }
}
