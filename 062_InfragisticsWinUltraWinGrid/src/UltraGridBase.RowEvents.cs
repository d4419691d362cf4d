using System;

namespace Infragistics.Win.UltraWinGrid
{
	public abstract partial class UltraGridBase
	{
		/// <summary>Raised after another row became the active row.</summary>
		public event EventHandler AfterRowActivate;

		/// <summary>Raised after a row was expanded.</summary>
		public event RowEventHandler AfterRowExpanded;

		/// <summary>Raised before an action is performed; a handler can cancel it.</summary>
		public event BeforeUltraGridPerformActionEventHandler BeforePerformAction;

		internal void OnAfterRowActivate()
		{
			EventHandler handler = this.AfterRowActivate;
			if ( null != handler )
				handler( this, EventArgs.Empty );
		}

		internal void OnAfterRowExpandedChanged( UltraGridRow row )
		{
			RowEventHandler handler = this.AfterRowExpanded;
			if ( row.Expanded && null != handler )
				handler( this, new RowEventArgs( row ) );
		}

		/// <summary>False when a handler cancelled the action.</summary>
		internal bool OnBeforePerformAction( UltraGridAction action )
		{
			BeforeUltraGridPerformActionEventHandler handler = this.BeforePerformAction;
			if ( null == handler )
				return true;
			BeforeUltraGridPerformActionEventArgs e = new BeforeUltraGridPerformActionEventArgs( action );
			handler( this, e );
			return !e.Cancel;
		}
	}
}
