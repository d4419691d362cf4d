using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win
{
	/// <summary>
	/// What the drawing utilities ask of resolved appearance data.
	/// </summary>
	public partial struct AppearanceData
	{
		/// <summary>
		/// The back color to draw: BackColor, or when disabled BackColorDisabled if that is set.
		/// </summary>
		public Color GetBackColor( bool enabled )
		{
			if ( !enabled && !this.BackColorDisabled.IsEmpty )
				return this.BackColorDisabled;

			return this.BackColor;
		}

		/// <summary>
		/// The gradient's second back color: BackColor2, or when disabled BackColorDisabled2 if
		/// that is set.
		/// </summary>
		public Color GetBackColor2( bool enabled )
		{
			if ( !enabled && !this.BackColorDisabled2.IsEmpty )
				return this.BackColorDisabled2;

			return this.BackColor2;
		}

		/// <summary>True when both have the same font settings (or neither has any).</summary>
		public bool IsSameFont( ref AppearanceData other )
		{
			if ( !this.HasFontData || !other.HasFontData )
				return this.HasFontData == other.HasFontData;

			return this.FontData.Equals( other.FontData );
		}

		/// <summary>The GDI+ hatch style of a back hatch style (its namesake).</summary>
		public static HatchStyle ConvertToHatchStyle( BackHatchStyle backHatchStyle )
		{
			switch ( backHatchStyle )
			{
				case BackHatchStyle.LargeCheckerBoard:
				default:
					return HatchStyle.LargeCheckerBoard;
			}
		}
	}
}
