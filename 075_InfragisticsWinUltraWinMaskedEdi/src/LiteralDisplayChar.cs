using System;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// A fixed character of the mask, such as the '(' of "(###) ###-####".
	/// </summary>
	internal class LiteralDisplayChar : DisplayCharBase
	{
		private char literal;

		internal LiteralDisplayChar( SectionBase section, char literal ) : base( section )
		{
			this.literal = literal;
		}

		internal override bool IsEditable { get { return false; } }

		// Only the literal itself matches the position.
		internal override bool IsValidInputChar( char inputChar )
		{
			return inputChar == this.literal;
		}

		internal override char Char
		{
			get { return this.literal; }
			set { }
		}
	}
}
