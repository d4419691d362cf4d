using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using Infragistics.Olap.Core;

namespace Infragistics.Olap.Xmla.SOAP
{
	/// <summary>
	/// One XMLA method as the SOAP client sends it: Discover (RequestType and Restrictions) or
	/// Execute (Command), with its PropertyList and the session header.
	/// </summary>
	internal class XmlaSoapMethod : IXmlaSoapMethod
	{
		static readonly XNamespace Analysis = XmlaNamespace.Analysis;

		readonly List<XElement> _parameters;
		readonly List<XElement> _headers = new List<XElement>();
		readonly XmlaSoapMessageHeader _header;
		readonly string _sessionId;

		public XmlaSoapMethod(string name, XmlaSoapMessageHeader header, string sessionId, params XElement[] parameters)
		{
			this.Name = name;
			this._header = header;
			this._sessionId = sessionId;
			this._parameters = new List<XElement>(parameters);
			this.Properties = new XmlaPropertiesCollection();
		}

		public static XmlaSoapMethod Discover(string requestType, IEnumerable<KeyValueItem> restrictions, XmlaSoapMessageHeader header, string sessionId)
		{
			// Null restrictions still send an empty RestrictionList. Each restriction key becomes
			// an element name, so it must be a valid XML name.
			return new XmlaSoapMethod("Discover", header, sessionId,
				new XElement(Analysis + "RequestType", requestType),
				new XElement(Analysis + "Restrictions", new XElement(Analysis + "RestrictionList",
					(restrictions ?? Enumerable.Empty<KeyValueItem>()).Select(r => new XElement(Analysis + r.Key, r.Value)))));
		}

		public static XmlaSoapMethod Execute(string statement, XmlaSoapMessageHeader header, string sessionId)
		{
			return new XmlaSoapMethod("Execute", header, sessionId,
				new XElement(Analysis + "Command", new XElement(Analysis + "Statement", statement)));
		}

		public string Name { get; private set; }

		public ReadOnlyCollection<XElement> Parameters
		{
			get { return this._parameters.AsReadOnly(); }
		}

		public XmlaPropertiesCollection Properties { get; private set; }

		public ReadOnlyCollection<XElement> Headers
		{
			get { return this._headers.AsReadOnly(); }
		}

		/// <summary>
		/// Adds the Properties parameter (the merged PropertyList) and builds the session header.
		/// </summary>
		public void Construct(XNamespace headerNamespace)
		{
			// Removing the Properties parameter before adding it, and clearing the headers, lets
			// Construct run more than once without duplicating either.
			this._parameters.RemoveAll(p => p.Name == Analysis + "Properties");
			this._parameters.Add(new XElement(Analysis + "Properties", new XElement(Analysis + "PropertyList",
				this.Properties.Select(p => new XElement(Analysis + p.Key, p.Value)))));

			this._headers.Clear();
			// Any other header value adds no header. Session and EndSession need a non-null
			// session id, since XAttribute throws on a null value.
			switch (this._header)
			{
				case XmlaSoapMessageHeader.BeginSession:
					this._headers.Add(new XElement(headerNamespace + "BeginSession"));
					break;
				case XmlaSoapMessageHeader.Session:
					this._headers.Add(new XElement(headerNamespace + "Session", new XAttribute("SessionId", this._sessionId)));
					break;
				case XmlaSoapMessageHeader.EndSession:
					this._headers.Add(new XElement(headerNamespace + "EndSession", new XAttribute("SessionId", this._sessionId)));
					break;
			}
		}

		/// <summary>
		/// Later merges overwrite keys already present, so the last collection merged wins.
		/// </summary>
		public void MergeProperties(XmlaPropertiesCollection properties)
		{
			foreach (var property in properties)
				this.Properties[property.Key] = property.Value;
		}
	}
}
