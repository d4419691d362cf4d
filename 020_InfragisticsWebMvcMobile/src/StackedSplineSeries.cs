using Infragistics.Shared;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web.Mvc;
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Represents series of stacked data.
    /// </summary>
    /// <typeparam name="T">The item type of the series.</typeparam>
    /// <typeparam name="M">The model type of the series.</typeparam>
    /// <typeparam name="A">The actual object type that builds the series.</typeparam>
    public class StackedSplineSeries<T, M, A> :
        HorizontalStackedSeriesBase<T, M, A>
        where T : class
        where M : StackedSplineSeriesModel, new()
        where A : StackedSplineSeries<T, M, A>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StackedSplineSeries&lt;T, M, A&gt;"/> class.
        /// </summary>
        public StackedSplineSeries()
            : base()
        {
        }
    }
}
