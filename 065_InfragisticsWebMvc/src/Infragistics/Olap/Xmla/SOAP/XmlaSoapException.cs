using System;

namespace Infragistics.Olap.Xmla.SOAP
{
	/// <summary>
	/// A SOAP fault the XMLA server answered with; the message is its faultstring.
	/// </summary>
	internal class XmlaSoapException : Exception
	{
		public XmlaSoapException(string faultCode, string message)
			: base(message)
		{
			this.FaultCode = faultCode;
		}

		public string FaultCode { get; private set; }
	}
}
