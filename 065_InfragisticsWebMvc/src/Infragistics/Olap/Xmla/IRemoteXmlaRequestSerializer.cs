/*
 * Declares turning a RemoteXmlaRequest into a string and parsing one back.
 */
using System.Web.Script.Serialization;

namespace Infragistics.Olap.Xmla
{
	public interface IRemoteXmlaRequestSerializer
	{
		string SerializeRequest(RemoteXmlaRequest request);
		RemoteXmlaRequest DeserializeRequest(string request);
	}
}
