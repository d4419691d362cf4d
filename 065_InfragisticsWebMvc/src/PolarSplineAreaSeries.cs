using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders filled areas interpolated by curves between and underneath each data point positioned relative to polar axes.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source of this series.
    /// </typeparam>
    public class PolarSplineAreaSeries<T> : PolarLineSeriesBase<T, PolarSplineAreaSeriesModel, PolarSplineAreaSeries<T>>
        where T : class
    {
        /// <summary>
        /// Gets or sets the stiffness of the interpolating splines, which ranges from 0 to 1. Sharp curves are obtained by using a stiffness of 0, and linear blends are obtained at 1. The default value is 0.25.
        /// </summary>
        public PolarSplineAreaSeries<T> Stiffness(double stiffness)
        {
            // The 0 to 1 range in the summary is not checked in this method. The double goes to
            // the model exactly as passed.
            Model.Stiffness = stiffness;
            return this;
        }

    }
}
