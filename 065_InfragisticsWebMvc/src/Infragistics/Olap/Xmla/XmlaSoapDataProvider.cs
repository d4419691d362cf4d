using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Infragistics.Olap.Core;
using Infragistics.Olap.Core.Data;
using Infragistics.Olap.Xmla.Core;
using Infragistics.Olap.Xmla.Core.OlapSchema;
using Infragistics.Olap.Xmla.Core.Serializer;
using Infragistics.Olap.Xmla.SOAP;

namespace Infragistics.Olap.Xmla
{
	/// <summary>
	/// Answers the MDX data source's requests with XMLA Discover and Execute methods sent as SOAP
	/// through the connection's clients. The catalog named in the restrictions (or parameters) goes
	/// as the Catalog property. The first request opens a session (BeginSession); later requests of
	/// the same factory carry it (Session).
	/// </summary>
	internal class XmlaSoapDataProvider : IXmlaDataProvider
	{
		static readonly XNamespace Rowset = XmlaNamespace.Rowset;

		readonly IXmlaConnection _connection;
		readonly XmlaSoapDataProviderFactory _factory;

		public XmlaSoapDataProvider(IXmlaConnection connection, XmlaSoapDataProviderFactory factory)
		{
			this._connection = connection;
			this._factory = factory;
		}

		public Task<IEnumerable<Catalog>> DiscoverCatalogsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
		{
			return this.Discover(XmlaConstants.SchemaCatalogsStringConstant, XmlaRowsetSerializers.Catalogs, properties, restrictions);
		}

		public Task<IEnumerable<Cube>> DiscoverCubesAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
		{
			return this.Discover(OlapSchemaConstants.Cubes, XmlaRowsetSerializers.Cubes, properties, restrictions);
		}

		public Task<IEnumerable<Dimension>> DiscoverDimensionsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
		{
			return this.Discover(OlapSchemaConstants.Dimensions, XmlaRowsetSerializers.Dimensions, properties, restrictions);
		}

		public Task<IEnumerable<Hierarchy>> DiscoverHierarchiesAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
		{
			return this.Discover(OlapSchemaConstants.Hierarchies, XmlaRowsetSerializers.Hierarchies, properties, restrictions);
		}

		public Task<IEnumerable<Level>> DiscoverLevelsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
		{
			return this.Discover(OlapSchemaConstants.Levels, XmlaRowsetSerializers.Levels, properties, restrictions);
		}

		public Task<IEnumerable<Measure>> DiscoverMeasuresAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
		{
			return this.Discover(OlapSchemaConstants.Measures, XmlaRowsetSerializers.Measures, properties, restrictions);
		}

		public Task<IEnumerable<MeasureGroup>> DiscoverMeasureGroupsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
		{
			return this.Discover(OlapSchemaConstants.MeasureGroups, XmlaRowsetSerializers.MeasureGroups, properties, restrictions);
		}

		public Task<IEnumerable<MeasureGroupDimension>> DiscoverMeasureGroupDimensionsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
		{
			return this.Discover(OlapSchemaConstants.MeasureGroupDimensions, XmlaRowsetSerializers.MeasureGroupDimensions, properties, restrictions);
		}

		public Task<IEnumerable<Member>> DiscoverMembersAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
		{
			return this.Discover(OlapSchemaConstants.Members, XmlaRowsetSerializers.Members, properties, restrictions);
		}

		public Task<IEnumerable<Kpi>> DiscoverKpisAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
		{
			return this.Discover(OlapSchemaConstants.Kpis, XmlaRowsetSerializers.Kpis, properties, restrictions);
		}

		public Task<Result> ExecuteStatementAsync(string statement, IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> parameters)
		{
			// Parameters go into Send's restrictions argument, so a catalog name among them also
			// becomes the Catalog property.
			return this.Send(XmlaSoapMethod.Execute(statement, this.Header, this._factory.SessionId), "Multidimensional", properties, parameters)
				.ContinueWith(t => XmlaResultSerializer.Instance.Deserialize(t.Result.Return));
		}

		Task<IEnumerable<T>> Discover<T>(string requestType, XmlaRowsetSerializer<T> serializer, IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions) where T : new()
		{
			// ToList parses the rows once, when the response arrives, not on every enumeration. A
			// fault in the send resurfaces here as an AggregateException from t.Result.
			return this.Send(XmlaSoapMethod.Discover(requestType, restrictions, this.Header, this._factory.SessionId), "Tabular", properties, restrictions)
				.ContinueWith(t => (IEnumerable<T>)t.Result.Return.Elements(Rowset + XmlaConstants.RowStringConstant).Select(r => serializer.Deserialize(r)).ToList());
		}

		XmlaSoapMessageHeader Header
		{
			// No stored session id means this request opens the session. Once a response returns
			// an id, later requests of the same factory join it.
			get { return this._factory.SessionId == null ? XmlaSoapMessageHeader.BeginSession : XmlaSoapMessageHeader.Session; }
		}

		Task<XmlaMethodResult> Send(XmlaSoapMethod method, string format, IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
		{
			// Order matters: Format first, then the catalog taken from the restrictions, then the
			// caller's properties. A caller's "Format" or Catalog therefore overrides both.
			var merged = new XmlaPropertiesCollection { { "Format", format } };
			var catalog = restrictions == null ? null : restrictions.FirstOrDefault(r => r.Key == CubeRestrictions.CatalogName);
			if (catalog != null)
				merged[XmlaConstants.CatalogPropertyNameStringConstant] = catalog.Value;
			foreach (var property in properties ?? Enumerable.Empty<KeyValueItem>())
				merged[property.Key] = property.Value;
			method.MergeProperties(merged);

			return this._connection.GetXmlaSoapWebClient<XmlaMethodResult>().SendAsync(method, r => new XmlaMethodResult(r)).ContinueWith(t =>
			{
				// A response without a session id leaves the stored id unchanged rather than
				// clearing it.
				if (t.Result.SessionId != null)
					this._factory.SessionId = t.Result.SessionId;
				return t.Result;
			});
		}
	}
}
