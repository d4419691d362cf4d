using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The navigator (Ctrl+Tab): lists the shown panes with the one after the active pane picked
	/// (before it with Shift). A header describes the pane picked (its text and where it is), a
	/// footer gives its key and, in the XPVista and AeroGlass styles, a preview shows it. Tab moves
	/// the pick on; releasing Ctrl, Enter or a click activates the pane picked, Escape closes the
	/// navigator without a change.
	/// </summary>
	[ToolboxItem( false )]
	internal class NavigatorForm : Form
	{
		internal const int HeaderHeight = 56;
		internal const int FooterHeight = 26;
		private const int ListWidth = 180;

		private UltraDockManager manager;
		private ListBox paneList;
		private NavigatorPanel header;
		private NavigatorPanel footer;
		private NavigatorPreviewPanel preview;
		private DockableControlPane picked;
		private NavigatorItemDescriptionInfo selectedItemDescriptionInfo;
		private bool closing;

		/// <summary>Raised when another pane is picked.</summary>
		internal event EventHandler SelectedIndexChanged;

		internal NavigatorForm( UltraDockManager manager, DockableControlPane[] panes, DockableControlPane activePane, bool backwards )
		{
			this.manager = manager;
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.KeyPreview = true;
			this.Text = "Active Panes";

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requested = AppearancePropFlags.BackColor;
			NavigatorPanel.ResolveAppearance( ref appearance, ref requested, manager, StyleUtils.Role.NavigatorDialog );
			this.BackColor = appearance.BackColor;

			bool withPreview = this.NavigatorSettings.IsVisualStudio2008StyleDialog;
			int listHeight = Math.Max( NavigatorPreviewPanel.MinPanelHeight, Math.Min( 400, panes.Length * 16 + 8 ) );
			this.ClientSize = new Size( ListWidth + ( withPreview ? NavigatorPreviewPanel.PanelWidth : 0 ), HeaderHeight + listHeight + FooterHeight );

			this.paneList = new ListBox();
			this.paneList.Dock = DockStyle.Fill;
			this.paneList.IntegralHeight = false;
			this.paneList.BorderStyle = BorderStyle.None;
			this.paneList.BackColor = this.BackColor;
			foreach ( DockableControlPane pane in panes )
				this.paneList.Items.Add( new ValueListItem( pane, pane.Text ) );
			this.paneList.MouseClick += new MouseEventHandler( this.OnPaneListMouseClick );
			this.paneList.SelectedIndexChanged += new EventHandler( this.OnPaneListSelectedIndexChanged );

			this.header = new NavigatorPanel( this, StyleUtils.Role.NavigatorDialogHeader );
			this.header.Dock = DockStyle.Top;
			this.header.Height = HeaderHeight;

			this.footer = new NavigatorPanel( this, StyleUtils.Role.NavigatorDialogFooter );
			this.footer.Dock = DockStyle.Bottom;
			this.footer.Height = FooterHeight;

			// the fill control first, so that it takes what the docked ones leave
			this.Controls.Add( this.paneList );
			if ( withPreview )
			{
				this.preview = new NavigatorPreviewPanel( this );
				this.preview.Dock = DockStyle.Right;
				this.preview.Width = NavigatorPreviewPanel.PanelWidth;
				this.Controls.Add( this.preview );
			}
			this.Controls.Add( this.footer );
			this.Controls.Add( this.header );

			int index = Array.IndexOf( panes, activePane );
			if ( index < 0 )
				index = backwards ? panes.Length - 1 : 0;
			else
				index = ( index + ( backwards ? -1 : 1 ) + panes.Length ) % panes.Length;

			this.paneList.SelectedIndex = index;
		}

		/// <summary>The dock manager the navigator is for.</summary>
		internal UltraDockManager DockManager
		{
			get { return this.manager; }
		}

		internal NavigatorSettings NavigatorSettings
		{
			get { return this.manager.NavigatorSettings; }
		}

		/// <summary>The item picked in the list (its data value is the pane).</summary>
		internal ValueListItem SelectedItem
		{
			get { return this.paneList.SelectedItem as ValueListItem; }
		}

		/// <summary>The pane picked in the list.</summary>
		internal DockableControlPane SelectedPane
		{
			get { return null != this.SelectedItem ? this.SelectedItem.DataValue as DockableControlPane : null; }
		}

		/// <summary>The texts describing the pane picked.</summary>
		internal NavigatorItemDescriptionInfo SelectedItemDescriptionInfo
		{
			get
			{
				if ( null == this.selectedItemDescriptionInfo && null != this.SelectedPane )
					this.selectedItemDescriptionInfo = this.manager.GetNavigatorItemDescription( this.SelectedPane );

				return this.selectedItemDescriptionInfo;
			}
		}

		/// <summary>The image before the header text: the picked pane's image; panes show none here.</summary>
		internal Image ImageForHeaderText
		{
			get { return null; }
		}

		/// <summary>
		/// The look of a description text: the description area's appearance, then bold for the
		/// header; light text on the dark header, dark text in the footer.
		/// </summary>
		internal void ResolveItemDescriptionAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, NavigatorDescriptionType type )
		{
			if ( this.NavigatorSettings.HasItemDescriptionAreaAppearance )
				this.NavigatorSettings.ItemDescriptionAreaAppearance.MergeData( ref appearance, ref requestedProps );

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				appearance.ForeColor = type == NavigatorDescriptionType.Body2 ? SystemColors.ControlText : Color.White;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( type == NavigatorDescriptionType.Header && ( requestedProps & AppearancePropFlags.FontBold ) != 0 )
			{
				appearance.FontData.Bold = DefaultableBoolean.True;
				requestedProps &= ~AppearancePropFlags.FontBold;
			}

			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 )
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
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

		private void OnPaneListSelectedIndexChanged( object sender, EventArgs e )
		{
			this.selectedItemDescriptionInfo = null;

			if ( null != this.SelectedIndexChanged )
				this.SelectedIndexChanged( this, e );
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
