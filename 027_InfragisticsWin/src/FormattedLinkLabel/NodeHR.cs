namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>A horizontal rule: &lt;hr/&gt;.</summary>
	internal class NodeHR : NodeBlock
	{
		/// <summary>
		/// Also returned by XmlElementName, so the tag name lives in one place.
		/// </summary>
		public const string XML_ELEMENT_NAME = "hr";

		public override string XmlElementName
		{
			get { return XML_ELEMENT_NAME; }
		}
	}
}
