using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders individual markers rendered at data points which are positioned relative to polar axes.
    /// </summary>
    public class PolarScatterSeriesModel : PolarBaseModel
    {

    }
}
