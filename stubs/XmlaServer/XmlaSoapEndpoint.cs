// Part of the stand-in for the XMLA server (Analysis Services; see XmlaServer.cs): answers the
// XMLA Discover and Execute methods sent as SOAP 1.1 over HTTP (065's XmlaConnection and its
// SOAP client) from the same cube as the JSON requests: schema rowsets, and the multidimensional
// data set of an MDX statement. The session header is kept: BeginSession opens a session whose id
// the answer's Session header carries, Session and EndSession must name an open one (EndSession
// closes it). An unknown catalog, session or method, or any other error, is answered with a SOAP
// fault (HTTP 500).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Infragistics.Olap.Core;
using Infragistics.Olap.Core.Data;
using Infragistics.Olap.FlatData;
using Infragistics.Olap.Xmla.Core.Serializer;

namespace XmlaServer
{
    class XmlaSoapEndpoint
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Analysis = "urn:schemas-microsoft-com:xml-analysis";
        static readonly XNamespace Rowset = "urn:schemas-microsoft-com:xml-analysis:rowset";
        static readonly XNamespace MdDataset = "urn:schemas-microsoft-com:xml-analysis:mddataset";
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        static readonly XNamespace Xsd = "http://www.w3.org/2001/XMLSchema";

        readonly FlatDataProvider _cube;
        readonly HashSet<string> _sessions = new HashSet<string>();

        public XmlaSoapEndpoint(FlatDataProvider cube)
        {
            this._cube = cube;
        }

        public string Answer(string request, out int status)
        {
            try
            {
                XElement envelope = XDocument.Parse(request).Root;
                string sessionId = this.Session(envelope.Element(Soap + "Header"));
                XElement method = envelope.Element(Soap + "Body").Elements().First();
                var properties = Items(method.Elements(Analysis + "Properties").Elements(Analysis + "PropertyList").Elements());
                var catalog = properties.FirstOrDefault(p => p.Key == "Catalog");
                if (catalog != null && catalog.Value != XmlaServer.CatalogName)
                    throw new InvalidOperationException("Either the user does not have access to the '" + catalog.Value + "' database, or the database does not exist.");

                XElement result;
                if (method.Name == Analysis + "Discover")
                {
                    var restrictions = Items(method.Elements(Analysis + "Restrictions").Elements(Analysis + "RestrictionList").Elements());
                    result = this.Discover((string)method.Element(Analysis + "RequestType"), properties, restrictions);
                }
                else if (method.Name == Analysis + "Execute")
                    result = DataSet(this._cube.ExecuteStatementAsync((string)method.Element(Analysis + "Command").Element(Analysis + "Statement"), properties, null).Result);
                else
                    throw new NotSupportedException("The XMLA method " + method.Name.LocalName + " is not answered.");

                status = 200;
                return new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName),
                    new XElement(Soap + "Header", sessionId == null ? null : new XElement(Analysis + "Session", new XAttribute("SessionId", sessionId))),
                    new XElement(Soap + "Body", new XElement(Analysis + (method.Name.LocalName + "Response"), new XElement(Analysis + "return", result))))
                    .ToString(SaveOptions.DisableFormatting);
            }
            catch (Exception ex)
            {
                status = 500;
                return new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName),
                    new XElement(Soap + "Body", new XElement(Soap + "Fault",
                        new XElement("faultcode", "soap:Client"),
                        new XElement("faultstring", (ex is AggregateException ? ex.InnerException : ex).Message))))
                    .ToString(SaveOptions.DisableFormatting);
            }
        }

        /// <summary>The session the answer carries, after the request's session header.</summary>
        string Session(XElement header)
        {
            if (header == null)
                return null;
            lock (this._sessions)
            {
                if (header.Element(Analysis + "BeginSession") != null)
                {
                    string id = Guid.NewGuid().ToString("D");
                    this._sessions.Add(id);
                    return id;
                }
                XElement session = header.Element(Analysis + "Session") ?? header.Element(Analysis + "EndSession");
                if (session == null)
                    return null;
                string sessionId = (string)session.Attribute("SessionId");
                if (!this._sessions.Contains(sessionId ?? ""))
                    throw new InvalidOperationException("The session '" + sessionId + "' was not found.");
                if (session.Name.LocalName == "EndSession")
                {
                    this._sessions.Remove(sessionId);
                    return null;
                }
                return sessionId;
            }
        }

        XElement Discover(string requestType, List<KeyValueItem> properties, List<KeyValueItem> restrictions)
        {
            switch (requestType)
            {
                case "DBSCHEMA_CATALOGS": return Rows(this._cube.DiscoverCatalogsAsync(properties, restrictions).Result, XmlaRowsetSerializers.Catalogs);
                case "MDSCHEMA_CUBES": return Rows(this._cube.DiscoverCubesAsync(properties, restrictions).Result, XmlaRowsetSerializers.Cubes);
                case "MDSCHEMA_DIMENSIONS": return Rows(this._cube.DiscoverDimensionsAsync(properties, restrictions).Result, XmlaRowsetSerializers.Dimensions);
                case "MDSCHEMA_HIERARCHIES": return Rows(this._cube.DiscoverHierarchiesAsync(properties, restrictions).Result, XmlaRowsetSerializers.Hierarchies);
                case "MDSCHEMA_LEVELS": return Rows(this._cube.DiscoverLevelsAsync(properties, restrictions).Result, XmlaRowsetSerializers.Levels);
                case "MDSCHEMA_MEASURES": return Rows(this._cube.DiscoverMeasuresAsync(properties, restrictions).Result, XmlaRowsetSerializers.Measures);
                case "MDSCHEMA_MEASUREGROUPS": return Rows(this._cube.DiscoverMeasureGroupsAsync(properties, restrictions).Result, XmlaRowsetSerializers.MeasureGroups);
                case "MDSCHEMA_MEASUREGROUP_DIMENSIONS": return Rows(this._cube.DiscoverMeasureGroupDimensionsAsync(properties, restrictions).Result, XmlaRowsetSerializers.MeasureGroupDimensions);
                case "MDSCHEMA_MEMBERS": return Rows(this._cube.DiscoverMembersAsync(properties, restrictions).Result, XmlaRowsetSerializers.Members);
                case "MDSCHEMA_KPIS": return Rows(this._cube.DiscoverKpisAsync(properties, restrictions).Result, XmlaRowsetSerializers.Kpis);
                default: throw new NotSupportedException("The schema rowset " + requestType + " is not answered.");
            }
        }

        static XElement Rows<T>(IEnumerable<T> items, XmlaRowsetSerializer<T> serializer) where T : new()
        {
            return new XElement(Rowset + "root", items.Select(item => new XElement(Rowset + "row",
                serializer.Columns.Select(c => new { c.Key, Value = c.Value[0].GetValue(item, null) })
                    .Where(c => c.Value != null)
                    .Select(c => new XElement(Rowset + c.Key, Text(c.Value))))));
        }

        static string Text(object value)
        {
            if (value is Enum)
                return Convert.ToInt32(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            if (value is bool)
                return XmlConvert.ToString((bool)value);
            if (value is DateTime)
                return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        static XElement DataSet(Result result)
        {
            return new XElement(MdDataset + "root",
                new XAttribute(XNamespace.Xmlns + "xsi", Xsi.NamespaceName), new XAttribute(XNamespace.Xmlns + "xsd", Xsd.NamespaceName),
                new XElement(MdDataset + "Axes", result.Axes.Select(axis => new XElement(MdDataset + "Axis", new XAttribute("name", axis.Name),
                    new XElement(MdDataset + "Tuples", axis.Tuples.Select(tuple => new XElement(MdDataset + "Tuple",
                        tuple.Members.Select(m => new XElement(MdDataset + "Member", new XAttribute("Hierarchy", m.HierarchyUniqueName),
                            new XElement(MdDataset + "UName", m.UniqueName),
                            new XElement(MdDataset + "Caption", m.Caption),
                            new XElement(MdDataset + "LName", m.LevelUniqueName),
                            new XElement(MdDataset + "LNum", m.LevelNumber),
                            new XElement(MdDataset + "DisplayInfo", m.DisplayInfo),
                            (m.Properties ?? new Dictionary<string, string>()).Where(p => p.Value != null).Select(p => new XElement(MdDataset + p.Key, p.Value)))))))))),
                new XElement(MdDataset + "CellData", result.Cells.Select(cell => new XElement(MdDataset + "Cell", new XAttribute("CellOrdinal", cell.CellOrdinal),
                    cell.Properties.Where(p => p.Value != null).Select(p => new XElement(MdDataset + p.Key, Type(p.Value), Text(p.Value)))))));
        }

        /// <summary>The xsi:type of a cell value (the formatted value is a string).</summary>
        static XAttribute Type(object value)
        {
            string type = value is double || value is float || value is decimal ? "xsd:double"
                : value is int || value is short || value is byte ? "xsd:int"
                : value is long ? "xsd:long"
                : "xsd:string";
            return new XAttribute(Xsi + "type", type);
        }

        static List<KeyValueItem> Items(IEnumerable<XElement> elements)
        {
            return elements.Select(e => new KeyValueItem { Key = e.Name.LocalName, Value = e.Value }).ToList();
        }
    }
}
