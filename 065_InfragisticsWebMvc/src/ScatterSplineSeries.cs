using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders curved segments interpolating between data points.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source of this series.
    /// </typeparam>
    public class ScatterSplineSeries<T> : ScatterBase<T, ScatterSplineSeriesModel, ScatterSplineSeries<T>>
        where T : class
    {
        /// <summary>
        /// Gets or sets the stiffness of the interpolating splines, which ranges from 0 to 1. Sharp curves are obtained by using a stiffness of 0, and linear blends are obtained at 1. The default value is 0.25.
        /// </summary>
        public ScatterSplineSeries<T> Stiffness(double stiffness)
        {
            // The double is stored unchecked against the 0 to 1 range. A second call overwrites
            // the first.
            Model.Stiffness = stiffness;
            return this;
        }


    }
}
