using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The window a floating <see cref="DockAreaPane"/> is shown in: a tool window owned by the
	/// host's form, filled by the area's <see cref="WindowDockingArea"/>. Closing it closes the
	/// area's panes.
	/// </summary>
	[ToolboxItem( false )]
	internal class DockableFloatingForm : Form
	{
		private DockAreaPane dockAreaPane;

		internal DockableFloatingForm( DockAreaPane dockAreaPane )
		{
			this.dockAreaPane = dockAreaPane;
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
		}

		internal DockAreaPane DockAreaPane
		{
			get { return this.dockAreaPane; }
		}

		/// <summary>Closing the window hides it and closes its panes, which can be shown again.</summary>
		protected override void OnFormClosing( FormClosingEventArgs e )
		{
			base.OnFormClosing( e );

			if ( e.CloseReason != CloseReason.UserClosing || null == this.dockAreaPane.Manager )
				return;

			e.Cancel = true;
			foreach ( DockableControlPane pane in this.dockAreaPane.PinnedVisiblePanes )
				pane.Close();
		}
	}
}
