using Infragistics.Shared;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents series of stacked data in which <see cref="Stacked100LineSeriesModel"/> is like <see cref="StackedLineSeriesModel"/>; 
    /// but it maps the maximum values of the data stacks to 100% to create a 100% stacked column like graph.
    /// </summary>
    public class Stacked100LineSeriesModel : StackedLineSeriesModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Stacked100LineSeriesModel"/> class.
        /// </summary>
        public Stacked100LineSeriesModel()
        {
            // Sets the serialized "type" so the browser renders a 100% stacked line rather than
            // the plain stacked line of the base model.
            this.SetString("type", "stacked100Line");
        }
    }
}
