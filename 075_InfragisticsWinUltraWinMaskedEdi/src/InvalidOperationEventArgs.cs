using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>InvalidOperationEventArgs</summary>
	/// <remarks>
	/// Provides data for an invalid operation event.
	/// </remarks>
	public class InvalidOperationEventArgs : EventArgs
	{
		#region Private Vars

		string		message = null;
		/// <summary>
		/// Beep defaults to true; handlers set it false to silence the beep for this operation.
		/// </summary>
		bool		beep = true;

		#endregion Private Vars

		#region Constructor

		internal InvalidOperationEventArgs( string message )
		{
			this.message = message;
		}

		#endregion Constructor

		#region Properties


		/// <summary>Error message associated with invalid character</summary>
		public string Message
		{
			get
			{
				// A null message is reported as an empty string, so handlers never see null.
				if (this.message == null)
					return string.Empty;
				else
					return this.message;
			}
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



		#endregion Properties
	}
}
