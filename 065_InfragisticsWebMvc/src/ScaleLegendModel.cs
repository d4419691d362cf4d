using System.Web.Mvc;

using Newtonsoft.Json;
namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Series that renders the legend
    /// </summary>
    public class ScaleLegendModel : LegendBaseModel
    {



    }
}
