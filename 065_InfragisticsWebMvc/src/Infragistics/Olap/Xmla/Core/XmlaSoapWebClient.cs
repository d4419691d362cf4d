using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using Infragistics.Olap.Xmla.SOAP;

namespace Infragistics.Olap.Xmla.Core
{
	/// <summary>
	/// Sends one XMLA method to the server as a SOAP 1.1 request over HTTP POST and reads the
	/// answer: the result built from the element inside the method's return element, with the
	/// SessionId of the Session header the server answered with. A SOAP fault ends the task with
	/// an XmlaSoapException holding the server's faultstring.
	/// </summary>
	internal class XmlaSoapWebClient<T> : WebClient where T : class, IXmlaMethodResult
	{
		static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
		static readonly XNamespace Analysis = XmlaNamespace.Analysis;

		readonly Uri _serverUri;

		public XmlaSoapWebClient(Uri serverUri, Encoding encoding)
		{
			this._serverUri = serverUri;
			this.Encoding = encoding;
		}

		public Task<T> SendAsync(IXmlaSoapMethod method, Func<XElement, T> createResult)
		{
			method.Construct(Analysis);
			var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName),
				new XElement(Soap + "Header", method.Headers),
				new XElement(Soap + "Body", new XElement(Analysis + method.Name, method.Parameters)));
			this.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=" + this.Encoding.WebName;
			this.Headers["SOAPAction"] = "\"" + XmlaNamespace.Analysis + ":" + method.Name + "\"";
			string request = envelope.ToString(SaveOptions.DisableFormatting);
			return Task.Factory.StartNew(() => this.Read(request, createResult));
		}

		T Read(string request, Func<XElement, T> createResult)
		{
			string text;
			WebException error = null;
			try
			{
				text = this.UploadString(this._serverUri, "POST", request);
			}
			catch (WebException ex)
			{
				// A fault comes back with HTTP status 500 and the fault envelope as the body.
				if (ex.Response == null)
					throw;
				error = ex;
				using (var reader = new StreamReader(ex.Response.GetResponseStream(), this.Encoding))
					text = reader.ReadToEnd();
			}

			XElement root;
			try
			{
				root = XDocument.Parse(text).Root;
			}
			catch (XmlException)
			{
				if (error != null)
					throw error;
				throw;
			}
			XElement body = root.Element(Soap + "Body");
			XElement fault = body.Element(Soap + "Fault");
			if (fault != null)
				throw new XmlaSoapException((string)fault.Element("faultcode"), (string)fault.Element("faultstring"));

			XElement returnElement = body.Elements().First().Element(Analysis + "return");
			T result = createResult(returnElement.Elements().FirstOrDefault());
			XElement header = root.Element(Soap + "Header");
			XElement session = header == null ? null : header.Element(Analysis + "Session");
			if (session != null)
				result.SessionId = (string)session.Attribute("SessionId");
			return result;
		}
	}
}
