using System;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// A mask section that corresponds to digits. Subclassed in classes like DaySection, HourSection etc.
	/// </summary>
	public class NumberSection : EditSectionBase
	{
		#region Members

		private int digits = 0;
		private int[] commaPositions = null;
		private int minValue = 0;
		private int maxValue = Int32.MaxValue;

		#endregion

		#region Constructor

		/// <summary>
		/// Throws for a negative digit count. Zero digits gives a section with no display chars.
		/// </summary>
		internal NumberSection( int /* digits */ digits )
		{
			initialize( digits, null );
		}

		internal NumberSection( int /* digits */ digits, int[] /* commaPositions */ commaPositions )
		{
			initialize( digits, commaPositions );
		}

		private void initialize( int /* digits */ digits, int[] /* commaPositions */ commaPositions )
		{
			if ( digits < 0 )
				throw new ArgumentOutOfRangeException( "digits", "digits must be non-negative" );

			this.digits = digits;
			this.commaPositions = commaPositions;
			CreateDisplayChars( );
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Determines whether the content of this section is the fraction part of a number. This is the case
		/// when this is a plain number section that follows a single character literal section holding the
		/// decimal separator, which in turn follows another plain number section.
		/// </summary>
		internal virtual bool IsFractionPart
		{
			get
			{
				// Only a plain NumberSection can be a fraction part. Subclasses such as DaySection
				// always return false here.
				if ( typeof( NumberSection ) != this.GetType( ) )
					return false;

				SectionBase prevSection = this.PrevSection;
				SectionBase prevPrevSection = null != prevSection ? prevSection.PrevSection : null;
				return null != prevSection && null != prevPrevSection &&
						typeof( NumberSection ) == prevPrevSection.GetType( ) &&
						prevSection is LiteralSection && 
						1 == prevSection.DisplayChars.Count &&
						prevSection.DisplayChars[0].Char == this.DecimalSeperatorChar;
			}
		}

		/// <summary>
		/// The minimum value allowed. This is useful for sections like HourSection where the time can't be more or
		/// less than certain values.
		/// </summary>
		public int MinValue
		{
			get
			{
				return this.minValue;
			}
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "MinValue", "MinValue property can not be assigned a negative value" );
				this.minValue = value;
			}
		}

		/// <summary>
		/// The maximum value allowed.
		/// </summary>
		public int MaxValue
		{
			get
			{
				return this.maxValue;
			}
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "MaxValue", "MaxValue property can not be assigned a negative value" );
				this.maxValue = value;
			}
		}

		/// <summary>
		/// The number of digits contained in this section.
		/// </summary>
		internal int NumberOfDigits
		{
			get
			{
				return this.digits;
			}
		}

		#endregion // Public properties

		#region Public methods

		internal virtual bool increaseValue( )
		{
			// Starts one below MinValue, so an empty or non-numeric section steps to MinValue.
			// Steps past MaxValue return false and leave the chars unchanged.
			int value = this.MinValue - 1;

			string str = this.GetPromptString( MaskMode.Raw );
			if ( null != str && !string.Empty.Equals( str ) && this.IsDigitsOnly( str ) )
				value = Int32.Parse( str );

			value++;

			if ( value > this.MaxValue )
			{
				return false;
			}

			this.InsertCharInternal( value.ToString( ) );

			return true;
		}

		internal virtual bool decreaseValue( )
		{
			// Starts one above MaxValue, so an empty section steps down to MaxValue. With the
			// default Int32.MaxValue this addition overflows.
			int value = this.MaxValue + 1;

			string str = this.GetPromptString( MaskMode.Raw );
			if ( null != str && !string.Empty.Equals( str ) && this.IsDigitsOnly( str ) )
				value = Int32.Parse( str );

			value--;

			if ( value < this.MinValue )
			{
				return false;
			}

			this.InsertCharInternal( value.ToString( ) );

			return true;
		}

		/// <summary>
		/// Pads with leading zeros, so 7 with 3 digits gives "007". numDigits must be at least the
		/// digit count of number, or the string constructor throws.
		/// </summary>
		internal string getDigitString( int number, int numDigits )
		{
			string str = number.ToString( );
			return (new string( '0', numDigits - str.Length )) + str;
		}

		#endregion // Public methods

		#region Private/Internal methods

		#region IsEmpty

		internal override bool IsEmpty( )
		{
			// The section counts as empty when the first char is blank or '0'. So "05" and " 5"
			// are empty, and "15" is not.
			if ( this.FirstDisplayChar.IsEmpty ||
				'0' == this.FirstDisplayChar.Char )
				return false;

			return true;
		}

		#endregion

		internal override void InsertCharInternal( string str )
		{
			// Walks the string from its end and skips comma characters, so "1,234" in a 4-digit
			// section fills 1, 2, 3, 4.
			int i = str.Length - 1;
			char comma = this.CommaChar;

			// Start from the end. Have to set end chars first. Since the section might
			// be of more or less length, truncate or pad the beginning ones.
			//
			for ( int j = DisplayChars.Count - 1; j >= 0; j-- )
			{
				DisplayCharBase c = DisplayChars[ j ];
				if ( c.IsEditable )
				{
					while ( i >= 0 && comma == str[ i ] )
						i--;

					char ch = '\0';
					if ( i >= 0 )
						ch = str[ i-- ];

					c.Char = ch;
				}
			}
		}

		internal int getIntContent( )
		{
			int ret;
			// Throws when the content is null or cannot be converted. Use GetIntContent to test
			// without an exception.
			if ( !this.GetIntContent( out ret ) )
				throw new Exception( "section is empty" );

			return ret;
		}

		internal bool GetIntContent( out int content )
		{
			content = 0;

			string str = this.GetPromptString( MaskMode.Raw );
			if ( null == str || !IsDigitsOnly( str ) )
				return false;

			// Parse can still fail after IsDigitsOnly, for example on overflow, so any
			// failure becomes false.
			try
			{
				content = Int32.Parse( str );
				return true;
			}
			catch ( Exception )
			{
			}

			return false;
		}

        internal override string GetPromptString( MaskMode mode )
		{
			if ( null == DisplayChars || DisplayChars.Count <= 0 )
				return null;

			int len = DisplayChars.Count;
			System.Text.StringBuilder sb = new System.Text.StringBuilder( string.Empty, 1 + this.digits );

			for ( int i = 0; i < len; i++ )
			{
				NumberSectionDisplayChar c = DisplayChars[ i ] as NumberSectionDisplayChar;
				if ( null != c && c.Char != '\0' )
				{

					sb.Append( c.Char );

					// In Raw mode the comma is added only when useComma allows it for that mode.
					if ( c.useComma( mode ) )
					{
						char comma = this.CommaChar;
						if ( '\0' != comma )
							sb.Append( comma );
					}
				}
			}

			return sb.ToString( );
		}

		#region Shifting related methods

		internal override bool TestDeleteCharRangeRight( int pos, int numPlaces )
		{
			throw new InvalidOperationException( "can't call CanShiftRight on a NumberSection instance" );
		}

		internal override bool TestDeleteCharRangeLeft( int pos, int numPlaces )
		{
			throw new InvalidOperationException( "can't call CanShiftLeft on a NumberSection instance" );
		}

		internal override bool MoveCharRangeLeft( int pos, int numPlaces )
		{
			throw new InvalidOperationException( "can't call ShiftLeft on a NumberSection instance" );
		}

		internal override bool MoveCharRangeRight( int pos, int numPlaces )
		{
			throw new InvalidOperationException( "can't call ShiftRight on a NumberSection instance" );
		}

		internal override bool DeleteDisplayChar( int pos )
		{
			throw new InvalidOperationException( "can't call DeleteCharWithNoShift on a NumberSection instance" );
		}

		#endregion // Shifting related methods

		internal override bool DeleteCharAndMoveLeft( int pos, int numPlaces )
		{
			if ( pos < 0 || pos >= DisplayChars.Count )
				return false;

			// Walks from pos toward the start and pulls each editable char from numPlaces to its
			// left, skipping fixed chars. Chars pulled from before the section start become '\0'.
			for ( int i = pos; i >= 0; i-- )
			{
				DisplayCharBase c1 = this.SafeDisplayCharAt( i );
				DisplayCharBase c2 = this.SafeDisplayCharAt( i - numPlaces );

				if ( null == c1 || c1.IsEditable )
				{
					if ( null != c2 && !c2.IsEditable )
					{
						int offset = numPlaces + 1;
						while ( null != c2 && !c2.IsEditable )
						{
							c2 = this.SafeDisplayCharAt( i - offset );
							offset++;
						}
					}

					if ( null != c1 )
						c1.Char = null != c2 ? c2.Char : '\0';
				}
			}

			return true;
		}

		internal override bool DeleteDisplayCharAndMoveLeft( int pos )
		{
			return this.DeleteCharAndMoveLeft( pos, 1 );
		}

		private int intContentWithCharAtEditableIndex( int editIndex, char ch )
		{
			int len = DisplayChars.Count;
			string str = string.Empty;
			int i = 0;

			// Builds the digits in order and places ch before the char at editIndex. With
			// editIndex equal to the count, ch goes at the end.
			for ( ; i < len; i++ )
			{
				DisplayCharBase dp = DisplayChars[ i ];

				if ( ! ( dp is NumberSectionDisplayChar ) )
					break;

				if ( i == editIndex && ch != '\0' )
					str += ch;

				if ( dp.Char != '\0' )
					str += dp.Char;
			}

			if ( i == editIndex && ch != '\0' )
				str += ch;

			// Throws a FormatException if no digits were collected.
			return Int32.Parse( str );
		}

		internal override bool CanTypeCharAt( int pos, char ch )
		{
			// pos equal to Count passes this check, but SafeDisplayCharAt may then return null and
			// c is dereferenced below.
			if ( pos < 0 || pos > DisplayChars.Count )
				return false;

			DisplayCharBase c = SafeDisplayCharAt( pos );

			if ( '\0' == ch )
				return false;

			if ( !c.IsValidInputChar( ch ) )
				return false;

			if ( IsEmpty( ) )
				return false;

			if ( this.FirstDisplayChar.IsEmpty || c.IsEmpty )
				return true;

			// A plain number section with a leading '0' accepts any further valid digit.
			if ( '0' == this.FirstDisplayChar.Char && typeof( NumberSection ) == this.GetType( ) )
				return true;

			if ( Char.IsDigit( ch ) )
			{
				// Check to make sure the number isn't out of range
				// with respect to the min and max
				int newValue = this.intContentWithCharAtEditableIndex( pos, ch );

				if (newValue < this.MinValue || newValue > this.MaxValue)
					// the number exceeds the min/max limits for this section
					return false;

				return true;
            }

			return false;
		}

		internal override bool TypeCharRight( int pos, char ch )
		{
			if ( pos < 0 || pos >= DisplayChars.Count )
				return false;

			DisplayCharBase nsdc = SafeDisplayCharAt( pos );

			if ( !CanTypeCharAt( pos, ch ) )
				return false;

			// Shifts the chars before pos one place left, skipping fixed chars, then writes ch at
			// pos. This makes typing grow the number from the right.
			for ( int i = 0; i < pos; i++)
			{
				DisplayCharBase c1 = this.SafeDisplayCharAt( i );
				DisplayCharBase c2 = this.SafeDisplayCharAt( i + 1 );

				if ( c1.IsEditable )
				{
					if ( !c2.IsEditable )
					{
						int offset = 2;
						while ( null != c2 && !c2.IsEditable )
						{
							c2 = this.SafeDisplayCharAt( i + offset );
							offset++;
						}
					}

					c1.Char = c2.Char;
				}
			}

			nsdc.Char = ch;

			return true;
		}

		#endregion // Private/Internal methods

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
			// is NumbersOnly
			System.Text.StringBuilder sb = new System.Text.StringBuilder( str.Length );
			char comma = this.CommaChar;

			for ( int i = 0; i < str.Length; i++ )
			{
				// skip commas
				if (comma != str[i])
					sb.Append ( str[i] );
			}

			if ( this.IsDigitsOnly( sb.ToString() ) )
				return true;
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
			string str = null;

			if ( this.IsFractionPart )
			{
				str = this.GetPromptString( MaskMode.Raw );
				// A fraction part is padded on the right, so ".5" in 3 digits becomes "500".
				str = str.PadRight( this.NumberOfDigits, '0' );

				if ( this.IsDigitsOnly( str ) )
				{
					this.InsertCharInternal( str );
					return true;
				}
				return false;
			}

			str = this.GetPromptString( MaskMode.Raw );
			if ( this.IsDigitsOnly( str ) )
			{
				this.InsertCharInternal( str );
				return true;
			}
			return false;
		}

		#endregion ValidateSection

		#region Orientation

		/// <summary>
		/// The section's orientation.
		/// </summary>
		public override Orientation Orientation
		{
			get
			{
				// Right-to-left, so digits are filled and justified from the right end.
				return Orientation.RightToLeft;
			}
		}

		#endregion

		#region CreateDisplayChars

		/// <summary>
		/// Creates one display char for each digit of the section, marking those that are followed by a comma.
		/// </summary>
		protected virtual void CreateDisplayChars( )
		{
			NumberSectionDisplayChar displayChar = null;

			for ( int i = 0; i < this.digits; i++ )
			{
				displayChar = new NumberSectionDisplayChar( this );
				this.DisplayChars.AddInternal( displayChar );

				// commaPositions are digit indexes. The char at that index gets a comma after it.
				if ( null != this.commaPositions && -1 != Array.IndexOf( this.commaPositions, i ) )
					displayChar.HasComma = true;
			}
		}

		#endregion
	}
}
