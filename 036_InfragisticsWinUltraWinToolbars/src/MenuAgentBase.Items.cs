using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The items a menu agent shows (one per visible tool of its menu) and the drop-down that shows them.
	/// </summary>
	public abstract partial class MenuAgentBase
	{
		private MenuItemsCollection menuItems;
		private PopupControlBase popupControl;
		private ToolStripDropDown dropDownHost;
		private bool isOpening;
		private bool disposed;

		/// <summary>The manager whose tools the menu shows.</summary>
		internal virtual UltraToolbarsManager ToolbarsManager
		{
			get { return null; }
		}

		/// <summary>The popup tool the menu belongs to, or null.</summary>
		internal virtual PopupToolBase PopupTool
		{
			get { return null; }
		}

		/// <summary>The tools the menu shows, in order.</summary>
		internal virtual IEnumerable GetMenuTools()
		{
			return null;
		}

		/// <summary>The menu's items, kept in step with its tools.</summary>
		internal MenuItemsCollection MenuItems
		{
			get
			{
				if ( null == this.menuItems )
					this.menuItems = new MenuItemsCollection( this );

				return this.menuItems;
			}
		}

		/// <summary>The item that shows the tool, or null.</summary>
		internal MenuItemBase GetMenuItemFromTool( ToolBase tool )
		{
			if ( null == tool )
				return null;

			MenuItemsCollection items = this.MenuItems;
			for ( int i = 0, count = items.Count; i < count; i++ )
			{
				if ( items[ i ].Tool == tool )
					return items[ i ];
			}

			return null;
		}

		/// <summary>Stops the submenus of the items that wait to drop down.</summary>
		internal static void CancelPendingDropDowns( MenuItemsCollection items )
		{
			if ( null == items )
				return;

			for ( int i = 0, count = items.Count; i < count; i++ )
				items[ i ].CancelPendingDropDown();
		}

		/// <summary>The control the open menu shows its items in.</summary>
		internal PopupControlBase PopupControl
		{
			get { return this.popupControl; }
			set { this.popupControl = value; }
		}

		internal bool IsOpening
		{
			get { return this.isOpening; }
		}

		internal virtual bool IsOpen
		{
			get { return null != this.dropDownHost && this.dropDownHost.Visible; }
		}

		internal virtual void CalculateRequiredDropDownSize( out Size minSize, out Size preferredMinSize, out Size preferredSize, out Size maxSize )
		{
			minSize = preferredMinSize = maxSize = Size.Empty;
			preferredSize = null != this.popupControl ? this.popupControl.PreferredSize : Size.Empty;
		}

		internal virtual void CancelPendingSubmenuDropDowns()
		{
			CancelPendingDropDowns( this.MenuItems );
		}

		internal virtual bool ContainsTool( ToolBase tool )
		{
			return null != this.GetMenuItemFromTool( tool );
		}

		/// <summary>Drops the menu down below the rectangle (in screen coordinates).</summary>
		internal virtual void DropDown( Rectangle exclusionRect )
		{
			this.DropDown( null, new Point( exclusionRect.Left, exclusionRect.Bottom ), exclusionRect, DropDownPosition.TopLeft, false, true, false, true );
		}

		/// <summary>
		/// Shows the popup control in a drop-down window with its top left corner at the screen location.
		/// </summary>
		internal void DropDown( Control owner, Point screenLocation, Rectangle exclusionRect, DropDownPosition position, bool isSubMenu, bool takeFocus, bool animate, bool closeOnClickOutside )
		{
			if ( this.IsOpen || !this.OkToDropDown )
				return;

			this.isOpening = true;
			try
			{
				PopupControlBase control = this.GetPopupControl();
				if ( null == control )
					return;

				this.popupControl = control;

				ToolStripDropDown host = new ToolStripDropDown();
				host.Padding = Padding.Empty;
				host.DropShadowEnabled = this.ShowDropShadows;
				host.AutoClose = closeOnClickOutside;
				ToolStripControlHost item = new ToolStripControlHost( control );
				item.Margin = Padding.Empty;
				item.Padding = Padding.Empty;
				item.AutoSize = false;
				item.Size = control.Size;
				host.Items.Add( item );
				host.Closing += this.OnDropDownHostClosing;
				host.Closed += this.OnDropDownHostClosed;
				this.dropDownHost = host;

				if ( null != this.ToolbarsManager )
					this.ToolbarsManager.PopupManager.PopupOpened( this, null );

				host.Show( screenLocation );
				if ( takeFocus )
					control.Focus();
			}
			finally
			{
				this.isOpening = false;
			}
		}

		private void OnDropDownHostClosing( object sender, ToolStripDropDownClosingEventArgs e )
		{
			if ( e.CloseReason != ToolStripDropDownCloseReason.CloseCalled && this.OnPopupClosing() )
				e.Cancel = true;
		}

		private void OnDropDownHostClosed( object sender, ToolStripDropDownClosedEventArgs e )
		{
			this.OnPopupClosed( this, EventArgs.Empty );
			this.PerformUpdatesAfterDropDownClose();
		}

		/// <summary>Closes the open menu; unless forced, the menu may refuse (OnPopupClosing).</summary>
		internal void CloseDropDown( bool force )
		{
			if ( !this.IsOpen )
				return;

			if ( !force && this.OnPopupClosing() )
				return;

			if ( null != this.dropDownHost )
			{
				ToolStripDropDown host = this.dropDownHost;
				host.Closing -= this.OnDropDownHostClosing;
				host.Close( ToolStripDropDownCloseReason.CloseCalled );
				return;
			}

			Control control = this.popupControl;
			if ( null != control && null != control.Parent )
				control.Parent.Controls.Remove( control );

			this.OnPopupClosed( this, EventArgs.Empty );
			this.PerformUpdatesAfterDropDownClose();
		}

		internal virtual UIElementBorderStyle DropDownBorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		protected internal virtual Size GetImageBaseSize( object context )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			return null != manager ? manager.ImageSizeSmallResolved : new Size( 16, 16 );
		}

		internal virtual MenuItemsCollection GetMenuItems( object context )
		{
			return this.MenuItems;
		}

		/// <summary>The control the menu shows its items in (none: the menu has no drop-down of its own).</summary>
		protected internal virtual PopupControlBase GetPopupControl()
		{
			return null;
		}

		/// <summary>The widest the menu may be (0: no limit).</summary>
		internal virtual int GetWidthConstraint( object context )
		{
			return 0;
		}

		internal virtual bool HasMenuItems( object context )
		{
			return this.MenuItems.Count > 0;
		}

		internal virtual bool IncludePaddingAroundMenuItems
		{
			get { return false; }
		}

		protected internal virtual bool OkToDropDown
		{
			get { return this.HasMenuItems( null ); }
		}

		internal void Dispose()
		{
			if ( this.disposed )
				return;

			this.disposed = true;
			this.CloseDropDown( true );
			this.OnDispose();
		}

		protected virtual void OnDispose()
		{
			if ( null != this.menuItems )
				this.menuItems.Dispose();
		}

		/// <summary>An item became the active one: the menu shows it so.</summary>
		protected internal virtual void OnMenuItemActivated( MenuItemBase item )
		{
			if ( null != this.popupControl )
				this.popupControl.Invalidate();
		}

		/// <summary>The menu is about to close: true keeps it open.</summary>
		protected internal virtual bool OnPopupClosing()
		{
			return false;
		}

		/// <summary>The menu closed: its popup control goes.</summary>
		protected internal virtual void OnPopupClosed( object sender, EventArgs e )
		{
			if ( null != this.ToolbarsManager )
				this.ToolbarsManager.PopupManager.PopupClosed( this );

			PopupControlBase control = this.popupControl;
			this.popupControl = null;
			ToolStripDropDown host = this.dropDownHost;
			this.dropDownHost = null;

			if ( null != control )
				control.Dispose();
			if ( null != host )
				host.Dispose();
		}

		internal virtual void PerformUpdatesAfterDropDownClose()
		{
		}

		/// <summary>Alt-free mnemonic of an item's caption: the item is activated and clicked.</summary>
		protected internal virtual bool ProcessMnemonic( char charCode )
		{
			MenuItemsCollection items = this.MenuItems;
			for ( int i = 0, count = items.Count; i < count; i++ )
			{
				MenuItemBase item = items[ i ];
				if ( item.Enabled && item.CanActivate && Control.IsMnemonic( charCode, item.Tool.SharedProps.Caption ) )
				{
					item.Activate();
					item.OnClick();
					return true;
				}
			}

			return false;
		}

		/// <summary>Escape closes the menu.</summary>
		protected internal virtual bool ProcessNavigationKey( Keys keyCode )
		{
			if ( keyCode != Keys.Escape )
				return false;

			this.CloseDropDown( false );
			return true;
		}

		protected internal virtual void ResolveMenuAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object context )
		{
		}

		protected virtual bool ShowDropShadows
		{
			get { return true; }
		}

		protected internal virtual bool ShouldShowImages( object context )
		{
			return true;
		}

		internal virtual bool ShouldHandleNavigationKey( Keys keyCode )
		{
			return this.IsOpen;
		}

		protected virtual MenuAgentBaseUiaProviderStub CreateUIAutomationStub()
		{
			return new MenuAgentBaseUiaProviderStub( this );
		}
	}

	/// <summary>An item of a menu: the tool it shows.</summary>
	public class MenuItemBase
	{
		private readonly MenuAgentBase menuAgent;
		private readonly ToolBase tool;

		internal MenuItemBase( MenuAgentBase menuAgent, ToolBase tool )
		{
			this.menuAgent = menuAgent;
			this.tool = tool;
		}

		internal ToolBase Tool
		{
			get { return this.tool; }
		}

		internal MenuAgentBase MenuAgent
		{
			get { return this.menuAgent; }
		}

		internal bool Enabled
		{
			get { return this.tool.EnabledResolved; }
		}

		internal bool CanActivate
		{
			get { return this.tool.VisibleResolved && this.tool.CanActivate; }
		}

		/// <summary>Makes the item's tool the manager's active tool.</summary>
		internal void Activate()
		{
			UltraToolbarsManager manager = this.menuAgent.ToolbarsManager;
			if ( null != manager )
				manager.ActiveTool = this.tool;

			this.menuAgent.OnMenuItemActivated( this );
		}

		/// <summary>A popup tool drops down; any other tool is clicked.</summary>
		internal void OnClick()
		{
			PopupToolBase popup = this.tool as PopupToolBase;
			if ( null != popup )
				popup.DropDown();
			else if ( this.Enabled )
				this.tool.PerformClick();
		}

		/// <summary>Items drop their submenus down on a click only, so none waits to drop down.</summary>
		internal void CancelPendingDropDown()
		{
		}
	}

	/// <summary>The items of a menu, one for each of its visible tools.</summary>
	public class MenuItemsCollection
	{
		private readonly MenuAgentBase menuAgent;
		private readonly List<MenuItemBase> items = new List<MenuItemBase>();
		private bool disposed;

		internal MenuItemsCollection( MenuAgentBase menuAgent )
		{
			this.menuAgent = menuAgent;
		}

		internal MenuAgentBase MenuAgent
		{
			get { return this.menuAgent; }
		}

		internal bool Disposed
		{
			get { return this.disposed; }
		}

		public int Count
		{
			get
			{
				this.Synchronize();
				return this.items.Count;
			}
		}

		public MenuItemBase this[ int index ]
		{
			get
			{
				this.Synchronize();
				return this.items[ index ];
			}
		}

		/// <summary>Brings the items in step with the menu's tools, keeping the item of each tool.</summary>
		private void Synchronize()
		{
			if ( this.disposed )
				return;

			List<MenuItemBase> newItems = new List<MenuItemBase>();
			IEnumerable tools = this.menuAgent.GetMenuTools();
			if ( null != tools )
			{
				foreach ( ToolBase tool in tools )
				{
					if ( !tool.VisibleResolved )
						continue;

					MenuItemBase item = this.items.Find( i => i.Tool == tool );
					newItems.Add( item ?? new MenuItemBase( this.menuAgent, tool ) );
				}
			}

			this.items.Clear();
			this.items.AddRange( newItems );
		}

		internal void Dispose()
		{
			this.disposed = true;
			this.items.Clear();
		}
	}

	/// <summary>The agent of the ribbon's application menu: its items are the file menu's tools.</summary>
	public abstract class ApplicationMenuAgentBase : MenuAgentBase
	{
		private readonly ApplicationMenuBase fileMenu;

		protected ApplicationMenuAgentBase( ApplicationMenuBase fileMenu )
		{
			this.fileMenu = fileMenu;
		}

		internal ApplicationMenuBase FileMenu
		{
			get { return this.fileMenu; }
		}

		internal override UltraToolbarsManager ToolbarsManager
		{
			get { return null != this.fileMenu.Ribbon ? this.fileMenu.Ribbon.ToolbarsManager : null; }
		}

		internal override IEnumerable GetMenuTools()
		{
			return this.fileMenu.GetMenuTools();
		}
	}

	/// <summary>The agent of a popup menu tool: its items are the menu's tools.</summary>
	internal class PopupMenuToolMenuAgent : MenuAgentBase
	{
		private readonly PopupMenuTool menu;

		internal PopupMenuToolMenuAgent( PopupMenuTool menu )
		{
			this.menu = menu;
		}

		internal override UltraToolbarsManager ToolbarsManager
		{
			get { return this.menu.ToolbarsManager; }
		}

		internal override PopupToolBase PopupTool
		{
			get { return this.menu; }
		}

		internal override IEnumerable GetMenuTools()
		{
			return this.menu.Tools;
		}
	}

	/// <summary>The control an open menu shows in.</summary>
	public class PopupControlBase : UserControl
	{
		private readonly MenuAgentBase menuAgent;

		internal PopupControlBase( MenuAgentBase menuAgent )
		{
			this.menuAgent = menuAgent;
		}

		internal MenuAgentBase MenuAgent
		{
			get { return this.menuAgent; }
		}
	}

	/// <summary>The GetDefaultName of the UI Automation stubs, for the menu agent's stub to hide and call.</summary>
	public abstract class MenuAgentUiaProviderStubBase : FragmentRootUIAProviderStub
	{
		protected MenuAgentUiaProviderStubBase( object context ) : base( context ) { }

		protected internal override string GetDefaultName()
		{
			return this.GetMenuName();
		}

		/// <summary>The name of the menu.</summary>
		protected abstract string GetMenuName();

		/// <summary>The stubs' own default name.</summary>
		protected string GetStubDefaultName()
		{
			return base.GetDefaultName();
		}
	}

	/// <summary>The UI Automation provider of a menu agent's drop-down: a menu.</summary>
	public class MenuAgentBaseUiaProviderStub : MenuAgentUiaProviderStubBase
	{
		internal MenuAgentBaseUiaProviderStub( MenuAgentBase menuAgent ) : base( menuAgent ) { }

		internal MenuAgentBase MenuAgent
		{
			get { return this.Context as MenuAgentBase; }
		}

		/// <summary>The element the menu shows in, or null.</summary>
		internal virtual UIElement UIElement
		{
			get { return null; }
		}

		protected override string GetMenuName()
		{
			return this.GetDefaultName();
		}

		protected new virtual string GetDefaultName()
		{
			return this.GetStubDefaultName();
		}

		public override ControlType GetControlType()
		{
			return ControlType.Menu;
		}

		protected override bool GetIsEnabled()
		{
			return true;
		}

		protected override bool GetIsKeyboardFocusable()
		{
			return false;
		}

		protected override Control GetMarshallingControl()
		{
			return this.MenuAgent.PopupControl;
		}

		public override IRawElementProviderFragment GetParent()
		{
			return null;
		}

		public override Rectangle GetBoundingRectangle()
		{
			Control control = this.MenuAgent.PopupControl;
			return null != control && control.IsHandleCreated ? control.RectangleToScreen( control.ClientRectangle ) : Rectangle.Empty;
		}

		public override IRawElementProviderFragmentRoot GetFragmentRoot()
		{
			return this.Provider as IRawElementProviderFragmentRoot;
		}

		/// <summary>The provider at the point of the popup control.</summary>
		protected IRawElementProviderFragment GetProviderFromPoint( Point clientPoint )
		{
			return this.ElementProviderFromPoint( clientPoint );
		}
	}
}
