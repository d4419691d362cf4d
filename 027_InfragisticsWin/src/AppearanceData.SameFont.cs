using System.Drawing;

namespace Infragistics.Win
{
	public partial struct AppearanceData
	{
		/// <summary>True when font is the font this appearance's font settings make of baseFont.</summary>
		public bool IsSameFont( Font baseFont, Font font )
		{
			if ( null == baseFont || null == font )
				return baseFont == font;
			if ( !this.HasFontData )
				return baseFont.Equals( font );
			using ( Font created = this.CreateFont( baseFont ) )
				return created.Equals( font );
		}
	}
}
