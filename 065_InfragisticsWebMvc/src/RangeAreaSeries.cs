namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders a rectilinear band filling the area between and underneath lines drawn through each pair of low and high values across a horizontal axis.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source of this series.
    /// </typeparam>
    public class RangeAreaSeries<T> : HorizontalRangeCategorySeries<T, RangeAreaSeriesModel, RangeAreaSeries<T>>
        where T : class
    {



    }
}
