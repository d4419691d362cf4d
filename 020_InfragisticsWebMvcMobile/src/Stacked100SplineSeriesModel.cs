using Infragistics.Shared;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents series of stacked data in which <see cref="Stacked100SplineSeriesModel"/> is represented in a similar way as <see cref="StackedSplineSeriesModel"/>; 
    /// but it maps the maximum values of the data stacks to 100% to create a 100% stacked column like graph.
    /// </summary>
    public class Stacked100SplineSeriesModel : StackedSplineSeriesModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Stacked100SplineSeriesModel"/> class.
        /// </summary>
        public Stacked100SplineSeriesModel()
        {
            // Written in the constructor so every instance carries the "stacked100Spline" type
            // before any other setting is added.
            this.SetString("type", "stacked100Spline");
        }
    }
}
