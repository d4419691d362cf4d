using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents a contour line series.
    /// </summary>
    /// <typeparam name="T">The model data type.</typeparam>
    public class ContourLineSeries<T> : XYTriangulatingSeries<T, ContourLineSeriesModel, ContourLineSeries<T>> where T : class
    {
        /// <summary>
        /// Sets the value path.
        /// </summary>
        /// <param name="valueMemberPath">The value path.</param>
        /// <returns>The contour line series instance.</returns>
        public ContourLineSeries<T> ValueMemberPath(string valueMemberPath)
        {
            // The path is stored as text and is not checked against the members of T.
            Model.ValueMemberPath = valueMemberPath;
            // This cast always succeeds, because this class is the A type argument it passes to
            // its base.
            return (ContourLineSeries<T>)this;
        }
    }
}
