using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The context menu the explorer bar is about to show for a right click, and the group it was
	/// on; cancelling keeps the menu from showing.
	/// </summary>
	public class CancelableContextMenuInitializingEventArgs : CancelEventArgs
	{
		private ContextMenuStrip contextMenu;
		private UltraExplorerBarGroup group;

		/// <summary>Creates the arguments.</summary>
		public CancelableContextMenuInitializingEventArgs( ContextMenuStrip contextMenu, UltraExplorerBarGroup group )
		{
			this.contextMenu = contextMenu;
			this.group = group;
		}

		/// <summary>The menu to show: an entry per group, checked for the selected one.</summary>
		public ContextMenuStrip ContextMenu
		{
			get { return this.contextMenu; }
		}

		/// <summary>The group the right click was on, else null.</summary>
		public UltraExplorerBarGroup Group
		{
			get { return this.group; }
		}
	}

	/// <summary>Handles <see cref="UltraExplorerBar.ContextMenuInitializing"/>.</summary>
	public delegate void ContextMenuInitializingEventHandler( object sender, CancelableContextMenuInitializingEventArgs e );
}
