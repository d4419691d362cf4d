using System;
using System.Net;
using Infragistics.Olap.Core;

namespace Infragistics.Olap.Xmla
{
    /// <summary>
    /// An MDX data source over an XMLA server (Core's XmlaDataSourceInternal): the catalog, cube
    /// and axes the initial settings name, queried through the settings' transport.
    /// </summary>
    public class XmlaDataSource : Infragistics.Olap.Mdx.MdxDataSource
    {
        private readonly Uri serverUri;
        private readonly XmlaDataSourceInitialSettings settings;

        public XmlaDataSource(Uri serverUri, XmlaDataSourceInitialSettings settings)
        {
            if (serverUri == null)
                throw new ArgumentNullException("serverUri");

            this.serverUri = serverUri;
            this.settings = settings ?? new XmlaDataSourceInitialSettings();
        }

        /// <summary>The address of the server's XMLA endpoint.</summary>
        public Uri ServerUri
        {
            get { return this.serverUri; }
        }

        internal override OlapDataSourceInternal CreateDataSourceInternal()
        {
            IOlapDataProviderFactory factory = this.settings.Transport == XmlaTransport.Json
                ? (IOlapDataProviderFactory)new RemoteXmlaDataProviderFactory(this.serverUri.AbsoluteUri, this.settings.Credentials)
                : new XmlaSoapDataProviderFactory(this.serverUri, this.settings.Credentials);

            return new XmlaDataSourceInternal(new MdxDataSourceOptions
            {
                Catalog = this.settings.Catalog,
                Cube = this.settings.Cube,
                Rows = this.settings.Rows,
                Columns = this.settings.Columns,
                Filters = this.settings.Filters,
                Measures = this.settings.Measures,
                DataProviderFactory = factory,
            });
        }
    }

    /// <summary>
    /// How an XMLA data source's requests reach the server.
    /// </summary>
    public enum XmlaTransport
    {
        /// <summary>XMLA Discover and Execute sent as SOAP over HTTP.</summary>
        Soap,

        /// <summary>The requests posted as JSON to a remote XMLA endpoint.</summary>
        Json,
    }

    /// <summary>
    /// What an XMLA data source opens at start: the catalog and cube (none: the data selector
    /// lists the catalogs to choose from), the unique names placed on its axes (comma separated),
    /// the transport and the credentials sent to the server.
    /// </summary>
    public class XmlaDataSourceInitialSettings
    {
        public string Catalog { get; set; }
        public string Cube { get; set; }
        public string Rows { get; set; }
        public string Columns { get; set; }
        public string Filters { get; set; }
        public string Measures { get; set; }
        public XmlaTransport Transport { get; set; }
        public ICredentials Credentials { get; set; }
    }
}
