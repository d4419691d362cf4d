using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Net;
using System.Threading.Tasks;
using Infragistics.Olap.Core;
using Infragistics.Olap.Core.Data;
using Infragistics.Olap.Xmla;

namespace Infragistics.Olap.Adomd.Core
{
    /// <summary>
    /// The server-side OLAP provider of the ADOMD data source action: it opens the OLAP server
    /// named by an ADOMD connection string ("Data Source=url;Catalog=name;User ID=..;Password=..")
    /// and answers the discover and execute requests the pivot widgets send. The server is
    /// reached over HTTP by Core's remote XMLA provider, so any server speaking that protocol
    /// (here the XMLA stand-in, stubs/XmlaServer) can answer. A Catalog in the connection
    /// string is the catalog used when a request names none.
    /// </summary>
    internal class AdomdDataProvider : IOlapDiscoverDataProvider, IOlapExecuteCommandProvider
    {
        private readonly IXmlaDataProvider _provider;
        private readonly string _catalog;

        public AdomdDataProvider(string connectionString)
        {
            // Both null and empty strings fail here with ArgumentNullException.
            if (string.IsNullOrEmpty(connectionString))
            {
                throw new ArgumentNullException("connectionString");
            }
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            // Parsing happens on assignment. A malformed string throws ArgumentException, and key
            // lookups below ignore case.
            builder.ConnectionString = connectionString;
            // "DataSource" is tried only when "Data Source" is absent. An empty "Data Source="
            // yields "" rather than null, so it fails below without falling back.
            string serverUrl = Value(builder, "Data Source") ?? Value(builder, "DataSource");
            if (string.IsNullOrEmpty(serverUrl))
            {
                throw new ArgumentException("The connection string names no Data Source.", "connectionString");
            }
            // Catalog wins over Initial Catalog. Null means requests keep their own properties
            // unchanged.
            _catalog = Value(builder, "Catalog") ?? Value(builder, "Initial Catalog");
            ICredentials credentials = null;
            string user = Value(builder, "User ID");
            // Credentials are sent only when User ID is given. A missing Password then becomes a
            // null password.
            if (user != null)
            {
                credentials = new NetworkCredential(user, Value(builder, "Password"));
            }
            JsonRemoteRequestSerializer serializer = new JsonRemoteRequestSerializer();
            // The same serializer instance fills both serializer arguments.
            _provider = new RemoteXmlaDataProvder(serverUrl, credentials, serializer, serializer);
        }

        private static string Value(DbConnectionStringBuilder builder, string key)
        {
            object value;
            // A missing key and a null value both give null, so callers can chain alternatives
            // with ??.
            return builder.TryGetValue(key, out value) && value != null ? value.ToString() : null;
        }

        /// <summary>
        /// The request's properties with the connection's catalog added when they name none.
        /// </summary>
        private IEnumerable<KeyValueItem> WithCatalog(IEnumerable<KeyValueItem> properties)
        {
            // Without a default catalog the caller's sequence passes through as is, even when
            // null.
            if (_catalog == null)
            {
                return properties;
            }
            List<KeyValueItem> items = new List<KeyValueItem>();
            if (properties != null)
            {
                foreach (KeyValueItem item in properties)
                {
                    // A Catalog key in any case keeps the caller's choice. The partial copy is
                    // dropped and the original sequence returned.
                    if (string.Equals(item.Key, "Catalog", StringComparison.OrdinalIgnoreCase))
                    {
                        return properties;
                    }
                    items.Add(item);
                }
            }
            // With catalog "Sales", [Format=Tabular] becomes [Format=Tabular, Catalog=Sales]. Null
            // properties become [Catalog=Sales].
            items.Add(new KeyValueItem { Key = "Catalog", Value = _catalog });
            return items;
        }

        public Task<IEnumerable<Catalog>> DiscoverCatalogsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            // Catalog discovery alone is passed the properties without the default catalog.
            return _provider.DiscoverCatalogsAsync(properties, restrictions);
        }

        public Task<IEnumerable<Cube>> DiscoverCubesAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            return _provider.DiscoverCubesAsync(WithCatalog(properties), restrictions);
        }

        public Task<IEnumerable<Dimension>> DiscoverDimensionsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            return _provider.DiscoverDimensionsAsync(WithCatalog(properties), restrictions);
        }

        public Task<IEnumerable<Hierarchy>> DiscoverHierarchiesAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            return _provider.DiscoverHierarchiesAsync(WithCatalog(properties), restrictions);
        }

        public Task<IEnumerable<Level>> DiscoverLevelsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            return _provider.DiscoverLevelsAsync(WithCatalog(properties), restrictions);
        }

        public Task<IEnumerable<Measure>> DiscoverMeasuresAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            return _provider.DiscoverMeasuresAsync(WithCatalog(properties), restrictions);
        }

        public Task<IEnumerable<MeasureGroup>> DiscoverMeasureGroupsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            return _provider.DiscoverMeasureGroupsAsync(WithCatalog(properties), restrictions);
        }

        public Task<IEnumerable<MeasureGroupDimension>> DiscoverMeasureGroupDimensionsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            return _provider.DiscoverMeasureGroupDimensionsAsync(WithCatalog(properties), restrictions);
        }

        public Task<IEnumerable<Member>> DiscoverMembersAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            return _provider.DiscoverMembersAsync(WithCatalog(properties), restrictions);
        }

        public Task<IEnumerable<Kpi>> DiscoverKpisAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            return _provider.DiscoverKpisAsync(WithCatalog(properties), restrictions);
        }

        public Task<Result> ExecuteStatementAsync(string statement, IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> parameters)
        {
            // Statements get the default catalog too. Parameters are passed unchanged.
            return _provider.ExecuteStatementAsync(statement, WithCatalog(properties), parameters);
        }
    }
}
