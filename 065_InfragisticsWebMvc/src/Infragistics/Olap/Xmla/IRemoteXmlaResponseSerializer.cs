/*
 * Declares response serialization; responses travel as object, so the request type tells which
 * shape to read or write.
 */
using Infragistics.Olap.Core;
using Infragistics.Olap.Core.Data;
using Infragistics.Shared;

namespace Infragistics.Olap.Xmla
{
	public interface IRemoteXmlaResponseSerializer
	{
		string SerializeResponse(object response, RemoteXmlaRequestType type);

		object DeserializeResponse(string response, RemoteXmlaRequestType type);
	}
}
