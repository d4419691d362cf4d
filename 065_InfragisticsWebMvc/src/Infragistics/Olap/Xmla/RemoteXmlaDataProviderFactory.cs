using System.Net;
using Infragistics.Olap.Core;

namespace Infragistics.Olap.Xmla
{
    /// <summary>
    /// Creates the providers that send the requests of an MDX data source as JSON to a remote
    /// endpoint (see RemoteXmlaDataProvder).
    /// </summary>
    internal class RemoteXmlaDataProviderFactory : IOlapDataProviderFactory
    {
        readonly string _serverUrl;
        readonly ICredentials _credentials;

        public RemoteXmlaDataProviderFactory(string serverUrl, ICredentials credentials)
        {
            this._serverUrl = serverUrl;
            this._credentials = credentials;
        }

        public IOlapDiscoverDataProvider CreateDataProvider()
        {
            var serializer = new JsonRemoteRequestSerializer();
            return new RemoteXmlaDataProvder(this._serverUrl, this._credentials, serializer, serializer);
        }
    }
}
