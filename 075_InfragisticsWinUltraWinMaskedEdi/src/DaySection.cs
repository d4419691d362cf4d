using System;
using System.Globalization;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// The numeric section that corresponds to the day of the month, holding values between 1 and 31
	/// in the 2 digits format.
	/// </summary>
	public sealed class DaySection : NumberSection
	{
		/// <summary>
		/// Two digits, range 1 to 31.
		/// </summary>
		public DaySection( ) : base( 2 )
		{
			this.MinValue = 1;
			this.MaxValue = 31;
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
				// Rejects signs and spaces. On success the value is written back without padding.
				value = Int32.Parse( str, NumberStyles.None );
			}
			catch ( Exception )
			{
				return false;
			}

			if ( value >= 1 && value <= 31 )
			{
				str = value.ToString( );
				return true;
			}

			return false;
		}

		#endregion

		#region Private/Internal methods

		internal override void InsertCharInternal( string str )
		{
			// Right justify the string since this
			// section ends at the end. Some sections
			// need a leading zero
			base.InsertCharInternal( str.PadLeft( this.NumberOfDigits, '0' ) );
		}

		internal override bool CanTypeCharAt( int pos, char ch )
		{
			if ( !base.CanTypeCharAt ( pos, ch ) )
				return false;

			// Day of month can go 1 - 31

			// The first digit
			if ( 0 == pos && '\0' != DisplayChars[ 1 ].Char)
			{
				// If the second digit is 0 or 1 the first digit
				// can't be greater than 3
				if ( DisplayChars[ 1 ].Char <= '1' && ch > '3' ) 
					return false;

				// If the second digit is bigger the first digit
				// can't be greater than 2
				if ( DisplayChars[ 1 ].Char > '1' && ch > '2' ) 
					return false;
			}
 
			// The second digit
			if ( 1 == pos )
			{
				// Checks slot 1 itself. Above '3' is refused, and '3' allows only 0 or 1.
				if ( DisplayChars[ 1 ].Char > '3' ) 
					return false;

				// If the digit is 3 only allow 0 or 1
				if ( DisplayChars[ 1 ].Char > '2' && ch > '1' ) 
					return false;
			}

			return true;
		}

        #region ValidateSection

        /// <summary>
        /// Determines if the section contains a valid value. Returns false if the section doesn't
        /// contain a valid value.
        /// </summary>
        public override bool ValidateSection()
        {
            if ( !base.ValidateSection() )
                return false;

            int val;
            if ( !this.GetIntContent( out val ) )
                return false;

            if ( val < 1 || val > 31 )
                return false;

            return true;
        }
        #endregion //ValidateSection
        #endregion
    }
}
