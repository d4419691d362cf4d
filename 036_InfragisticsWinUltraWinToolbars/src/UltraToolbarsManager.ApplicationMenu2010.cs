using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The 2010 application menu's events, the active tool and the open menu agent.</summary>
	public partial class UltraToolbarsManager
	{
		private MenuAgentBase openMenuAgent;

		/// <summary>Raised before the 2010 application menu (the back stage) opens; it may be cancelled.</summary>
		public event EventHandler<BeforeApplicationMenu2010DisplayedEventArgs> BeforeApplicationMenu2010Displayed;

		/// <summary>Raised after the 2010 application menu opened.</summary>
		public event EventHandler AfterApplicationMenu2010Displayed;

		/// <summary>Raised before the 2010 application menu closes; it may be cancelled.</summary>
		public event EventHandler<BeforeApplicationMenu2010ClosedEventArgs> BeforeApplicationMenu2010Closed;

		/// <summary>Raised after the 2010 application menu closed.</summary>
		public event EventHandler AfterApplicationMenu2010Closed;

		/// <summary>Raises the event of the id.</summary>
		internal void FireEvent( ToolbarEventIds id, EventArgs e )
		{
			switch ( id )
			{
				case ToolbarEventIds.BeforeApplicationMenu2010Displayed:
					if ( null != this.BeforeApplicationMenu2010Displayed )
						this.BeforeApplicationMenu2010Displayed( this, (BeforeApplicationMenu2010DisplayedEventArgs)e );
					break;

				case ToolbarEventIds.AfterApplicationMenu2010Displayed:
					if ( null != this.AfterApplicationMenu2010Displayed )
						this.AfterApplicationMenu2010Displayed( this, e );
					break;

				case ToolbarEventIds.BeforeApplicationMenu2010Closed:
					if ( null != this.BeforeApplicationMenu2010Closed )
						this.BeforeApplicationMenu2010Closed( this, (BeforeApplicationMenu2010ClosedEventArgs)e );
					break;

				case ToolbarEventIds.AfterApplicationMenu2010Closed:
					if ( null != this.AfterApplicationMenu2010Closed )
						this.AfterApplicationMenu2010Closed( this, e );
					break;

				default:
					( (IUltraToolbarsManagerDesignerInfo)this ).FireEvent( id, e );
					break;
			}
		}

		/// <summary>The tool with the keyboard focus in an open menu, or null.</summary>
		internal ToolBase ActiveTool
		{
			get { return this.activeTool; }
			set
			{
				if ( null != value && ( !value.EnabledResolved || !value.VisibleResolved ) )
					return;

				this.InternalSetActiveTool( value, true, false );
			}
		}

		/// <summary>The width of a rounded form's border (the manager draws no form border).</summary>
		internal int RoundedFormBorderWidth
		{
			get { return 0; }
		}

		internal Size ImageSizeSmallResolved
		{
			get { return ( (IUltraToolbarsManagerDesignerInfo)this ).ImageSizeSmallResolved; }
		}

		internal Size ImageSizeLargeResolved
		{
			get { return ( (IUltraToolbarsManagerDesignerInfo)this ).ImageSizeLargeResolved; }
		}

		/// <summary>The manager keeps track of its open popups itself.</summary>
		internal UltraToolbarsManager PopupManager
		{
			get { return this; }
		}

		/// <summary>A menu agent opened its drop-down: an earlier one closes.</summary>
		internal void PopupOpened( MenuAgentBase menuAgent, object context )
		{
			if ( null != this.openMenuAgent && this.openMenuAgent != menuAgent )
				this.openMenuAgent.CloseDropDown( true );

			this.openMenuAgent = menuAgent;
		}

		internal void PopupClosed( MenuAgentBase menuAgent )
		{
			if ( this.openMenuAgent == menuAgent )
				this.openMenuAgent = null;
			this.InternalSetActiveTool( null, false, true );
		}

		/// <summary>The open menu agent's drop-down, closed by CloseAllPopups.</summary>
		internal MenuAgentBase OpenMenuAgent
		{
			get { return this.openMenuAgent; }
		}

		/// <summary>The element of the type in the manager's top dock area, or null.</summary>
		internal UIElement GetUIElement( Type type )
		{
			IUltraControlElement dockArea = this.GetDockArea( DockedPosition.Top ) as IUltraControlElement;
			UIElement main = null != dockArea ? dockArea.MainUIElement : null;
			return null != main ? main.GetDescendant( type ) : null;
		}
	}
}
