namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders individual markers rendered at data points.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source of this series.
    /// </typeparam>
    public class ScatterSeries<T> : ScatterBase<T, ScatterSeriesModel, ScatterSeries<T>>
        where T : class
    {



    }
}
