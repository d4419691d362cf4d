using System;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// The numeric section responsible for the year. Can be either 2 or 4 digits.
	/// </summary>
	public sealed class YearSection : NumberSection
	{
		/// <summary>
		/// Four-digit years are the default. The flag is set in the constructor and not read in the
		/// code shown.
		/// </summary>
		private bool fourDigit = true;

		public YearSection( bool isFourDigits ) : base( isFourDigits ? 4 : 2 )
		{
			fourDigit = isFourDigits;
			this.MinValue = 0;
			this.MaxValue = 9999;
		}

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

			// Every digit must be filled, so "24" in a 4-digit section is rejected instead of
			// being read as a short year.
			for ( int i = 0; i < DisplayChars.Count; i++ )
			{
				if ( '\0' == DisplayChars[ i ].Char )
					return false;
			}

			return true;
		}

		#endregion

		#region Private/Internal methods

		internal override bool increaseValue( )
		{
			string content = this.GetPromptString( MaskMode.Raw );
			if ( null == content || string.Empty.Equals( content ) )
			{
				// Start with the current year, falling back to the
				// base implementation if that fails
				try
				{
					// Stepping an empty section in either direction starts at the current year,
					// padded to the section width.
					this.InsertCharInternal(DateTime.Now.Year.ToString());
					return true;
				}
				catch (Exception)
				{
				}
			}

			return base.increaseValue( );
		}

		internal override bool decreaseValue( )
		{
			string content = this.GetPromptString( MaskMode.Raw );
			if ( null == content || string.Empty.Equals( content ) )
			{
				// Start with the current year, falling back to the
				// base implementation if that fails
				try
				{
					this.InsertCharInternal(DateTime.Now.Year.ToString());
					return true;
				}
				catch (Exception)
				{
				}
			}

			return base.decreaseValue( );
		}

		internal override void InsertCharInternal( string str )
		{
			// Right justify the string since the YearSection
			// ends at the end.
			base.InsertCharInternal( str.PadLeft(this.NumberOfDigits, '0') );
		}

		#endregion
	}
}
