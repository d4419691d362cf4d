/*
 * Legend model that adds no keys to those of LegendBaseModel.
 */
using System.Web.Script.Serialization;
using System.Web.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    public class ItemLegendModel : LegendBaseModel
    {
    }
}
