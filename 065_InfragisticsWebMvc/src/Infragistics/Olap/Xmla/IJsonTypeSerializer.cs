/*
 * Declares converting one type to and from JSON strings and to and from loose objects.
 */
using System.Web.Script.Serialization;
using Infragistics.Shared;

namespace Infragistics.Olap.Xmla
{
	internal interface IJsonTypeSerializer<T>
	{
		T Deserialize(string s, JavaScriptSerializer serializer);
		string Serialize(T o, JavaScriptSerializer serializer);
		T FromJsonObject(object o);
		object ToJsonObject(T o);
	}
}
