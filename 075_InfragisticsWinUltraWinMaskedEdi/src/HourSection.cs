using System;
using System.Globalization;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// A Numeric right aligned section corresponding to hours. Allows for both the 12 and 24 formats
	/// to be represented by it.
	/// </summary>
	public sealed class HourSection : NumberSection
	{
		/// <summary>
		/// The default range is 0 to 23. Setting MaxValue to 12 or less switches CanTypeCharAt
		/// to the 12-hour rules.
		/// </summary>
		public HourSection( ) : base( 2 )
		{
			this.MinValue = 0;
			this.MaxValue = 23;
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
				value = Int32.Parse( str, NumberStyles.None );
			}
			catch ( Exception )
			{
				return false;
			}

			if ( value >= this.MinValue && value <= this.MaxValue )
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
			// Right justify the string for hour
			// section since it ends at the end
			base.InsertCharInternal( str.PadLeft( this.NumberOfDigits, '0' ) );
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

            if ( val < this.MinValue || val > this.MaxValue )
                return false;

            return true;
        }

        #endregion //ValidateSection

		internal override bool CanTypeCharAt( int pos, char ch )
		{
			if ( !base.CanTypeCharAt ( pos, ch ) )
				return false;

			// The allowed digits depend on whether the section
			// uses the 24 or the 12 hour format.
			if ( this.MaxValue > 12 )
			{
				// The first digit
				if ( 0 == pos )
				{
					// 24-hour rules read the char already in slot 1. Above '3' allows only a 0 or
					// 1 lead, and any filled slot allows a lead up to 2.
					if ( DisplayChars[ 1 ].Char > '3' && ch > '1' )
						return false;

					if ( DisplayChars[ 1 ].Char != '\0' && ch > '2' )
						return false;
				}

				// The second digit
				if ( 1 == pos )
				{
					if ( DisplayChars[ 1 ].Char > '2' )
						return false;

					if ( '2' == DisplayChars[ 1 ].Char && ch > '3' ) 
						return false;
				}
			}
			else
			{
				// The first digit
				if ( 0 == pos )
				{
					// 12-hour rules read slot 1. Above '2' allows only a 0 lead, and any filled
					// slot allows a lead up to 1.
					if ( DisplayChars[ 1 ].Char > '2' && ch > '0' )
						return false;

					if ( DisplayChars[ 1 ].Char != '\0' && ch > '1' )
						return false;
				}

				// The second digit
				if ( 1 == pos )
				{
					if ( DisplayChars[ 1 ].Char > '1' )
						return false;

					if ( '1' == DisplayChars[ 1 ].Char && ch > '2' ) 
						return false;
				}
			}

			return true;
		}

		#endregion
	}
}
