using System;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// A mask section that stores strings for the AM and PM indicators.
	/// </summary>
	public sealed class AMPMSection : DisplayCharsEditSection
	{
		private string amValue = null;
		private string pmValue = null;

		#region Constructor

		/// <summary>
		/// Both strings are required. The section width is the length of the longer one.
		/// </summary>
		internal AMPMSection( string amValue, string pmValue )
		{
			if ( null == amValue )
				throw new ArgumentNullException( "amValue", "You must specify the string used for indicating AM in time." );
			if ( null == pmValue )
				throw new ArgumentNullException( "pmValue", "You must specify the string used for indicating PM in time." );

			this.amValue = amValue;
			this.pmValue = pmValue;
			initialize( );
		}

		#endregion // Constructor

		#region Public properties

		/// <summary>
		/// String used for indicating AM in time.
		/// </summary>
		internal string AMValue
		{
			get
			{
				return this.amValue;
			}
		}

		/// <summary>
		/// String used for indicating PM in time.
		/// </summary>
		internal string PMValue
		{
			get
			{
				return this.pmValue;
			}
		}

		#endregion Public properties

		#region Public methods

		internal void toggleValue( )
		{
			string str = this.GetPromptString( MaskMode.Raw );

			// The comparison ignores case. AM switches to PM, and PM or any other content becomes
			// AM.
			if ( String.Compare( str, this.amValue, true ) == 0 )
				this.InsertCharInternal( this.pmValue );
			else if ( String.Compare( str, this.pmValue, true ) == 0 )
				this.InsertCharInternal( this.amValue );
			else
				this.InsertCharInternal( this.amValue );
		}

		#endregion // Public methods

		#region Private/Internal methods

		#region IsEmpty

		internal override bool IsEmpty( )
		{
			string str = this.GetPromptString( MaskMode.Raw );
			// Returns true only when the content equals AM or PM, ignoring case. This is the
			// reverse of the name.
			if ( String.Compare( this.amValue, str, true ) == 0 || String.Compare( this.pmValue, str, true ) == 0 )
				return true;
			
			return false;
		}

		#endregion

		private void initialize( )
		{
			int max = Math.Max( this.amValue.Length, this.pmValue.Length );
			for ( int i = 0; i < max; i++ )
				this.DisplayChars.AddInternal( new AMPMSectionDisplayChar( this ) );
		}

        #region AMPMSectionDisplayChar

		private class AMPMSectionDisplayChar : DisplayCharBase
		{
			private char ch = '\0';

			internal AMPMSectionDisplayChar( AMPMSection section ) : base( section )
			{
				if ( null == section )
					throw new ArgumentNullException( "section", "An instance of AMPMSection must be passed in." );

				// Always included, so every char of the indicator is part of the content.
				this.IncludeMethod = DisplayCharIncludeMethod.Always;
			}

			internal override bool IsEditable
			{
				get
				{
					return true;
				}
			}

			// A char is valid when the AM or the PM string has it at this position, in either case.
			internal override bool IsValidInputChar( char inputChar )
			{
				AMPMSection section = (AMPMSection)this.Section;
				int index = this.Index;
				return IsCharAt( section.AMValue, index, inputChar ) || IsCharAt( section.PMValue, index, inputChar );
			}

			private static bool IsCharAt( string value, int index, char inputChar )
			{
				return index >= 0 && index < value.Length &&
					Char.ToUpper( value[ index ] ) == Char.ToUpper( inputChar );
			}

			internal override char Char
			{
				get
				{
					// A stored char that is no longer valid reads back as '\0'.
					if ( !this.IsValidInputChar( this.ch ) )
						return '\0';
					return this.ch;
				}

				set
				{
					char setChar = value;

					// An invalid char is stored as '\0'. Valid chars go through DisplayCharFilterConvert, for
					// example to change case.
					if ( setChar != '\0' && !this.IsValidInputChar( setChar ) )
						setChar = '\0';

					if ( setChar != '\0' )
						setChar = this.DisplayCharFilterConvert( setChar );

					if ( setChar != this.ch )
						this.ch = setChar;
				}
			}
		}

		#endregion
		#endregion
	}
}
