using System;
using System.Globalization;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// The mask section corresponding to minutes in time. Can be of 2 placeholders.
	/// </summary>
	public sealed class MinuteSection : NumberSection
	{
		/// <summary>
		/// Two digits, range 0 to 59.
		/// </summary>
		public MinuteSection( ) : base( 2 )
		{
			this.MinValue = 0;
			this.MaxValue = 59;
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
				// Rejects signs and spaces. 0 is allowed, unlike day and month, and is written
				// back as "0".
				value = Int32.Parse( str, NumberStyles.None );
			}
			catch ( Exception )
			{
				return false;
			}

			if ( value >= 0 && value <= 59 )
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

			// The same range as MaxValue, written as below 60.
			if ( value < 0 || value >= 60 )
				return false;

			return true;
		}

		#endregion

		#region Private/Internal methods

		internal override void InsertCharInternal( string str )
		{
			// Right justify the string for minute
			// section since it ends at the end
			base.InsertCharInternal( str.PadLeft( this.NumberOfDigits, '0' ) );
		}

		#endregion
	}
}
