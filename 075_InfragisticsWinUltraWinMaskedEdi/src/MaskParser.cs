using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Turns an input mask into its sections.
	/// </summary>
	/// <remarks>
	/// <para>The mask characters:</para>
	/// <list type="bullet">
	/// <item>'#' digit, required; '9' digit, optional</item>
	/// <item>'A' letter or digit, required; 'a' letter or digit, optional; '?' letter, optional</item>
	/// <item>'&amp;' character (ANSI 32-126, 128-255), required; 'C' the same, optional</item>
	/// <item>'&gt;' and '&lt;' convert the characters that follow to upper or lower case</item>
	/// <item>a group of 'n's is a number entered from right to left; ',' between the 'n's places the
	/// thousands separator</item>
	/// <item>'.', ',', '/' and ':' are the culture's decimal, thousands, date and time separators</item>
	/// <item>"mm", "dd", "yy", "yyyy" a date; "hh", "mm" (after the hour), "ss", "tt" a time</item>
	/// <item>'\' makes the next character a literal; every other character is a literal</item>
	/// </list>
	/// </remarks>
	internal static class MaskParser
	{
		internal static void ParseMask( string mask, out SectionsCollection sections )
		{
			ParseMask( mask, out sections, null );
		}

		internal static void ParseMask( string mask, out SectionsCollection sections, CultureInfo cultureInfo )
		{
			ParseMask( mask, out sections, cultureInfo, null );
		}

		// The sections of a masked edit control know the control (its prompt, pad and separator
		// characters, appearances and selection).
		internal static void ParseMask( string mask, out SectionsCollection sections, CultureInfo cultureInfo, UltraMaskedEdit maskedEdit )
		{
			if ( null == mask || 0 == mask.Length )
				throw new ArgumentException( "The mask can not be empty.", "mask" );

			CultureInfo ci = null != cultureInfo ? cultureInfo : CultureInfo.CurrentCulture;

			sections = new SectionsCollection( maskedEdit );
			if ( null != cultureInfo )
				sections.SetCultureInfo( cultureInfo );

			StringBuilder literals = new StringBuilder( );
			DisplayCharsEditSection editSection = null;
			HourSection hourSection = null;
			bool hasAMPM = false;
			FilterType filter = FilterType.Unchanged;

			int i = 0;
			while ( i < mask.Length )
			{
				char c = mask[ i ];

				if ( '\\' == c )
				{
					if ( i + 1 >= mask.Length )
						throw new ArgumentException( "The mask can not end with '\\'.", "mask" );

					editSection = null;
					literals.Append( mask[ i + 1 ] );
					i += 2;
					continue;
				}

				if ( '>' == c || '<' == c )
				{
					filter = '>' == c ? FilterType.UpperCase : FilterType.LowerCase;
					i++;
					continue;
				}

				if ( EditDisplayChar.IsMaskChar( c ) )
				{
					AddLiteralSection( sections, literals );

					if ( null == editSection )
					{
						editSection = new DisplayCharsEditSection( );
						sections.InternalAdd( editSection );
					}

					EditDisplayChar displayChar = new EditDisplayChar( editSection, c );
					displayChar.FilterType = filter;
					editSection.DisplayChars.AddInternal( displayChar );
					i++;
					continue;
				}

				editSection = null;

				if ( 'n' == c )
				{
					// A group of n's, with the thousands separators placed between them.
					int digits = 0;
					ArrayList commaPositions = new ArrayList( );
					while ( i < mask.Length )
					{
						if ( 'n' == mask[ i ] )
							digits++;
						else if ( ',' == mask[ i ] && i + 1 < mask.Length && 'n' == mask[ i + 1 ] )
							commaPositions.Add( digits - 1 );
						else
							break;
						i++;
					}

					AddLiteralSection( sections, literals );
					sections.InternalAdd( new NumberSection( digits, (int[])commaPositions.ToArray( typeof( int ) ) ) );
					continue;
				}

				int run = 1;
				while ( i + run < mask.Length && mask[ i + run ] == c )
					run++;

				SectionBase dateSection = null;
				if ( 'y' == c && ( 4 == run || 2 == run ) )
					dateSection = new YearSection( 4 == run );
				else if ( 'd' == c && 2 == run )
					dateSection = new DaySection( );
				else if ( 'm' == c && 2 == run )
				{
					// Minutes when the hour comes just before them ("hh:mm"), the month otherwise.
					if ( null != hourSection && hourSection == LastSection( sections ) )
						dateSection = new MinuteSection( );
					else
						dateSection = new MonthSection( );
				}
				else if ( 'h' == c && 2 == run )
					dateSection = hourSection = new HourSection( );
				else if ( 's' == c && 2 == run )
					dateSection = new SecondSection( );
				else if ( 't' == c && 2 == run )
				{
					string am = ci.DateTimeFormat.AMDesignator;
					string pm = ci.DateTimeFormat.PMDesignator;
					if ( null == am || 0 == am.Length || null == pm || 0 == pm.Length )
					{
						am = "AM";
						pm = "PM";
					}

					dateSection = new AMPMSection( am, pm );
					hasAMPM = true;
				}

				if ( null != dateSection )
				{
					AddLiteralSection( sections, literals );
					sections.InternalAdd( dateSection );
					i += run;
					continue;
				}

				switch ( c )
				{
					case '.':
						literals.Append( Separator( ci.NumberFormat.NumberDecimalSeparator, '.' ) );
						break;
					case ',':
						literals.Append( Separator( ci.NumberFormat.NumberGroupSeparator, ',' ) );
						break;
					case '/':
						literals.Append( Separator( ci.DateTimeFormat.DateSeparator, '/' ) );
						break;
					case ':':
						literals.Append( Separator( ci.DateTimeFormat.TimeSeparator, ':' ) );
						break;
					default:
						literals.Append( c );
						break;
				}
				i++;
			}

			AddLiteralSection( sections, literals );

			// With an AM/PM designator the hour is given in the 12 hour format.
			if ( hasAMPM && null != hourSection )
			{
				hourSection.MinValue = 1;
				hourSection.MaxValue = 12;
			}
		}

		private static SectionBase LastSection( SectionsCollection sections )
		{
			return sections.Count > 0 ? sections[ sections.Count - 1 ] : null;
		}

		private static char Separator( string separator, char defaultChar )
		{
			return null != separator && separator.Length > 0 ? separator[ 0 ] : defaultChar;
		}

		// Adds the literal characters gathered so far as one literal section.
		private static void AddLiteralSection( SectionsCollection sections, StringBuilder literals )
		{
			if ( 0 == literals.Length )
				return;

			LiteralSection section = new LiteralSection( );
			for ( int i = 0; i < literals.Length; i++ )
				section.DisplayChars.AddInternal( new LiteralDisplayChar( section, literals[ i ] ) );

			sections.InternalAdd( section );
			literals.Length = 0;
		}
	}
}
