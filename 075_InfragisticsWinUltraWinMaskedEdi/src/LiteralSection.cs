namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// A LiteralSection represents a section of masked content that contains only literal (uneditable) characters.
	/// </summary>
	public sealed class LiteralSection : SectionBase
	{


		/// <summary>
		/// Creates a new instance of a <see cref="LiteralSection"/>.
		/// </summary>
		public LiteralSection ()
		{
		}

		/// <summary>
		/// Literal sections have no filter to set, so the call is accepted and does nothing.
		/// </summary>
		internal override FilterType FilterType
		{
			set { return; }
		}
	
		/// <summary>
		/// Validates a string to make sure that it is valid for our mask at the exact size of the mask.
		/// Remove any Prompts or Pad Chars before using this method.
		/// </summary>
		public override bool ValidateString ( ref string str )
		{
			// The length must equal the section size exactly. A null, shorter or longer string is
			// rejected.
			if ( str == null || this.DisplayChars.Count != ( str.Length ) )
				return false;

			for ( int i = 0; i < this.DisplayChars.Count; i++ )
			{
				DisplayCharBase pmc = this.DisplayChars[ i ];
				// Each character must be valid at its own position. For a literal position, only
				// that literal character is valid.
				if (!pmc.IsValidInputChar(str[i]))
					return false;
			}

			return true;
		}
	}
}
