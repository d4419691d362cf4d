namespace Infragistics.Win.UltraWinSchedule
{
	using System.Collections.Generic;
	using System.Drawing;

	/// <summary>
	/// The colours of the Office 2007 view style for one base colour: the control's borders and the
	/// appointments' and holidays' backgrounds and borders, as tints and shades of the base colour.
	/// </summary>
	public class Outlook2007ColorScheme
	{
		private Color baseColor;

		/// <summary>Creates the scheme of the base colour.</summary>
		public Outlook2007ColorScheme( Color baseColor )
		{
			this.baseColor = baseColor;
		}

		/// <summary>The colour the scheme's colours are made from.</summary>
		public Color BaseColor { get { return this.baseColor; } }

		/// <summary>The border colour of the control's areas.</summary>
		public Color ControlBorderColor { get { return this.baseColor; } }

		/// <summary>The top of an appointment's gradient.</summary>
		public Color AppointmentBackColor { get { return Blend( this.baseColor, Color.White, 0.9 ); } }

		/// <summary>The bottom of an appointment's gradient.</summary>
		public Color AppointmentBackColor2 { get { return Blend( this.baseColor, Color.White, 0.65 ); } }

		/// <summary>The border of an appointment.</summary>
		public Color AppointmentBorderColor { get { return Blend( this.baseColor, Color.Black, 0.25 ); } }

		/// <summary>The top of a holiday's gradient.</summary>
		public Color HolidayBackColor { get { return Blend( this.baseColor, Color.White, 0.75 ); } }

		/// <summary>The bottom of a holiday's gradient.</summary>
		public Color HolidayBackColor2 { get { return Blend( this.baseColor, Color.White, 0.5 ); } }

		/// <summary>The border of a holiday.</summary>
		public Color HolidayBorderColor { get { return Blend( this.baseColor, Color.Black, 0.4 ); } }

		// The colour the given part of the way from the base colour to the other.
		private static Color Blend( Color color, Color other, double part )
		{
			return Color.FromArgb(
				(int)( color.R + ( other.R - color.R ) * part ),
				(int)( color.G + ( other.G - color.G ) * part ),
				(int)( color.B + ( other.B - color.B ) * part ) );
		}
	}

	/// <summary>
	/// The Office 2007 colour schemes of a calendar look; the first is the default, which owners
	/// with no scheme of their own take.
	/// </summary>
	public partial class Outlook2007ColorSchemeCollection : List<Outlook2007ColorScheme>
	{
		/// <summary>Creates the collection with the blue default scheme.</summary>
		public Outlook2007ColorSchemeCollection( )
		{
			this.Add( new Outlook2007ColorScheme( Color.FromArgb( 101, 147, 207 ) ) );
		}

		/// <summary>The scheme used when no other is given.</summary>
		public Outlook2007ColorScheme DefaultScheme
		{
			get { return this[ 0 ]; }
		}
	}
}
