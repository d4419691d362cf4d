using System;
using System.Globalization;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Represents the digits section of the month, holding months between 1 and 12
	/// in the 2 digits format.
	/// </summary>
	public sealed class MonthSection : NumberSection
	{
		/// <summary>
		/// Two digits, range 1 to 12.
		/// </summary>
		public MonthSection( ) : base( 2 )
		{
			this.MinValue = 1;
			this.MaxValue = 12;
		}

		#region ValidateString

		/// <summary>
		/// Used for validation at runtime. Determines whether the specified string is a valid replacement for the value 
		/// in the section. For example, for DateSection, if the string was &quot;dd-mmm-yyyy&quot; then number sections 
		/// will check the string &quot;dd&quot;, name sections will check the string &quot;mmm&quot; and literal sections 
		/// will check the string &quot;-&quot; to determine whether the passed in string is a valid replacement.
		/// </summary>
		/// <param name="str">String to be checked.</param>
		public override bool ValidateString( ref string str )
		{
			int value = -1;

			try
			{
				// NumberStyles.None rejects signs, whitespace and separators. The normalised value
				// is written back with no leading zero, so "07" becomes "7".
				value = Int32.Parse( str, NumberStyles.None );
			}
			catch ( Exception )
			{
				return false;
			}

			if ( value >= 1 && value <= 12 )
			{
				str = value.ToString( );
				return true;
			}

			return false;
		}

		#endregion

		#region ValidateSection

		/// <summary>
		/// Determines if the section contains a valid value. Returns false if the section doesn't
		/// contain a valid value.
		/// </summary>
		/// <returns></returns>
		public override bool ValidateSection( )
		{
			if ( !base.ValidateSection( ) )
				return false;

			int value;
			if ( !this.GetIntContent( out value ) )
				return false;

			if ( value < 1 || value > 12 )
				return false;

			return true;
		}

		#endregion

		#region Private/Internal methods

		internal override void InsertCharInternal( string str )
		{
			// Right justify the string since the 
			// MonthSection ends at the end
			base.InsertCharInternal( str.PadLeft( this.NumberOfDigits, '0' ) );
		}

		internal override bool CanTypeCharAt( int pos, char ch )
		{
			if ( !base.CanTypeCharAt ( pos, ch ) )
				return false;

			// Month section can go 1 - 12
			// Since the first digit is always going to appear
			// 0 or 1, the second digit's value is dependent
			// upon it.

			// The first digit position is 0 so this is the first
			// digit entered and can only be 0 or 1
			if ( 0 == pos )
			{
				// If the second digit is greater than 2 only a '0' is allowed
				if ( DisplayChars[ 1 ].Char > '2' && ch > '0' )
					return false;

				// If the second digit has been set the first digit
				// can't be 2 or more
				if ( DisplayChars[ 1 ].Char != '\0' && ch >= '2' )
					return false;
			}

			// The second digit spot
			if ( 1 == pos )
			{
				// Position 1 checks the char already in slot 1. A value above '1' is refused, and
				// '1' limits ch to 0 to 2.
				if ( DisplayChars[ 1 ].Char > '1' )
					return false;

				if ( '1' == DisplayChars[ 1 ].Char && ch > '2' ) 
					return false;
			}

			return true;
		}

		#endregion
	}
}
