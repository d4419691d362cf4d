namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Series that renders the legend
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source of this series.
    /// </typeparam>
    public class ScaleLegend<T> : LegendBase<T, ScaleLegendModel, ScaleLegend<T>>
        where T : class
    {



    }
}
