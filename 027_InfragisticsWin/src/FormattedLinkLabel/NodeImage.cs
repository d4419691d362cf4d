using System.Drawing;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// An image: &lt;img src="..." width="..." height="..." style="float:left"/&gt;, loaded from its
	/// src, or an image object embedded in the value.
	/// </summary>
	internal class NodeImage : NodeInline
	{
		public const string XML_ELEMENT_NAME = "img";

		private string imageURI;
		private Image image;
		private StyleInfo style = new StyleInfo();

		public override string XmlElementName
		{
			get { return XML_ELEMENT_NAME; }
		}

		/// <summary>The file or address the image is loaded from.</summary>
		public string ImageURI
		{
			get { return this.imageURI; }
			set { this.imageURI = value; }
		}

		/// <summary>The embedded image; null when the image comes from ImageURI.</summary>
		public Image Image
		{
			get { return this.image; }
			set { this.image = value; }
		}

		/// <summary>True when the image is an embedded object rather than loaded from ImageURI.</summary>
		public bool ImageEmbedded
		{
			get { return null != this.image; }
		}

		/// <summary>The image's size (pixels) and float.</summary>
		internal override StyleInfo Style
		{
			get { return this.style; }
		}

		public override bool ReadAttribute( string attributeName, string attributeValue )
		{
			if ( Parser.StringEquals( "src", attributeName, true ) )
			{
				this.imageURI = attributeValue;
				return true;
			}

			if ( Parser.StringEquals( "width", attributeName, true ) )
			{
				this.style.Width = new StyleInfo.DimensionInfo( Parser.ParseInt( attributeValue.Replace( "px", string.Empty ) ), false );
				return true;
			}

			if ( Parser.StringEquals( "height", attributeName, true ) )
			{
				this.style.Height = new StyleInfo.DimensionInfo( Parser.ParseInt( attributeValue.Replace( "px", string.Empty ) ), false );
				return true;
			}

			if ( Parser.StringEquals( "style", attributeName, true ) )
			{
				string value = attributeValue.Replace( " ", string.Empty ).ToLowerInvariant();
				if ( value.Contains( "float:left" ) )
					this.style.FloatType = FloatType.Left;
				else if ( value.Contains( "float:right" ) )
					this.style.FloatType = FloatType.Right;
				return true;
			}

			return base.ReadAttribute( attributeName, attributeValue );
		}

		internal override NodeBase CloneSelf()
		{
			NodeImage clone = (NodeImage)base.CloneSelf();
			clone.style = this.style.Clone();
			return clone;
		}
	}
}
