using System;
using System.Net;
using Infragistics.Olap.Core;

namespace Infragistics.Olap.Xmla
{
	/// <summary>
	/// Creates the providers that talk XMLA (SOAP over HTTP) to the server through one
	/// XmlaConnection, and keeps the session the server opened for them.
	/// </summary>
	internal class XmlaSoapDataProviderFactory : IOlapDataProviderFactory
	{
		readonly XmlaConnection _connection;

		public XmlaSoapDataProviderFactory(Uri serverUri, ICredentials credentials)
		{
			this._connection = new XmlaConnection(serverUri, credentials);
		}

		/// <summary>The server's session of these providers, or null before the first answer.</summary>
		public string SessionId { get; set; }

		public IOlapDiscoverDataProvider CreateDataProvider()
		{
			return new XmlaSoapDataProvider(this._connection, this);
		}
	}
}
