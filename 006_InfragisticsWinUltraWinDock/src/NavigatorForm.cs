using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The navigator (Ctrl+Tab): lists the shown panes with the one after the active pane picked
	/// (before it with Shift); Tab moves the pick on, releasing Ctrl, Enter or a click activates the
	/// pane picked, Escape closes the navigator without a change.
	/// </summary>
	[ToolboxItem( false )]
	internal class NavigatorForm : Form
	{
		private UltraDockManager manager;
		private ListBox paneList;
		private DockableControlPane picked;
		private bool closing;

		internal NavigatorForm( UltraDockManager manager, DockableControlPane[] panes, DockableControlPane activePane, bool backwards )
		{
			this.manager = manager;
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.KeyPreview = true;
			this.Text = "Active Panes";
			this.ClientSize = new Size( 220, Math.Min( 400, panes.Length * 16 + 8 ) );

			this.paneList = new ListBox();
			this.paneList.Dock = DockStyle.Fill;
			this.paneList.IntegralHeight = false;
			this.paneList.Items.AddRange( panes );
			this.paneList.MouseClick += new MouseEventHandler( this.OnPaneListMouseClick );
			this.Controls.Add( this.paneList );

			int index = Array.IndexOf( panes, activePane );
			if ( index < 0 )
				index = backwards ? panes.Length - 1 : 0;
			else
				index = ( index + ( backwards ? -1 : 1 ) + panes.Length ) % panes.Length;

			this.paneList.SelectedIndex = index;
		}

		/// <summary>The pane picked in the list.</summary>
		internal DockableControlPane SelectedPane
		{
			get { return this.paneList.SelectedItem as DockableControlPane; }
		}

		/// <summary>Moves the pick to the next pane (the previous one going backwards), round from the end.</summary>
		internal void MoveSelection( bool backwards )
		{
			int count = this.paneList.Items.Count;
			if ( count == 0 )
				return;

			this.paneList.SelectedIndex = ( this.paneList.SelectedIndex + ( backwards ? -1 : 1 ) + count ) % count;
		}

		/// <summary>Closes the navigator; with accept the pane picked is activated.</summary>
		internal void CloseNavigator( bool accept )
		{
			if ( this.closing )
				return;

			this.closing = true;
			this.picked = accept ? this.SelectedPane : null;
			this.Close();
		}

		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );

			if ( e.KeyCode == Keys.Tab )
			{
				this.MoveSelection( e.Shift );
				e.Handled = true;
			}
			else if ( e.KeyCode == Keys.Enter )
			{
				this.CloseNavigator( true );
				e.Handled = true;
			}
			else if ( e.KeyCode == Keys.Escape )
			{
				this.CloseNavigator( false );
				e.Handled = true;
			}
		}

		protected override void OnKeyUp( KeyEventArgs e )
		{
			base.OnKeyUp( e );

			if ( e.KeyCode == Keys.ControlKey )
				this.CloseNavigator( true );
		}

		protected override bool ProcessDialogKey( Keys keyData )
		{
			if ( ( keyData & Keys.KeyCode ) == Keys.Tab )
			{
				this.MoveSelection( ( keyData & Keys.Shift ) != 0 );
				return true;
			}

			return base.ProcessDialogKey( keyData );
		}

		private void OnPaneListMouseClick( object sender, MouseEventArgs e )
		{
			if ( this.paneList.IndexFromPoint( e.Location ) >= 0 )
				this.CloseNavigator( true );
		}

		protected override void OnDeactivate( EventArgs e )
		{
			base.OnDeactivate( e );
			this.CloseNavigator( false );
		}

		protected override void OnFormClosed( FormClosedEventArgs e )
		{
			base.OnFormClosed( e );
			this.manager.OnNavigatorClosed( this.picked );
		}
	}
}
