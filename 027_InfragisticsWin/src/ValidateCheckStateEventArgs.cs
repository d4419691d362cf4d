using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Event arguments of a toggle editor's ValidateCheckState event: a handler may change the new state.</summary>
	public class ValidateCheckStateEventArgs : EventArgs
	{
		private CheckState newCheckState;

		/// <summary>Creates the arguments for the state about to be set.</summary>
		public ValidateCheckStateEventArgs( CheckState newCheckState )
		{
			this.newCheckState = newCheckState;
		}

		/// <summary>The state that will be set.</summary>
		public CheckState NewCheckState
		{
			get { return this.newCheckState; }
			set { this.newCheckState = value; }
		}
	}
}
