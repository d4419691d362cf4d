using System;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>A link: &lt;a href="..." title="..."&gt;.</summary>
	internal class NodeAnchor : NodeInline
	{
		public const string XML_ELEMENT_NAME = "a";

		private string href;
		private string title;

		public string HRef
		{
			get { return this.href; }
			set { this.href = value; }
		}

		public string Title
		{
			get { return this.title; }
			set { this.title = value; }
		}

		public override string XmlElementName
		{
			get { return XML_ELEMENT_NAME; }
		}

		public override bool ReadAttribute( string attributeName, string attributeValue )
		{
			if ( Parser.StringEquals( "href", attributeName, true ) )
			{
				this.href = attributeValue;
				return true;
			}

			if ( Parser.StringEquals( "title", attributeName, true ) )
			{
				this.title = attributeValue;
				return true;
			}

			// Attributes not handled here go to the base, and its result is returned.
			return base.ReadAttribute( attributeName, attributeValue );
		}

		public override void GetAttributes( StringBuilder sb )
		{
			base.GetAttributes( sb );

			if ( !string.IsNullOrEmpty( this.href ) )
				Parser.AppendAttribute( sb, "href", "\"" + this.href + "\"" );
			if ( !string.IsNullOrEmpty( this.title ) )
				Parser.AppendAttribute( sb, "title", "\"" + this.title + "\"" );
		}
	}

	/// <summary>Bold text: &lt;b&gt;.</summary>
	internal class NodeBold : NodeInline
	{
		public const string XML_ELEMENT_NAME = "b";

		public override string XmlElementName
		{
			get { return XML_ELEMENT_NAME; }
		}

		protected override void ResolveSelfAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info )
		{
			// Applies only while FontBold is still requested, then clears it, so an inner node's
			// setting is not overridden further out.
			if ( 0 != ( info.flags & AppearancePropFlags.FontBold ) )
			{
				appData.FontData.Bold = DefaultableBoolean.True;
				info.flags &= ~AppearancePropFlags.FontBold;
			}
		}
	}

	/// <summary>Italic text: &lt;i&gt;.</summary>
	internal class NodeItalics : NodeInline
	{
		public const string XML_ELEMENT_NAME = "i";

		public override string XmlElementName
		{
			get { return XML_ELEMENT_NAME; }
		}

		protected override void ResolveSelfAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info )
		{
			if ( 0 != ( info.flags & AppearancePropFlags.FontItalic ) )
			{
				appData.FontData.Italic = DefaultableBoolean.True;
				info.flags &= ~AppearancePropFlags.FontItalic;
			}
		}
	}

	/// <summary>Emphasized text, shown in italics: &lt;em&gt;.</summary>
	internal class NodeEmphasize : NodeItalics
	{
		/// <summary>
		/// The new constant hides NodeItalics' "i" inside this class, so the override returns "em".
		/// The italic appearance is inherited.
		/// </summary>
		public new const string XML_ELEMENT_NAME = "em";

		public override string XmlElementName
		{
			get { return XML_ELEMENT_NAME; }
		}
	}

	/// <summary>A line break: &lt;br/&gt;.</summary>
	internal class NodeBreakLine : NodeBase
	{
		public const string XML_ELEMENT_NAME = "br";

		public override string XmlElementName
		{
			get { return XML_ELEMENT_NAME; }
		}

		internal override void GetOuterText( StringBuilder sb, bool raw )
		{
			// Raw text gets a line break; markup gets the self-closing tag.
			if ( raw )
				sb.Append( "\r\n" );
			else
				sb.Append( "<br/>" );
		}

		/// <summary>Ends the line; a break on an empty line adds an empty line.</summary>
		protected override void PositionSelf( ref PositionElementsInfo info )
		{
			if ( info.LineHasContent )
				info.FinishCurrentLine();
			else
				info.InsertEmptyLine();
		}
	}

	/// <summary>Text in another face, color or size: &lt;font face="..." color="..." size="..."&gt;.</summary>
	internal class NodeFont : NodeInline
	{
		public const string XML_ELEMENT_NAME = "font";

		private string face;
		/// <summary>
		/// Empty color and the default size mean unset. Neither is written as an attribute nor
		/// applied.
		/// </summary>
		private Color color = Color.Empty;
		private FontSizeInfo size = FontSizeInfo.DefaultSize;

		public override string XmlElementName
		{
			get { return XML_ELEMENT_NAME; }
		}

		public override bool ReadAttribute( string attributeName, string attributeValue )
		{
			if ( Parser.StringEquals( "face", attributeName, true ) )
			{
				this.face = attributeValue;
				return true;
			}

			if ( Parser.StringEquals( "color", attributeName, true ) )
				return NodeFont.ParseColor( attributeValue, out this.color );

			if ( Parser.StringEquals( "size", attributeName, true ) )
				return NodeFont.ParseFontSize( attributeValue, out this.size );

			return base.ReadAttribute( attributeName, attributeValue );
		}

		public override void GetAttributes( StringBuilder sb )
		{
			base.GetAttributes( sb );

			if ( !string.IsNullOrEmpty( this.face ) )
				Parser.AppendAttribute( sb, "face", "\"" + this.face + "\"" );
			if ( !this.color.IsEmpty )
				Parser.AppendAttribute( sb, "color", "\"" + NodeFont.ConvertToString( this.color ) + "\"" );
			// The default size gives an empty string, so no size attribute is written.
			string sizeString = this.size.ToString();
			if ( sizeString.Length > 0 )
				Parser.AppendAttribute( sb, "size", "\"" + sizeString + "\"" );
		}

		protected override void ResolveSelfAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info )
		{
			if ( !this.color.IsEmpty && 0 != ( info.flags & AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = this.color;
				info.flags &= ~AppearancePropFlags.ForeColor;
			}

			if ( !string.IsNullOrEmpty( this.face ) && 0 != ( info.flags & AppearancePropFlags.FontName ) )
			{
				appData.FontData.Name = this.face;
				info.flags &= ~AppearancePropFlags.FontName;
			}

			// The size checks and clears its own FontSize flag.
			this.size.ResolveAppearance( ref appData, ref info );
		}

		/// <summary>Reads a color: #RRGGBB, #RGB, rgb(r,g,b) or a color name.</summary>
		internal static bool ParseColor( string value, out Color color )
		{
			color = Color.Empty;
			if ( null == value )
				return false;

			// Whitespace is trimmed first, then the quotes.
			string val = Parser.TrimQuotes( value.Trim() );

			try
			{
				if ( val.StartsWith( "#" ) )
				{
					string hex = val.Substring( 1 );
					if ( hex.Length == 3 )
						hex = new string( new char[] { hex[0], hex[0], hex[1], hex[1], hex[2], hex[2] } );
					// Any other length, such as #FFFF, is refused.
					if ( hex.Length != 6 )
						return false;

					// FromArgb(int) reads alpha from the top byte. OR-ing in 0xFF000000 makes the
					// color opaque, so #FF8800 gives 0xFFFF8800.
					color = Color.FromArgb( int.Parse( hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture ) | unchecked( (int)0xFF000000 ) );
					return true;
				}

				if ( val.StartsWith( "rgb(", StringComparison.OrdinalIgnoreCase ) && val.EndsWith( ")" ) )
				{
					// Drops "rgb(" and ")": "rgb(10,20,30)" gives "10,20,30".
					string[] parts = val.Substring( 4, val.Length - 5 ).Split( ',' );
					if ( parts.Length != 3 )
						return false;

					// A component outside 0 to 255 makes FromArgb throw ArgumentException, which
					// ends as false below.
					color = Color.FromArgb( int.Parse( parts[0].Trim() ), int.Parse( parts[1].Trim() ), int.Parse( parts[2].Trim() ) );
					return true;
				}

				// An unknown name does not throw here. It gives a color whose IsKnownColor is
				// false.
				Color named = Color.FromName( val );
				if ( named.IsKnownColor )
				{
					color = named;
					return true;
				}
			}
			catch ( FormatException )
			{
			}
			catch ( ArgumentException )
			{
			}

			return false;
		}

		/// <summary>Writes a color as its name when it has one, else as #RRGGBB.</summary>
		internal static string ConvertToString( Color color )
		{
			if ( color.IsEmpty )
				return string.Empty;

			// System colors and colors without a name are written as #RRGGBB. Alpha is dropped.
			if ( color.IsNamedColor && !color.IsSystemColor )
				return color.Name;

			return string.Format( "#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B );
		}

		/// <summary>Reads a size: 1 to 7, +n or -n (from 3), or a size in points (pt) or pixels (px).</summary>
		internal static bool ParseFontSize( string value, out FontSizeInfo size )
		{
			size = FontSizeInfo.DefaultSize;
			if ( null == value )
				return false;

			// Lowercased before the suffix checks.
			string val = Parser.TrimQuotes( value.Trim() ).ToLowerInvariant();
			if ( val.Length == 0 )
				return false;

			try
			{
				if ( val.EndsWith( Parser.VALUE_POSTFIX_POINT ) )
				{
					// Cutting off two characters assumes each postfix constant is two characters
					// long.
					size = FontSizeInfo.FromPoints( Parser.ParseFloat( val.Substring( 0, val.Length - 2 ) ), false );
					return true;
				}

				if ( val.EndsWith( Parser.VALUE_POSTFIX_PIXEL ) )
				{
					// Pixels at 96 per inch: 3 points for each 4 pixels.
					size = FontSizeInfo.FromPoints( Parser.ParseFloat( val.Substring( 0, val.Length - 2 ) ) * 72f / 96f, true );
					return true;
				}

				// A sign is taken relative to 3: "+2" gives 5 and "-1" gives 2.
				int html = val[0] == '+' || val[0] == '-' ? 3 + Parser.ParseInt( val ) : Parser.ParseInt( val );
				size = FontSizeInfo.FromHtmlSize( html );
				return true;
			}
			catch ( FormatException )
			{
				return false;
			}
			catch ( OverflowException )
			{
				return false;
			}
		}

		/// <summary>A font size given in markup.</summary>
		internal struct FontSizeInfo
		{
			/// <summary>
			/// Indexed by htmlSize - 1.
			/// </summary>
			private static readonly float[] HtmlSizes = { 7.5f, 10f, 12f, 13.5f, 18f, 24f, 36f };

			/// <summary>
			/// Points 0 and htmlSize 0, so IsDefault is true and ToString gives an empty string.
			/// </summary>
			public static readonly FontSizeInfo DefaultSize = new FontSizeInfo();

			private float points;
			private int htmlSize;
			private bool inPixels;

			internal static FontSizeInfo FromPoints( float points, bool inPixels )
			{
				FontSizeInfo info = new FontSizeInfo();
				info.points = points;
				info.inPixels = inPixels;
				return info;
			}

			internal static FontSizeInfo FromHtmlSize( int htmlSize )
			{
				FontSizeInfo info = new FontSizeInfo();
				// Clamped to 1 to 7: 0 gives 7.5 points and 9 gives 36 points.
				info.htmlSize = Math.Max( 1, Math.Min( 7, htmlSize ) );
				info.points = HtmlSizes[info.htmlSize - 1];
				return info;
			}

			public bool IsDefault
			{
				// Zero or negative points count as unset, so "-5pt" parses but is not applied.
				get { return this.points <= 0; }
			}

			public float SizeInPoints
			{
				get { return this.points; }
			}

			internal void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info )
			{
				if ( !this.IsDefault && 0 != ( info.flags & AppearancePropFlags.FontSize ) )
				{
					appData.FontData.SizeInPoints = this.points;
					info.flags &= ~AppearancePropFlags.FontSize;
				}
			}

			public override bool Equals( object obj )
			{
				if ( !( obj is FontSizeInfo ) )
					return false;

				FontSizeInfo other = (FontSizeInfo)obj;
				// HTML size 3 and "12pt" both mean 12 points, yet they are not equal.
				return other.points == this.points && other.htmlSize == this.htmlSize && other.inPixels == this.inPixels;
			}

			public override int GetHashCode()
			{
				return this.points.GetHashCode() ^ this.htmlSize;
			}

			public override string ToString()
			{
				if ( this.IsDefault )
					return string.Empty;

				// An HTML size is written back as its number, so "+2" becomes "5".
				if ( this.htmlSize > 0 )
					return this.htmlSize.ToString( CultureInfo.InvariantCulture );

				if ( this.inPixels )
					return ( this.points * 96f / 72f ).ToString( CultureInfo.InvariantCulture ) + Parser.VALUE_POSTFIX_PIXEL;

				return this.points.ToString( CultureInfo.InvariantCulture ) + Parser.VALUE_POSTFIX_POINT;
			}
		}
	}
}
