/*
 * Keeps a server URI and credentials and hands out XMLA SOAP web clients set up with both.
 */
using System;
using System.Text;
using Infragistics.Olap.Core;
using System.Net;
using Infragistics.Olap.Xmla.Core;

namespace Infragistics.Olap.Xmla
{
  internal class XmlaConnection : IXmlaConnection
  {
    Uri _serverUri;
    ICredentials _credentials;

    public XmlaConnection(Uri serverUri, ICredentials credentials)
    {
      this._serverUri = serverUri;
      this._credentials = credentials;
    }



    #region IXmlaConnection Members

    /// <summary>
    /// Each call returns a new UTF-8 client, and every client gets the same credentials object.
    /// </summary>
    public XmlaSoapWebClient<T> GetXmlaSoapWebClient<T>() where T : class, IXmlaMethodResult
    {
      return new XmlaSoapWebClient<T>(this._serverUri, Encoding.UTF8)
        { Credentials = this._credentials };
    }

    #endregion
  }
}
