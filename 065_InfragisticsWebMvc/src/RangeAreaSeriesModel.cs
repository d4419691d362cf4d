using System.Web.Mvc;

using Newtonsoft.Json;
namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders a rectilinear band filling the area between and underneath lines drawn through each pair of low and high values across a horizontal axis.
    /// </summary>
    public class RangeAreaSeriesModel : HorizontalRangeCategorySeriesModel
    {


    }
}
