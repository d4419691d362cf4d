using System.Web.Mvc;

using Newtonsoft.Json;
namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Renders individual markers rendered at data points.
    /// </summary>
    public class ScatterSeriesModel : ScatterBaseModel
    {



    }
}
