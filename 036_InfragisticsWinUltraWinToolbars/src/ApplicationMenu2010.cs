using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>How the 2010 application menu looks.</summary>
	public enum ApplicationMenu2010DisplayStyle
	{
		/// <summary>As the manager's style resolves.</summary>
		Default = 0,

		/// <summary>The Office 2010 back stage.</summary>
		Office2010 = 1,

		/// <summary>The Office 2013 back stage.</summary>
		Office2013 = 2,
	}

	/// <summary>The ribbon's application menu: the tools its file menu button shows.</summary>
	public abstract class ApplicationMenuBase : IToolsCollectionOwner
	{
		private readonly Ribbon ribbon;
		private readonly ToolsCollection tools;
		private ApplicationMenuAgentBase menuAgent;

		internal ApplicationMenuBase( Ribbon ribbon )
		{
			this.ribbon = ribbon;
			this.tools = new ToolsCollection( this );
		}

		/// <summary>The ribbon the menu belongs to.</summary>
		public Ribbon Ribbon
		{
			get { return this.ribbon; }
		}

		/// <summary>The tools of the menu.</summary>
		public ToolsCollection Tools
		{
			get { return this.tools; }
		}

		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get { return this.ribbon.ToolbarsManager; }
		}

		internal ApplicationMenuAgentBase MenuAgent
		{
			get
			{
				if ( null == this.menuAgent )
					this.menuAgent = this.CreateMenuAgent();

				return this.menuAgent;
			}
		}

		internal abstract ApplicationMenuAgentBase CreateMenuAgent();

		/// <summary>The tools the menu's agent shows.</summary>
		internal virtual IEnumerable GetMenuTools()
		{
			return this.tools;
		}

		/// <summary>Whether the menu is open.</summary>
		public bool IsOpen
		{
			get { return this.MenuAgent.IsOpen; }
		}

		/// <summary>Closes the menu (its Before... closed event may keep it open).</summary>
		public void CloseDropDown()
		{
			this.MenuAgent.CloseDropDown( false );
		}

		/// <summary>Drops the menu down from the file menu button's rectangle (in the ribbon's control).</summary>
		internal void DropDown( Rectangle fileMenuButtonRect )
		{
			this.MenuAgent.DropDown( fileMenuButtonRect );
		}

		/// <summary>Redraws the open menu.</summary>
		internal void DirtyUIElement()
		{
			Control control = this.MenuAgent.PopupControl;
			if ( null != control )
				control.Invalidate( true );
		}
	}

	/// <summary>
	/// The 2010 application menu: its button opens the back stage over the form, the navigation
	/// menu's tools on its left and the content of the active tool on its right.
	/// </summary>
	public class ApplicationMenu2010 : ApplicationMenuBase
	{
		/// <summary>How far the Office 2013 file menu button is from the form's left border.</summary>
		internal const int FileMenuButtonOffsetFromLeftBorder = 0;

		private NavigationMenu navigationMenu;
		private BackStageManager backStageManager;
		private ApplicationMenu2010DisplayStyle displayStyle;
		private bool causesValidationOnClose = true;
		private Size minimumFormSize = Size.Empty;
		private Point offsetFromButton = Point.Empty;

		internal ApplicationMenu2010( Ribbon ribbon ) : base( ribbon )
		{
		}

		internal override ApplicationMenuAgentBase CreateMenuAgent()
		{
			return new BackStageMenuAgent( this );
		}

		internal override IEnumerable GetMenuTools()
		{
			return this.NavigationMenu.Tools;
		}

		/// <summary>The menu on the back stage's left.</summary>
		public NavigationMenu NavigationMenu
		{
			get
			{
				if ( null == this.navigationMenu )
					this.navigationMenu = new NavigationMenu( this );

				return this.navigationMenu;
			}
		}

		internal bool HasNavigationMenu
		{
			get { return null != this.navigationMenu; }
		}

		internal BackStageManager BackStageManager
		{
			get
			{
				if ( null == this.backStageManager )
					this.backStageManager = new BackStageManager( this );

				return this.backStageManager;
			}
		}

		internal bool HasBackStageManager
		{
			get { return null != this.backStageManager; }
		}

		/// <summary>How the back stage looks.</summary>
		public ApplicationMenu2010DisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }
			set { this.displayStyle = value; }
		}

		internal ApplicationMenu2010DisplayStyle DisplayStyleResolved
		{
			get
			{
				if ( this.displayStyle != ApplicationMenu2010DisplayStyle.Default )
					return this.displayStyle;

				return this.Ribbon.ToolbarsManager.StyleResolved == ToolbarStyle.Office2013 ? ApplicationMenu2010DisplayStyle.Office2013 : ApplicationMenu2010DisplayStyle.Office2010;
			}
		}

		/// <summary>Whether closing the back stage validates its controls first (a failed validation keeps it open).</summary>
		public bool CausesValidationOnClose
		{
			get { return this.causesValidationOnClose; }
			set { this.causesValidationOnClose = value; }
		}

		/// <summary>The smallest size the form takes while the back stage is open.</summary>
		public Size MinimumFormSize
		{
			get { return this.minimumFormSize; }
			set { this.minimumFormSize = value; }
		}

		/// <summary>The offset of the drop-down from the file menu button (design time).</summary>
		internal Point OffsetFromButton
		{
			get { return this.offsetFromButton; }
		}

		/// <summary>Brings the open back stage's items in step with the navigation menu's tools.</summary>
		internal void RefreshDropDownContents()
		{
			BackStageViewControl control = this.MenuAgent.PopupControl as BackStageViewControl;
			if ( null != control )
				control.RefreshContents();
		}
	}

	/// <summary>The settings of the navigation menu.</summary>
	public class NavigationMenuSettings
	{
		private bool useLargeImages;
		private bool showIconArea = true;

		public bool UseLargeImages
		{
			get { return this.useLargeImages; }
			set { this.useLargeImages = value; }
		}

		public bool ShowIconArea
		{
			get { return this.showIconArea; }
			set { this.showIconArea = value; }
		}

		internal bool UseLargeImagesResolved
		{
			get { return this.useLargeImages; }
		}

		internal bool ShowIconAreaResolved
		{
			get { return this.showIconArea; }
		}
	}

	/// <summary>
	/// The menu on the back stage's left: its button tools are clicked, its popup control container
	/// tools show their controls on the back stage's right.
	/// </summary>
	public class NavigationMenu : IToolsCollectionOwner
	{
		private readonly ApplicationMenu2010 applicationMenu;
		private readonly ToolsCollection tools;
		private readonly NavigationMenuSettings settings = new NavigationMenuSettings();
		private int maxWidth = 132;

		internal NavigationMenu( ApplicationMenu2010 applicationMenu )
		{
			this.applicationMenu = applicationMenu;
			this.tools = new ToolsCollection( this );
		}

		/// <summary>The tools of the menu.</summary>
		public ToolsCollection Tools
		{
			get { return this.tools; }
		}

		public ApplicationMenu2010 ApplicationMenu
		{
			get { return this.applicationMenu; }
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.applicationMenu.Ribbon.ToolbarsManager; }
		}

		public NavigationMenuSettings Settings
		{
			get { return this.settings; }
		}

		internal NavigationMenuSettings SettingsResolved
		{
			get { return this.settings; }
		}

		/// <summary>The widest the menu is.</summary>
		public int MaxWidth
		{
			get { return this.maxWidth; }
			set { this.maxWidth = value; }
		}

		internal int MaxWidthResolved
		{
			get { return Math.Max( 0, this.maxWidth ); }
		}

		internal MenuItemsCollection MenuItems
		{
			get { return this.applicationMenu.MenuAgent.MenuItems; }
		}

		/// <summary>The tool whose content the back stage shows.</summary>
		public PopupToolBase ActiveContentTool
		{
			get { return this.applicationMenu.BackStageManager.ActiveContentTool; }
			set { this.applicationMenu.BackStageManager.ActiveContentTool = value; }
		}
	}

	/// <summary>Which tool's content the back stage shows, and the drop-down events of that tool.</summary>
	internal class BackStageManager
	{
		internal delegate void PopupToolHandler( BackStageManager sender, PopupToolBase popupTool );

		/// <summary>An open menu of the back stage: the tool whose content shows.</summary>
		internal class MenuInfo
		{
			private readonly PopupToolBase tool;

			internal MenuInfo( PopupToolBase tool )
			{
				this.tool = tool;
			}

			internal PopupToolBase Tool
			{
				get { return this.tool; }
			}
		}

		private readonly ApplicationMenu2010 applicationMenu;
		private PopupToolBase activeContentTool;
		private List<MenuInfo> menuInfoList;

		internal event PopupToolHandler ActiveContentToolOpened;
		internal event PopupToolHandler ActiveContentToolClickedWhileOpen;

		internal BackStageManager( ApplicationMenu2010 applicationMenu )
		{
			this.applicationMenu = applicationMenu;
		}

		internal PopupToolBase ActiveContentTool
		{
			get { return this.activeContentTool; }
			set
			{
				if ( this.activeContentTool == value )
					return;

				this.activeContentTool = value;
				this.MenuInfoList.Clear();
				if ( null != value )
					this.MenuInfoList.Add( new MenuInfo( value ) );
			}
		}

		internal List<MenuInfo> MenuInfoList
		{
			get
			{
				if ( null == this.menuInfoList )
					this.menuInfoList = new List<MenuInfo>();

				return this.menuInfoList;
			}
		}

		internal bool HasMenuInfoList
		{
			get { return null != this.menuInfoList; }
		}

		/// <summary>With no (usable) active content tool, the navigation menu's first enabled visible popup tool becomes it.</summary>
		internal void AssignDefaultContentTool()
		{
			PopupToolBase current = this.activeContentTool;
			if ( null != current && current.EnabledResolved && current.VisibleResolved && current.OwnerIsApplicationMenu2010NavigationMenu )
				return;

			PopupToolBase first = null;
			foreach ( ToolBase tool in this.applicationMenu.NavigationMenu.Tools )
			{
				PopupToolBase popup = tool as PopupToolBase;
				if ( null != popup && popup.EnabledResolved && popup.VisibleResolved )
				{
					first = popup;
					break;
				}
			}

			this.ActiveContentTool = first;
		}

		/// <summary>A content tool of the navigation menu was clicked: it shows its content.</summary>
		internal void OpenContentTool( PopupToolBase tool )
		{
			if ( !this.applicationMenu.IsOpen )
				return;

			if ( tool == this.activeContentTool )
			{
				if ( null != this.ActiveContentToolClickedWhileOpen )
					this.ActiveContentToolClickedWhileOpen( this, tool );
				return;
			}

			PopupToolBase previous = this.activeContentTool;
			this.FireCloseUpEvents( previous );
			this.FireBeforeDropDownEvents( tool );
			this.ActiveContentTool = tool;

			BackStageViewControl control = this.applicationMenu.MenuAgent.PopupControl as BackStageViewControl;
			if ( null != control )
				control.ShowContent( tool );

			this.FireAfterDropDownEvents( tool );

			if ( null != this.ActiveContentToolOpened )
				this.ActiveContentToolOpened( this, tool );
		}

		internal void FireBeforeDropDownEvents( PopupToolBase tool )
		{
			if ( null != tool )
				tool.OnBeforeToolDropdown();
		}

		internal void FireAfterDropDownEvents( PopupToolBase tool )
		{
			if ( null != tool )
				tool.OnAfterToolDropdown();
		}

		internal void FireCloseUpEvents( PopupToolBase tool )
		{
			if ( null != tool )
				tool.OnAfterToolCloseup();
		}
	}

	/// <summary>The arguments of the event raised before the 2010 application menu is displayed.</summary>
	public class BeforeApplicationMenu2010DisplayedEventArgs : CancelEventArgs
	{
		private PopupToolBase activeContentTool;

		public BeforeApplicationMenu2010DisplayedEventArgs( PopupToolBase activeContentTool )
		{
			this.activeContentTool = activeContentTool;
		}

		/// <summary>The tool whose content the back stage shows when it opens.</summary>
		public PopupToolBase ActiveContentTool
		{
			get { return this.activeContentTool; }
			set { this.activeContentTool = value; }
		}
	}

	/// <summary>The arguments of the event raised before the 2010 application menu is closed.</summary>
	public class BeforeApplicationMenu2010ClosedEventArgs : CancelEventArgs
	{
	}

	/// <summary>A popup tool that shows a control (in a drop-down, or on the back stage's right).</summary>
	public abstract class PopupControlContainerToolBase : PopupToolBase
	{
		private Control control;

		protected PopupControlContainerToolBase( string key ) : base( key )
		{
		}

		/// <summary>The control the tool shows.</summary>
		public Control Control
		{
			get
			{
				PopupControlContainerToolBase root = this.RootTool as PopupControlContainerToolBase;
				return null != root && root != this ? root.control : this.control;
			}
			set { this.control = value; }
		}
	}

	public abstract partial class PopupToolBase
	{
		private bool isOpening;

		/// <summary>Raised before the tool drops down.</summary>
		public event ToolDropdownEventHandler BeforeToolDropdown;

		/// <summary>Raised after the tool dropped down.</summary>
		public event ToolDropdownEventHandler AfterToolDropdown;

		internal void OnBeforeToolDropdown()
		{
			PopupToolBase root = this.RootTool as PopupToolBase ?? this;
			if ( null != root.BeforeToolDropdown )
				root.BeforeToolDropdown( this, new ToolDropdownEventArgs( this ) );
		}

		internal void OnAfterToolDropdown()
		{
			PopupToolBase root = this.RootTool as PopupToolBase ?? this;
			if ( null != root.AfterToolDropdown )
				root.AfterToolDropdown( this, new ToolDropdownEventArgs( this ) );
		}

		/// <summary>Whether the tool's content shows (on the open back stage).</summary>
		internal bool IsOpen
		{
			get
			{
				NavigationMenu navMenu = this.OwningApplicationMenu2010NavigationMenu;
				return null != navMenu && navMenu.ApplicationMenu.IsOpen && navMenu.ActiveContentTool == this;
			}
		}

		internal bool IsOpening
		{
			get { return this.isOpening; }
		}

		/// <summary>A tool of the back stage's navigation menu shows its content there.</summary>
		internal void DropDown()
		{
			NavigationMenu navMenu = this.OwningApplicationMenu2010NavigationMenu;
			if ( null == navMenu || !this.EnabledResolved )
				return;

			this.isOpening = true;
			try
			{
				navMenu.ApplicationMenu.BackStageManager.OpenContentTool( this );
			}
			finally
			{
				this.isOpening = false;
			}
		}
	}

	public partial class PopupMenuTool
	{
		private MenuAgentBase menuAgent;

		internal MenuAgentBase MenuAgent
		{
			get
			{
				if ( null == this.menuAgent )
					this.menuAgent = new PopupMenuToolMenuAgent( this );

				return this.menuAgent;
			}
		}

		internal bool HasToolsCollectionBeenCreated
		{
			get { return null != this.tools; }
		}
	}

	public abstract partial class ToolBase
	{
		private bool closesApplicationMenuOnToolClick = true;

		/// <summary>The back stage's navigation menu the tool is in, or null.</summary>
		internal NavigationMenu OwningApplicationMenu2010NavigationMenu
		{
			get { return this.ownerOther as NavigationMenu; }
		}

		internal bool OwnerIsApplicationMenu2010NavigationMenu
		{
			get { return this.ownerOther is NavigationMenu; }
		}

		internal bool EnabledResolved
		{
			get { return this.SharedProps.Enabled; }
		}

		internal bool VisibleResolved
		{
			get { return this.SharedProps.Visible; }
		}

		/// <summary>Whether the tool can be the active tool (a label cannot).</summary>
		internal bool CanActivate
		{
			get { return !( this is LabelTool ); }
		}

		/// <summary>Tools here edit no value in place.</summary>
		internal bool CanEnterEditMode
		{
			get { return false; }
		}

		internal void EnterEditMode( bool selectAll )
		{
		}

		/// <summary>Whether clicking the tool on the back stage closes the application menu.</summary>
		public bool ClosesApplicationMenuOnToolClick
		{
			get { return this.closesApplicationMenuOnToolClick; }
			set { this.closesApplicationMenuOnToolClick = value; }
		}
	}

	/// <summary>What has the keyboard focus in the ribbon.</summary>
	internal enum RibbonItemType
	{
		ApplicationMenu,
		TabItem,
	}

	/// <summary>An item of the ribbon with the keyboard focus: its type and the object (a tab).</summary>
	internal class RibbonItem
	{
		private readonly RibbonItemType itemType;
		private readonly object item;

		internal RibbonItem( RibbonItemType itemType, object item )
		{
			this.itemType = itemType;
			this.item = item;
		}

		internal RibbonItemType ItemType
		{
			get { return this.itemType; }
		}

		internal object Item
		{
			get { return this.item; }
		}
	}

	/// <summary>The ribbon's selected tab as a tab item (none while the back stage is open).</summary>
	internal class RibbonTabManager
	{
		private readonly Ribbon ribbon;
		private bool noTabSelected;

		internal RibbonTabManager( Ribbon ribbon )
		{
			this.ribbon = ribbon;
		}

		internal ITabItem SelectedTabItem
		{
			get { return this.noTabSelected ? null : this.ribbon.SelectedTab; }
			set
			{
				this.noTabSelected = null == value;
				if ( null != value )
					this.ribbon.SelectedTab = value as RibbonTab;
				this.ribbon.ToolbarsManager.DirtyToolbars();
			}
		}
	}

	public partial class RibbonTab : ITabItem
	{
		string ITabItem.Text
		{
			get { return this.Caption; }
		}

		bool ITabItem.Visible
		{
			get { return this.Visible; }
		}

		bool ITabItem.Enabled
		{
			get { return true; }
		}
	}

	public partial class RibbonTabCollection
	{
		/// <summary>The visible tabs, in order.</summary>
		internal IList VisibleTabs
		{
			get { return this.tabs.FindAll( t => t.Visible ); }
		}
	}

	public partial class RibbonMetrics
	{
		/// <summary>The height of the row of tabs.</summary>
		internal int TabItemAreaElementHeight
		{
			get { return RibbonUIElement.TabRowHeight; }
		}

		/// <summary>The height above the tabs (the quick access toolbar's row).</summary>
		internal int CaptionAreaHeight
		{
			get { return RibbonUIElement.QatHeight; }
		}
	}

	/// <summary>The area of the ribbon's caption.</summary>
	public class RibbonAreaUIElement : UIElement
	{
		public RibbonAreaUIElement( UIElement parent ) : base( parent ) { }
	}

	/// <summary>The area of the ribbon's tabs and their groups.</summary>
	public class RibbonTabAreaUIElement : UIElement
	{
		public RibbonTabAreaUIElement( UIElement parent ) : base( parent ) { }
	}

	/// <summary>The row of the ribbon's tab items.</summary>
	public class RibbonTabItemAreaUIElement : UIElement
	{
		public RibbonTabItemAreaUIElement( UIElement parent ) : base( parent ) { }
	}

	/// <summary>The area of the back stage's navigation menu.</summary>
	public class NavigationMenuAreaUIElement : UIElement
	{
		public NavigationMenuAreaUIElement( UIElement parent ) : base( parent ) { }
	}

	/// <summary>A separator between a menu's items.</summary>
	public class PopupMenuSeparatorItemUIElement : UIElement
	{
		public PopupMenuSeparatorItemUIElement( UIElement parent ) : base( parent ) { }
	}
}
