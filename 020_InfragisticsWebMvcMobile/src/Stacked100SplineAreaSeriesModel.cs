using Infragistics.Shared;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents series of stacked data in which <see cref="Stacked100SplineAreaSeriesModel"/> is represented in a similar way as <see cref="StackedSplineAreaSeriesModel"/>; 
    /// but it maps the maximum values of the data stacks to 100% to create a 100% stacked column like graph.
    /// </summary>
    public class Stacked100SplineAreaSeriesModel : StackedSplineAreaSeriesModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Stacked100SplineAreaSeriesModel"/> class.
        /// </summary>
        public Stacked100SplineAreaSeriesModel()
        {
            // The "type" string here is the only thing that tells this model apart from the base
            // spline area model once serialized.
            this.SetString("type", "stacked100SplineArea");
        }
    }
}
