using System;
using System.ComponentModel;

namespace Infragistics.Win
{
	public abstract partial class EmbeddableEditorBase
	{
		/// <summary>Raised before the editor's drop-down opens; a handler may cancel it.</summary>
		public event CancelEventHandler BeforeDropDown;

		/// <summary>Raised once the editor's drop-down has opened.</summary>
		public event EventHandler AfterDropDown;

		/// <summary>Raised once the editor's drop-down has closed.</summary>
		public event EventHandler AfterCloseUp;

		/// <summary>Raises BeforeDropDown; returns whether a handler cancelled the drop-down.</summary>
		protected bool RaiseBeforeDropDownEvent()
		{
			CancelEventHandler handler = this.BeforeDropDown;
			if ( handler == null )
				return false;

			CancelEventArgs e = new CancelEventArgs();
			handler( this, e );
			return e.Cancel;
		}

		/// <summary>Raises AfterDropDown.</summary>
		protected void RaiseAfterDropDownEvent()
		{
			EventHandler handler = this.AfterDropDown;
			if ( handler != null )
				handler( this, EventArgs.Empty );
		}

		/// <summary>Raises AfterCloseUp.</summary>
		protected void RaiseAfterCloseUpEvent()
		{
			EventHandler handler = this.AfterCloseUp;
			if ( handler != null )
				handler( this, EventArgs.Empty );
		}
	}
}
