using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>InvalidCharEventArgs</summary>
	/// <remarks>
	/// Provides data for the MaskedEdit.InvalidCharacter event.
	/// </remarks>
	public class InvalidCharEventArgs : EventArgs
	{
		#region Private Vars

		char			character;
		DisplayCharBase	displayChar = null;
		/// <summary>
		/// Defaults to true; a handler setting it false suppresses the beep for this character
		/// only.
		/// </summary>
		bool beep  = true;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// dc is the character position that refused c and may be used by handlers to locate the
		/// error.
		/// </summary>
		internal InvalidCharEventArgs( char c, DisplayCharBase dc )
		{
			this.character		= c;
			this.displayChar	= dc;
		}

		#endregion Constructor

		#region Accessor

		/// <summary>
		/// Read only. Gets the character that failed.
		/// </summary>
		public char Char
		{
			get{ return this.character; }
		}

		/// <summary>
		/// Read only. Gets the <see cref="DisplayCharBase"/> that the character failed on.
		/// </summary>
		public DisplayCharBase DisplayChar
		{
			get{ return this.displayChar; }
		}

		/// <summary>
		/// The Beep member controls whether the control should beep when it encounters
		/// an invalid character. The user can set it to false to prevent this.
		/// </summary>		
		public bool Beep
		{
			get
			{
				return this.beep;
			}
			set
			{
				this.beep = value;
			}
		}

		#endregion Accessor
	}
}
