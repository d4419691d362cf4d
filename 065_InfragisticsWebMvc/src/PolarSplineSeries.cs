using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders parametric curve segments interpolating between data points which are positioned relative to polar axes.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source of this series.
    /// </typeparam>
    public class PolarSplineSeries<T> : PolarLineSeriesBase<T, PolarSplineSeriesModel, PolarSplineSeries<T>>
        where T : class
    {
        /// <summary>
        /// Gets or sets the stiffness of the interpolating splines, which ranges from 0 to 1. Sharp curves are obtained by using a stiffness of 0, and linear blends are obtained at 1. The default value is 0.25.
        /// </summary>
        public PolarSplineSeries<T> Stiffness(double stiffness)
        {
            // The double is written to the model without being clamped to 0 to 1. A second call
            // replaces the first value.
            Model.Stiffness = stiffness;
            return this;
        }


    }
}
