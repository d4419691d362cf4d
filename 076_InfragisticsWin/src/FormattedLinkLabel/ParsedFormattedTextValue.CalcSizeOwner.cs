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

			internal CalcSizeOwner( Font baseFont, ref AppearanceData appearance, int width, DefaultableBoolean wrapText, bool areLinksSupported )
			{
				this.baseFont = baseFont;
				this.appearance = appearance;
			}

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
