using System.Xml.Linq;

namespace Infragistics.Olap.Xmla.SOAP
{
	/// <summary>
	/// The answer of a Discover or Execute method: the root element inside its return element
	/// (a rowset or a multidimensional data set) and the session the server answered in.
	/// </summary>
	internal class XmlaMethodResult : IXmlaMethodResult
	{
		public XmlaMethodResult(XElement returnValue)
		{
			this.Return = returnValue;
		}

		public XElement Return { get; private set; }

		public string SessionId { get; set; }
	}
}
