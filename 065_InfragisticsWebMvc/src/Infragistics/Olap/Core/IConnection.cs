namespace Infragistics.Olap.Core
{
	/// <summary>
	/// A connection to an OLAP server, handed to the provider that talks to it (IXmlaConnection
	/// hands out the XMLA SOAP clients).
	/// </summary>
	internal interface IConnection
	{
	}
}
