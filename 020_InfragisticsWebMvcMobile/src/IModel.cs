/*
 * Declares a model that can serialize itself into a JSON string.
 */
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace Infragistics.Web.Mvc
{
    public interface IModel
    {
        string ToJson();
    }

}
