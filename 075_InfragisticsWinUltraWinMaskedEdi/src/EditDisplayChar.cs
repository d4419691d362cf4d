using System;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// An editable position of a <see cref="DisplayCharsEditSection"/>, made from one of the mask
	/// characters '#', '9', 'A', 'a', '&amp;', 'C' and '?'.
	/// </summary>
	internal class EditDisplayChar : DisplayCharBase
	{
		private char maskChar;
		private char ch = '\0';

		internal EditDisplayChar( SectionBase section, char maskChar ) : base( section )
		{
			this.maskChar = maskChar;

			// '#', 'A' and '&' need an entry; '9', 'a', 'C' and '?' may stay empty.
			this.Required = '#' == maskChar || 'A' == maskChar || '&' == maskChar;
		}

		internal static bool IsMaskChar( char c )
		{
			return "#9Aa&C?".IndexOf( c ) >= 0;
		}

		internal override bool IsEditable { get { return true; } }

		internal override bool IsValidInputChar( char inputChar )
		{
			switch ( this.maskChar )
			{
				case '#':
				case '9':
					return inputChar >= '0' && inputChar <= '9';
				case 'A':
				case 'a':
					return Char.IsLetterOrDigit( inputChar );
				case '?':
					return Char.IsLetter( inputChar );
				case '&':
				case 'C':
					// the ANSI ranges 32-126 and 128-255
					return ( inputChar >= 32 && inputChar <= 126 ) || ( inputChar >= 128 && inputChar <= 255 );
			}

			return false;
		}

		internal override char Char
		{
			get { return this.ch; }
			set
			{
				char setChar = value;

				// An invalid char leaves the position empty; a valid one takes the case filter.
				if ( '\0' != setChar && !this.IsValidInputChar( setChar ) )
					setChar = '\0';

				if ( '\0' != setChar )
					setChar = this.DisplayCharFilterConvert( setChar );

				this.ch = setChar;
			}
		}
	}
}
