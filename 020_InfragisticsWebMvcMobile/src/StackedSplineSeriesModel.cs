using Infragistics.Shared;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Represents series of stacked data.
    /// </summary>
    public class StackedSplineSeriesModel : HorizontalStackedSeriesBaseModel
    {
    }
}
