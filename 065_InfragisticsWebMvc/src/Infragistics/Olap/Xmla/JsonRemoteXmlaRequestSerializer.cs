/*
 * Converts a RemoteXmlaRequest to and from a JSON string by handing its own JavaScriptSerializer
 * to the shared RemoteXmlaRequestJsonTypeSeriazlier instance, which does the field mapping.
 */
using System.Web.Script.Serialization;

namespace Infragistics.Olap.Xmla {
	internal class JsonRemoteXmlaRequestSerializer : IRemoteXmlaRequestSerializer
	{
		/// <summary>
		/// Created once per instance and reused for every call.
		/// </summary>
		private JavaScriptSerializer _serializer;

		public JsonRemoteXmlaRequestSerializer()
		{
			_serializer = new JavaScriptSerializer();
		}

        public string SerializeRequest(RemoteXmlaRequest request)
        {
            return RemoteXmlaRequestJsonTypeSeriazlier.Instance.Serialize(request, _serializer);
        }

        public RemoteXmlaRequest DeserializeRequest(string request)
        {
            return RemoteXmlaRequestJsonTypeSeriazlier.Instance.Deserialize(request, _serializer);
        }
	}
}
