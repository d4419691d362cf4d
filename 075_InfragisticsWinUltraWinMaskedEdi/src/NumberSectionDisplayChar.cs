using System;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// A digit of a <see cref="NumberSection"/>. A digit may carry the thousands separator that
	/// the mask places after it.
	/// </summary>
	internal class NumberSectionDisplayChar : DisplayCharBase
	{
		private char ch = '\0';
		private bool hasComma = false;

		internal NumberSectionDisplayChar( NumberSection section ) : base( section )
		{
		}

		internal override bool IsEditable { get { return true; } }

		internal override bool IsValidInputChar( char inputChar )
		{
			return inputChar >= '0' && inputChar <= '9';
		}

		internal override char Char
		{
			get { return this.ch; }
			set
			{
				// Anything but a digit leaves the position empty.
				this.ch = this.IsValidInputChar( value ) ? value : '\0';
			}
		}

		/// <summary>
		/// True when the mask has a thousands separator after this digit.
		/// </summary>
		internal bool HasComma
		{
			get { return this.hasComma; }
			set { this.hasComma = value; }
		}

		/// <summary>
		/// The separator belongs to the literals, so it is part of the content only in the modes
		/// that include literals.
		/// </summary>
		internal bool useComma( MaskMode mode )
		{
			if ( !this.hasComma )
				return false;

			return MaskMode.IncludeLiterals == mode ||
				MaskMode.IncludeBoth == mode ||
				MaskMode.IncludeLiteralsWithPadding == mode;
		}

		internal override bool DrawComma
		{
			get { return this.hasComma; }
		}
	}
}
