using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents a geographic map series host.
    /// </summary>
    /// <typeparam name="T">The model data type.</typeparam>
    public abstract class GeographicMapSeriesHost<T, M, A> : Series<T, M, A> where T : class
        where M : GeographicMapSeriesHostModel, new()
        where A : GeographicMapSeriesHost<T, M, A>
    {
        /// <summary>
        /// Sets the "visible from scale" property.
        /// </summary>
        /// <param name="visibleFromScale">The visible from scale.</param>
        /// <returns>The geographic map series host instance.</returns>
        public A VisibleFromScale(double visibleFromScale)
        {
            // Passed on without a range check. Every geographic series built on this host inherits
            // this setter.
            Model.VisibleFromScale = visibleFromScale;
            // This cast only succeeds when the derived series passes its own type as A.
            return (A)this;
        }
    }
}
