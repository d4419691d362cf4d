namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders individual markers rendered at data points which are positioned relative to polar axes.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source of this series.
    /// </typeparam>
    public class PolarScatterSeries<T> : PolarBase<T, PolarScatterSeriesModel, PolarScatterSeries<T>>
        where T : class
    {



    }
}
