/*
 * Passes a JSON string unchanged to the JsonModel base constructor and adds no members.
 */
using Infragistics.Web.Mvc;
using Newtonsoft.Json;
using System.Web.UI;
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace Infragistics.Web.Mvc
{
    internal class BrushJsonModel : JsonModel
    {
        public BrushJsonModel(string json) : base(json) { }
    }
}
