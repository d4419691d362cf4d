using System;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Arguments of the events about a pane (hidden, shown, activated).
	/// </summary>
	public class PaneEventArgs : EventArgs
	{
		private DockableControlPane pane;

		/// <summary>Initializes the arguments for the pane.</summary>
		public PaneEventArgs( DockableControlPane pane )
		{
			this.pane = pane;
		}

		/// <summary>The pane the event is about.</summary>
		public DockableControlPane Pane
		{
			get { return this.pane; }
		}
	}

	/// <summary>Handles the events about a pane.</summary>
	public delegate void PaneEventHandler( object sender, PaneEventArgs e );
}
