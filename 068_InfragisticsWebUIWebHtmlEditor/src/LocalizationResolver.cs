/*
 * Looks up localized strings by name in an XML document of /root/data elements, returning the
 * matched element's text, or an empty string when there is no document or no match.
 */
using System.Xml;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// Summary description for LocalizationResolver.
	/// </summary>
	internal class LocalizationResolver
	{
		private XmlDocument xmlDoc = null;

		internal LocalizationResolver() {}

		internal LocalizationResolver(XmlDocument doc)
		{
			xmlDoc = doc;
		}

		internal string this[string nodeName]
		{
			get{return GetNodeValue(nodeName);}
		}

		private string GetNodeValue(string nodeName)
		{
			if(this.xmlDoc==null)
				return "";
			// Only the first match is used; for example, nodeName Bold gives
			// /root/data[@name='Bold'].
			string strvNodePath = "/root/data[@name='" + nodeName + "']";
			XmlNode nodevValue = this.xmlDoc.SelectSingleNode(strvNodePath);
			if(nodevValue==null)
				return "";
			return nodevValue.InnerText;
		}
	}
}
