using System.Collections.Generic;

namespace Infragistics.Olap.Xmla.SOAP
{
	/// <summary>
	/// The XMLA properties of a method (Catalog, Format ...) by name: the PropertyList element of
	/// its Properties parameter.
	/// </summary>
	public class XmlaPropertiesCollection : Dictionary<string, string>
	{
	}
}
