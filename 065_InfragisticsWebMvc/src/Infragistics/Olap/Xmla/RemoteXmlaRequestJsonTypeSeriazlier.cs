/*
 * Converts a RemoteXmlaRequest to and from a loosely typed JSON object. The request type and
 * statement are stored as plain values, and the three string dictionaries go through the
 * dictionary helpers of JsonSerializerUtils. One shared instance is reached through Instance.
 */
using Infragistics.Shared;

namespace Infragistics.Olap.Xmla
{
	internal class RemoteXmlaRequestJsonTypeSeriazlier : JsonTypeSeriazlierBase<RemoteXmlaRequest>
	{
		private static RemoteXmlaRequestJsonTypeSeriazlier _instance = new RemoteXmlaRequestJsonTypeSeriazlier();

		private RemoteXmlaRequestJsonTypeSeriazlier()
		{
		}

		public static RemoteXmlaRequestJsonTypeSeriazlier Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// Key "s" holds the statement and "par" the parameters. Because "p" and "par" are distinct
		/// keys, properties and parameters never overwrite each other.
		/// </summary>
		public override RemoteXmlaRequest FromJsonObject(object o)
		{
			RemoteXmlaRequest res = new RemoteXmlaRequest()
			{
				Type = (RemoteXmlaRequestType)JsonSerializerUtils.GetObjectProperty(o, "t"),
				Properties = JsonSerializerUtils.GetStringDictionaryProperty(o, "p"),
				Restrictions = JsonSerializerUtils.GetStringDictionaryProperty(o, "r"),
				Parameters = JsonSerializerUtils.GetStringDictionaryProperty(o, "par"),
				Statement = (string)JsonSerializerUtils.GetObjectProperty(o, "s")
			};

			return res;
		}

		public override object ToJsonObject(RemoteXmlaRequest o)
		{
			object obj = JsonSerializerUtils.CreateObject();
			JsonSerializerUtils.SetObjectProperty(obj, "t", o.Type);
			JsonSerializerUtils.SetStringDictionaryProperty(obj, "p", o.Properties);
			JsonSerializerUtils.SetStringDictionaryProperty(obj, "r", o.Restrictions);
			JsonSerializerUtils.SetStringDictionaryProperty(obj, "par", o.Parameters);
			JsonSerializerUtils.SetObjectProperty(obj, "s", o.Statement);
			return obj;
		}
	}
}
