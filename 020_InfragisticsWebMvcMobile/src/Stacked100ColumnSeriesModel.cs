using Infragistics.Shared;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents stacked data presented as column series with the maximum values of all stacks rendered with a height of 100%.
    /// </summary>
    public class Stacked100ColumnSeriesModel : StackedColumnSeriesModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Stacked100ColumnSeriesModel"/> class.
        /// </summary>
        public Stacked100ColumnSeriesModel()
        {
            // The "type" key picks the browser-side series kind, so this string must match the
            // widget's name for the 100% stacked column series.
            this.SetString("type", "stacked100Column");
        }
    }
}
