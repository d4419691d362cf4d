namespace Infragistics.Win.UltraWinMaskedEdit
{
    #region Using Directives

    using System;
    using System.Windows.Forms;
    using Infragistics.Shared;
    using Infragistics.Win; 

    #endregion // Using Directives
	
	#region InvalidOperationEventArgs Declaration
	/// <summary>
	/// Arguments supplied when the InvalidOperation event is triggered on the MaskedEdit control.
	/// </summary>
	public class InvalidOperationEventArgs : EventArgs
	{
		#region Private Variables
		
		/// <summary>
		/// May stay null; Message returns an empty string in that case.
		/// </summary>
		private string message = null;
		/// <summary>
		/// Beeps by default; a handler sets this to false to silence the notification.
		/// </summary>
		private bool beep = true;
		
		#endregion Private Variables
		
		#region Constructor

		internal InvalidOperationEventArgs(string message)
		{
			this.message = message;
		}

		#endregion

		#region Properties

		#region Message
		/// <summary>
		/// Gets the message that describes the operation.
		/// </summary>
		public string Message
		{
			get { return null != this.message ? this.message : string.Empty; }
		} 
		#endregion //Message	
    
		#region Beep
		/// <summary>
		/// Determines whether the control should Beep to notify the user of an error.
		/// </summary>
		public bool Beep
		{
			get { return this.beep; }
			set { this.beep = value; }
		} 
		#endregion //Beep	
		#endregion Properties
	}
	#endregion

	#region InvalidCharEventArgs Declaration
	/// <summary>
	/// Arguments supplied when the InvalidCharacter event is triggered on the MaskedEdit control.
	/// </summary>
	public class InvalidCharEventArgs : EventArgs
	{
		#region Private Variables
		
		private char c;
		private DisplayCharBase dc;
		/// <summary>
		/// Beeps by default; a handler can turn it off.
		/// </summary>
		private bool beep = true;
		
		#endregion Private Variables
		
		#region Constructor

		internal InvalidCharEventArgs(char c, DisplayCharBase dc)
		{
			this.c = c;
			this.dc = dc;
		}

		#endregion

		#region Properties
		
		#region Char
		/// <summary>
		/// Gets a char value indicate the character that is invalid.
		/// </summary>
		public char Char
		{
			get { return this.c; }
		} 
		#endregion //Char

		#region DisplayChar
		/// <summary>
		/// Gets the DisplayChar for the inalid character.
		/// </summary>
		public DisplayCharBase DisplayChar
		{
			get { return this.dc; }
		} 
		#endregion //DisplayChar

		#region Beep
		/// <summary>
		/// Determines whether the control should Beep to notify the user of an error.
		/// </summary>
		public bool Beep
		{
			get { return this.beep; }
			set { this.beep = value; }
		} 
		#endregion //Beep
	
		#endregion Properties
	}
	#endregion
}
