using System.Drawing;

namespace Infragistics.Win.FormattedLinkLabel
{
	public partial class ParsedFormattedTextValue
	{
		/// <summary>Parses the formatted text; throws the parser's error when the markup is not well formed.</summary>
		public ParsedFormattedTextValue( string formattedText ) : this( Parser.Parse( formattedText ) )
		{
		}

		/// <summary>
		/// An owner for formatted text resolved away from any control (to measure it or write it
		/// out): it gives the base font and the default appearance the text's nodes leave.
		/// </summary>
		internal class CalcSizeOwner : IFormattedLinkLabelOwner
		{
			private Font baseFont;
			private AppearanceData appearance;
			private DefaultableBoolean wrapText;
			private bool areLinksSupported;

			internal CalcSizeOwner( Font baseFont, ref AppearanceData appearance, int width, DefaultableBoolean wrapText, bool areLinksSupported )
			{
				this.baseFont = baseFont;
				this.appearance = appearance;
				this.wrapText = wrapText;
				this.areLinksSupported = areLinksSupported;
			}

			/// <summary>Text measured away from a control: no link is clicked or visited.</summary>
			public void OnLinkClicked( NodeAnchor node, System.Windows.Forms.MouseButtons mouseButtons )
			{
			}

			public bool IsLinkVisited( NodeAnchor node )
			{
				return false;
			}

			public bool IsEnabled { get { return true; } }

			public bool AreLinksSupported { get { return this.areLinksSupported; } }

			public GdiDrawStringFlags GdiDrawStringFlags { get { return GdiDrawStringFlags.None; } }

			public ImageCache ImageCache { get { return null; } }

			public DefaultableBoolean WrapText { get { return this.wrapText; } }

			public string BaseURL { get { return null; } }

			public bool ShouldIncludeSpaceAfterParagraph { get { return false; } }

			public void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info )
			{
				AppearanceData.Merge( ref appData, ref this.appearance, ref info.flags );
			}

			public Font BaseFont
			{
				get { return this.baseFont; }
			}
		}
	}
}
