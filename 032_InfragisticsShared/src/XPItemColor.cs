using System;
using System.Drawing;

namespace Infragistics.Shared
{
	/// <summary>
	/// Colors of the XP-style drawing. (Only what the built code calls so far.)
	/// </summary>
	public class XPItemColor
	{
		private XPItemColor()
		{
		}

		/// <summary>The border of a highlighted (hot tracked or pressed) item: the highlight colour.</summary>
		public static Color HighlightBorder
		{
			get { return SystemColors.Highlight; }
		}

		/// <summary>The back colour of an item under the mouse: the highlight colour, 30% over the window colour.</summary>
		public static Color HighlightMouseOver
		{
			get { return Blend( SystemColors.Highlight, SystemColors.Window, 0.3f ); }
		}

		/// <summary>The back colour of a pressed item: the highlight colour, 50% over the window colour.</summary>
		public static Color HighlightStateToolPressed
		{
			get { return Blend( SystemColors.Highlight, SystemColors.Window, 0.5f ); }
		}

		/// <summary>The back colour of an item the mouse is pressed on: the highlight colour, 50% over the window colour.</summary>
		public static Color HighlightMouseDown
		{
			get { return Blend( SystemColors.Highlight, SystemColors.Window, 0.5f ); }
		}

		/// <summary>The back colour of a dropped menu: the window colour.</summary>
		public static Color MenuDroppedBackColor
		{
			get { return SystemColors.Window; }
		}

		/// <summary>The border of a dropped menu: the dark control colour.</summary>
		public static Color MenuDroppedBorder
		{
			get { return SystemColors.ControlDark; }
		}

		/// <summary>The image column of a dropped menu: the control colour.</summary>
		public static Color MenuIconArea
		{
			get { return SystemColors.Control; }
		}

		/// <summary>A separator line between tools or menu items: the dark control colour.</summary>
		public static Color ToolSeparator
		{
			get { return SystemColors.ControlDark; }
		}

		private static Color Blend( Color over, Color under, float amount )
		{
			return Color.FromArgb(
				(int)Math.Round( over.R * amount + under.R * ( 1f - amount ) ),
				(int)Math.Round( over.G * amount + under.G * ( 1f - amount ) ),
				(int)Math.Round( over.B * amount + under.B * ( 1f - amount ) ) );
		}

		/// <summary>
		/// The color of a hue (degrees, as Color.GetHue gives it), lightness and saturation (0 to
		/// 1, as Color.GetBrightness and GetSaturation give them; values past the range are
		/// clamped).
		/// </summary>
		public static Color ColorFromHLS( float hue, float luminance, float saturation )
		{
			float h = ( ( hue % 360f ) + 360f ) % 360f / 360f;
			float l = Math.Max( 0f, Math.Min( 1f, luminance ) );
			float s = Math.Max( 0f, Math.Min( 1f, saturation ) );

			if ( s == 0f )
			{
				int gray = (int)Math.Round( l * 255f );
				return Color.FromArgb( gray, gray, gray );
			}

			float q = l < 0.5f ? l * ( 1f + s ) : l + s - l * s;
			float p = 2f * l - q;

			return Color.FromArgb(
				ToByte( HueToRgb( p, q, h + 1f / 3f ) ),
				ToByte( HueToRgb( p, q, h ) ),
				ToByte( HueToRgb( p, q, h - 1f / 3f ) ) );
		}

		private static float HueToRgb( float p, float q, float t )
		{
			if ( t < 0f ) t += 1f;
			if ( t > 1f ) t -= 1f;
			if ( t < 1f / 6f ) return p + ( q - p ) * 6f * t;
			if ( t < 0.5f ) return q;
			if ( t < 2f / 3f ) return p + ( q - p ) * ( 2f / 3f - t ) * 6f;
			return p;
		}

		private static int ToByte( float value )
		{
			return Math.Max( 0, Math.Min( 255, (int)Math.Round( value * 255f ) ) );
		}
	}
}
