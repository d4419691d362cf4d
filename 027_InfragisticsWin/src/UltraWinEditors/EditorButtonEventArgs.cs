using System;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>An editor button and the owner context it acts in.</summary>
	public class EditorButtonEventArgs : EventArgs
	{
		private EditorButtonBase button;
		private object context;

		/// <summary>Creates the arguments for the button in the owner's context (null for none).</summary>
		public EditorButtonEventArgs( EditorButtonBase button, object context )
		{
			this.button = button;
			this.context = context;
		}

		/// <summary>The button.</summary>
		public EditorButtonBase Button { get { return this.button; } }

		/// <summary>The owner's context, null for none.</summary>
		public object Context { get { return this.context; } }
	}
}
