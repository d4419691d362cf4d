using System;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// A section in the mask whose edit characters are provided. For example, chars that represent
	/// AM and PM, and therefore need to be editable.
	/// </summary>
	public class DisplayCharsEditSection : EditSectionBase
	{
		#region Constructor
		public DisplayCharsEditSection( )
		{
		}
		#endregion

		#region Orientation

		/// <summary>
		/// The section's orientation.
		/// </summary>
		public override Orientation Orientation
		{
			get
			{
				return Orientation.LeftToRight;
			}
		}

		#endregion

		#region InsertCharInternal

		/// <summary>
		/// Copies the string into the editable chars from left to right and skips fixed chars.
		/// Editable chars past the end of the string are cleared to '\0', and any extra characters
		/// in the string are dropped.
		/// </summary>
		internal override void InsertCharInternal( string str )
		{
			int count = 0;
			for ( int i = 0; i < DisplayChars.Count; i++ )
			{
				DisplayCharBase c = DisplayChars[ i ];
				if ( c.IsEditable )
				{
					char ch = '\0';
					if ( count < str.Length )
						ch = str[ count++ ];

					c.Char = ch;
				}
			}
		}

		#endregion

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
			// The string has to match the section char for char, fixed positions included, so a
			// shorter or longer string is rejected.
			if ( str == null || this.DisplayChars.Count != str.Length )
				return false;
			
			for ( int i = 0; i < DisplayChars.Count; i++ )
			{
				DisplayCharBase c = DisplayChars[ i ];
                if (!c.IsValidInputChar(str[ i ]))
					return false;
			}

			return true;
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
			// Stops at the first display char that belongs to another section. An empty char fails
			// validation only when it is Required.
			for ( int i = 0; i < DisplayChars.Count && this == DisplayChars[ i ].Section; i++ )
			{
				DisplayCharBase c = DisplayChars[ i ];

				if ( c != null )
				{
					if ( c.Char != '\0' )
					{
						if ( !c.IsValidInputChar(c.Char) )
							return false;
					}
					else if ( c.Required )
						return false;
				}
			}

			return true;
		}

		#endregion // ValidateSection
	}
}
