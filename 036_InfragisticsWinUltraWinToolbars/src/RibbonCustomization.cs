using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	// What the ribbon customization controls (the quick access toolbar and ribbon customizers)
	// read and change on the manager, its tools and its ribbon.

	/// <summary>How a label tool shows in a menu.</summary>
	public enum LabelMenuDisplayStyle
	{
		/// <summary>As a menu item.</summary>
		Default,
		/// <summary>As a header over the items below it.</summary>
		Header,
	}

	/// <summary>Where the quick access toolbar is shown.</summary>
	public enum QuickAccessToolbarLocation
	{
		/// <summary>Above the ribbon's tabs.</summary>
		AboveRibbon,
		/// <summary>Below the ribbon's groups.</summary>
		BelowRibbon,
	}

	/// <summary>Where an item is put relative to a target item.</summary>
	public enum RelativePosition
	{
		/// <summary>Before the target.</summary>
		BeforeTarget,
		/// <summary>After the target.</summary>
		AfterTarget,
	}

	/// <summary>The settings of a popup menu tool.</summary>
	public class PopupMenuToolSettings
	{
		private LabelMenuDisplayStyle labelDisplayStyle;

		/// <summary>How the label tools in the menu show.</summary>
		public LabelMenuDisplayStyle LabelDisplayStyle
		{
			get { return this.labelDisplayStyle; }
			set { this.labelDisplayStyle = value; }
		}
	}

	public partial class PopupMenuTool : Infragistics.Win.Misc.IPopupItem
	{
		private PopupMenuToolSettings settings;
		private ContextMenuStrip displayedStrip;

		/// <summary>The settings of the menu.</summary>
		public PopupMenuToolSettings Settings
		{
			get
			{
				if ( null == this.settings )
					this.settings = new PopupMenuToolSettings();
				return this.settings;
			}
		}

		bool Infragistics.Win.Misc.IPopupItem.IsDisplayed
		{
			get { return null != this.displayedStrip && this.displayedStrip.Visible; }
		}

		void Infragistics.Win.Misc.IPopupItem.Show( Control owner, Point screenLocation )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			if ( null == manager )
				return;

			this.displayedStrip = manager.ShowPopup( this, owner, null != owner ? owner.PointToClient( screenLocation ) : screenLocation );
		}

		void Infragistics.Win.Misc.IPopupItem.Close()
		{
			if ( null != this.displayedStrip )
				this.displayedStrip.Close();
			this.displayedStrip = null;
		}
	}

	public partial class BeforeToolDropdownEventArgs
	{
		private Control sourceControl;

		/// <summary>The control the tool drops down over, or null.</summary>
		public Control SourceControl
		{
			get { return this.sourceControl; }
			internal set { this.sourceControl = value; }
		}
	}

	public partial class InstanceProps
	{
		private string caption;
		private DefaultableBoolean visible = DefaultableBoolean.Default;

		/// <summary>The caption of this instance (null: the shared caption).</summary>
		public string Caption
		{
			get { return this.caption; }
			set { this.caption = value; }
		}

		/// <summary>False hides this instance of the tool; Default follows the shared visibility.</summary>
		public DefaultableBoolean Visible
		{
			get { return this.visible; }
			set { this.visible = value; }
		}
	}

	public abstract partial class ToolBase
	{
		private bool isVisibleInCustomizer = true;
		private bool isPopularCommand;
		private bool isStockItem;
		private string customizedCaption;

		/// <summary>False keeps the tool out of the customizers' lists.</summary>
		public bool IsVisibleInCustomizer
		{
			get { return this.isVisibleInCustomizer; }
			set { this.isVisibleInCustomizer = value; }
		}

		/// <summary>True lists the tool among the popular commands of the ribbon customizers.</summary>
		public bool IsPopularCommand
		{
			get
			{
				ToolBase root = this.RootTool;
				return null != root ? root.isPopularCommand : this.isPopularCommand;
			}
			set { this.isPopularCommand = value; }
		}

		/// <summary>True for an instance the application put there (not one the user added).</summary>
		public bool IsStockItem
		{
			get { return this.isStockItem; }
			set { this.isStockItem = value; }
		}

		/// <summary>The caption the user gave this instance in a customizer, or null.</summary>
		public string CustomizedCaption
		{
			get { return this.customizedCaption; }
			set
			{
				this.customizedCaption = value;
				UltraToolbarsManager manager = this.ToolbarsManager;
				if ( null != manager )
					manager.DirtyToolbars();
			}
		}

		/// <summary>The text a customizer lists the tool by.</summary>
		public string CustomizerCaptionResolved
		{
			get { return this.InstanceProps.Caption ?? this.SharedProps.Caption ?? this.Key; }
		}

		/// <summary>The manager's root tool this tool is an instance of (itself for a root tool).</summary>
		public ToolBase UnderlyingTool
		{
			get { return this.RootTool; }
		}

		/// <summary>The toolbar (or quick access toolbar) the tool is on, or null.</summary>
		public UltraToolbarBase OwningToolbarBase
		{
			get { return (UltraToolbarBase)this.ownerToolbar ?? this.ownerOther as UltraToolbarBase; }
		}

		/// <summary>The ribbon group the tool is in, or null.</summary>
		public RibbonGroup OwningRibbonGroup
		{
			get { return this.ownerOther as RibbonGroup; }
		}

		/// <summary>The menu the tool is in, or null.</summary>
		public PopupMenuTool OwningMenu
		{
			get { return this.ownerMenu; }
		}

		/// <summary>Tools may be put on several toolbars and menus at once.</summary>
		public bool AllowMultipleInstancesResolved
		{
			get { return true; }
		}

		/// <summary>True when the tool may go on the quick access toolbar.</summary>
		internal bool CanAddToQuickAccessToolbarsInternal
		{
			get { return !( this is MdiMergePlaceholderTool ); }
		}

		/// <summary>The collection the tool is in, or null.</summary>
		public ToolsCollection ParentCollection
		{
			get
			{
				if ( null != this.manager )
					return this.manager.Tools;
				if ( null != this.ownerToolbar )
					return this.ownerToolbar.Tools;
				if ( null != this.ownerMenu )
					return this.ownerMenu.Tools;

				RibbonGroup group = this.ownerOther as RibbonGroup;
				if ( null != group )
					return group.Tools;

				QuickAccessToolbar qat = this.ownerOther as QuickAccessToolbar;
				if ( null != qat )
					return qat.Tools;

				NavigationMenu navigationMenu = this.ownerOther as NavigationMenu;
				if ( null != navigationMenu )
					return navigationMenu.Tools;

				ApplicationMenuArea area = this.ownerOther as ApplicationMenuArea;
				return null != area ? area.Tools : null;
			}
		}

		/// <summary>The position of the tool in its collection, or -1.</summary>
		public int Index
		{
			get
			{
				ToolsCollection tools = this.ParentCollection;
				return null != tools ? tools.IndexOf( this ) : -1;
			}
		}
	}

	/// <summary>A tool collection by key, as the customizers read it.</summary>
	public abstract class ToolsCollectionBase
	{
		/// <summary>The tool with the key, or null.</summary>
		public ToolBase this[ string key ]
		{
			get { return this.GetTool( key ); }
		}

		internal abstract ToolBase GetTool( string key );
	}

	public partial class ToolsCollection : ToolsCollectionBase
	{
		internal override ToolBase GetTool( string key )
		{
			return this[ key ];
		}

		/// <summary>The position of the tool with the key, or -1.</summary>
		public int IndexOf( string key )
		{
			return this.IndexOf( this[ key ] );
		}

		/// <summary>Removes the tool at the position.</summary>
		public void RemoveAt( int index )
		{
			this.Remove( this[ index ] );
		}

		/// <summary>Inserts the tool at the position.</summary>
		public void Insert( int index, ToolBase tool )
		{
			this.Add( tool );
			this.tools.Remove( tool );
			this.tools.Insert( Math.Max( 0, Math.Min( index, this.tools.Count ) ), tool );
		}

		/// <summary>The manager the collection's tools belong to.</summary>
		private UltraToolbarsManager OwnerToolbarsManager
		{
			get
			{
				if ( null != this.manager )
					return this.manager;
				if ( null != this.menu )
					return this.menu.ToolbarsManager;
				if ( null != this.toolbar )
					return this.toolbar.ToolbarsManager;
				return null != this.otherOwner ? this.otherOwner.ToolbarsManager : null;
			}
		}

		/// <summary>
		/// Inserts at the position an instance of the tool (a tool of this manager or of a copy of
		/// it, as a customizer lists them); a tool whose key the manager lacks is first added to
		/// the manager's tools with the source's caption, image and visibility. Returns the instance.
		/// </summary>
		public ToolBase InsertToolForRibbonCustomization( int index, ToolBase tool, bool isCopy, List<string> excludedToolKeys )
		{
			UltraToolbarsManager toolbarsManager = this.OwnerToolbarsManager;
			if ( null == toolbarsManager )
				throw new InvalidOperationException( "The collection belongs to no toolbars manager." );

			ToolBase root = toolbarsManager.Tools[ tool.Key ];
			if ( null == root )
			{
				ToolBase source = tool.UnderlyingTool ?? tool;
				root = source.CreateInstance();
				toolbarsManager.Tools.Add( root );
				root.SharedProps.Caption = source.SharedProps.Caption;
				root.SharedProps.Visible = source.SharedProps.Visible;
				root.SharedProps.Enabled = source.SharedProps.Enabled;
				root.SharedProps.AppearancesSmall.Appearance.Image = source.SharedProps.AppearancesSmall.Appearance.Image;
				root.IsPopularCommand = source.IsPopularCommand;
			}

			ToolBase instance = root.CreateInstance();
			instance.CustomizedCaption = tool.CustomizedCaption;
			this.Insert( index, instance );
			return instance;
		}
	}

	/// <summary>The manager's root tools.</summary>
	public class RootToolsCollection : ToolsCollection
	{
		internal RootToolsCollection( UltraToolbarsManager manager ) : base( manager )
		{
		}
	}

	/// <summary>A placeholder on a menu or ribbon group where an MDI child's tools are merged.</summary>
	public class MdiMergePlaceholderTool : ToolBase
	{
		public MdiMergePlaceholderTool( string key ) : base( key )
		{
		}

		internal override ToolBase CreateInstance()
		{
			return new MdiMergePlaceholderTool( this.Key );
		}
	}

	/// <summary>A ribbon group put on the quick access toolbar: it drops down the group's tools.</summary>
	public class PopupRibbonGroupTool : ToolBase
	{
		private RibbonGroup group;

		public PopupRibbonGroupTool( string key ) : base( key )
		{
		}

		internal PopupRibbonGroupTool( RibbonGroup group ) : base( "RibbonGroup:" + group.Key )
		{
			this.group = group;
		}

		/// <summary>The ribbon group the tool shows.</summary>
		public RibbonGroup Group
		{
			get
			{
				PopupRibbonGroupTool root = this.RootTool as PopupRibbonGroupTool;
				return null != this.group || null == root || root == this ? this.group : root.group;
			}
		}

		internal override ToolBase CreateInstance()
		{
			PopupRibbonGroupTool tool = new PopupRibbonGroupTool( this.Key );
			tool.group = this.Group;
			return tool;
		}
	}

	/// <summary>An area of the application menu holding tools.</summary>
	public class ApplicationMenuArea : IToolsCollectionOwner
	{
		private readonly Ribbon ribbon;
		private readonly ToolsCollection tools;

		internal ApplicationMenuArea( Ribbon ribbon )
		{
			this.ribbon = ribbon;
			this.tools = new ToolsCollection( this );
		}

		/// <summary>The tools of the area.</summary>
		public ToolsCollection Tools
		{
			get { return this.tools; }
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.ribbon.ToolbarsManager; }
		}
	}

	/// <summary>The ribbon's application menu: tools on its left and right and in its footer.</summary>
	public class ApplicationMenu
	{
		private readonly ApplicationMenuArea toolAreaLeft;
		private readonly ApplicationMenuArea toolAreaRight;
		private readonly ApplicationMenuArea footerToolbar;

		internal ApplicationMenu( Ribbon ribbon )
		{
			this.toolAreaLeft = new ApplicationMenuArea( ribbon );
			this.toolAreaRight = new ApplicationMenuArea( ribbon );
			this.footerToolbar = new ApplicationMenuArea( ribbon );
		}

		public ApplicationMenuArea ToolAreaLeft { get { return this.toolAreaLeft; } }
		public ApplicationMenuArea ToolAreaRight { get { return this.toolAreaRight; } }
		public ApplicationMenuArea FooterToolbar { get { return this.footerToolbar; } }
		public bool HasToolAreaLeft { get { return this.toolAreaLeft.Tools.Count > 0; } }
		public bool HasToolAreaRight { get { return this.toolAreaRight.Tools.Count > 0; } }
		public bool HasFooterToolbar { get { return this.footerToolbar.Tools.Count > 0; } }
	}

	/// <summary>A group of contextual tabs, shown together under one caption.</summary>
	public class ContextualTabGroup
	{
		private readonly string key;
		private string caption;
		private readonly ContextualTabGroupTabsCollection tabs;

		public ContextualTabGroup( string key )
		{
			this.key = key;
			this.tabs = new ContextualTabGroupTabsCollection( this );
		}

		public string Key { get { return this.key; } }

		/// <summary>The caption over the group's tabs (the key when none is set).</summary>
		public string Caption
		{
			get { return this.caption ?? this.key; }
			set { this.caption = value; }
		}

		/// <summary>The tabs of the group.</summary>
		public ContextualTabGroupTabsCollection Tabs { get { return this.tabs; } }
	}

	/// <summary>The tabs of a contextual tab group.</summary>
	public class ContextualTabGroupTabsCollection : IEnumerable
	{
		private readonly ContextualTabGroup group;
		private readonly List<RibbonTab> tabs = new List<RibbonTab>();

		internal ContextualTabGroupTabsCollection( ContextualTabGroup group )
		{
			this.group = group;
		}

		public int Count { get { return this.tabs.Count; } }

		public void Add( RibbonTab tab )
		{
			if ( null != tab.ContextualTabGroup )
				tab.ContextualTabGroup.Tabs.Remove( tab );

			tab.contextualTabGroup = this.group;
			this.tabs.Add( tab );
		}

		public void Remove( RibbonTab tab )
		{
			if ( this.tabs.Remove( tab ) )
				tab.contextualTabGroup = null;
		}

		public IEnumerator GetEnumerator()
		{
			return this.tabs.ToArray().GetEnumerator();
		}
	}

	/// <summary>The ribbon's contextual tab groups.</summary>
	public class ContextualTabGroupsCollection : IEnumerable
	{
		private readonly List<ContextualTabGroup> groups = new List<ContextualTabGroup>();

		public int Count { get { return this.groups.Count; } }

		public ContextualTabGroup Add( string key )
		{
			ContextualTabGroup group = new ContextualTabGroup( key );
			this.groups.Add( group );
			return group;
		}

		public IEnumerator GetEnumerator()
		{
			return this.groups.ToArray().GetEnumerator();
		}
	}

	public partial class Ribbon
	{
		private ContextualTabGroupsCollection contextualTabGroups;
		private bool isMinimized;
		private ApplicationMenu applicationMenu;

		/// <summary>The ribbon's contextual tab groups.</summary>
		public ContextualTabGroupsCollection ContextualTabGroups
		{
			get
			{
				if ( null == this.contextualTabGroups )
					this.contextualTabGroups = new ContextualTabGroupsCollection();
				return this.contextualTabGroups;
			}
		}

		/// <summary>True when there are contextual tab groups.</summary>
		public bool ShouldSerializeContextualTabGroups()
		{
			return null != this.contextualTabGroups && this.contextualTabGroups.Count > 0;
		}

		/// <summary>True while the ribbon shows only its tabs.</summary>
		public bool IsMinimized
		{
			get { return this.isMinimized; }
			set
			{
				this.isMinimized = value;
				this.manager.DirtyToolbars();
			}
		}

		/// <summary>The application menu.</summary>
		public ApplicationMenu ApplicationMenu
		{
			get
			{
				if ( null == this.applicationMenu )
					this.applicationMenu = new ApplicationMenu( this );
				return this.applicationMenu;
			}
		}
	}

	public partial class RibbonTab
	{
		internal ContextualTabGroup contextualTabGroup;
		private bool isStockItem;

		/// <summary>The contextual tab group the tab is in, or null.</summary>
		public ContextualTabGroup ContextualTabGroup
		{
			get { return this.contextualTabGroup; }
		}

		/// <summary>True for a tab the application put there (not one the user added).</summary>
		public bool IsStockItem
		{
			get { return this.isStockItem; }
			set { this.isStockItem = value; }
		}

		/// <summary>True when a merged MDI child's tab takes this tab's place; tabs are not merged here.</summary>
		public bool IsHiddenByMdiMerge
		{
			get { return false; }
		}

		/// <summary>The ribbon's tabs the tab is in, or null.</summary>
		public RibbonTabCollection ParentCollection
		{
			get { return null != this.ribbon ? this.ribbon.Tabs : null; }
		}

		/// <summary>Moves the tab before or after the target (null: to the end).</summary>
		public void Reposition( RibbonTab target, RelativePosition position )
		{
			RibbonTabCollection tabs = this.ParentCollection;
			if ( null != tabs )
				tabs.Move( this, target, position );
		}
	}

	public partial class RibbonTabCollection
	{
		internal void Move( RibbonTab tab, RibbonTab target, RelativePosition position )
		{
			if ( tab == target || !this.tabs.Remove( tab ) )
				return;

			int index = null != target ? this.tabs.IndexOf( target ) : -1;
			if ( index < 0 )
				this.tabs.Add( tab );
			else
				this.tabs.Insert( position == RelativePosition.AfterTarget ? index + 1 : index, tab );

			this.ribbon.ToolbarsManager.DirtyToolbars();
		}
	}

	public partial class RibbonGroup
	{
		private bool isStockItem;

		/// <summary>True for a group the application put there (not one the user added).</summary>
		public bool IsStockItem
		{
			get { return this.isStockItem; }
			set { this.isStockItem = value; }
		}

		/// <summary>The group itself (a group shown on the quick access toolbar is its own).</summary>
		public RibbonGroup UnderlyingGroup
		{
			get { return this; }
		}

		/// <summary>Puts the group on the quick access toolbar at the position.</summary>
		public void InsertIntoQuickAccessToolbar( int index )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			if ( null == manager )
				return;

			PopupRibbonGroupTool tool = new PopupRibbonGroupTool( this );
			ToolBase root = manager.Tools[ tool.Key ];
			if ( null == root )
				manager.Tools.Add( tool );

			PopupRibbonGroupTool instance = new PopupRibbonGroupTool( this );
			manager.Ribbon.QuickAccessToolbar.Tools.Insert( index, instance );
		}
	}

	public partial class RibbonGroupCollection
	{
		/// <summary>Inserts the group at the position.</summary>
		public void Insert( int index, RibbonGroup group )
		{
			group.tab = this.tab;
			this.groups.Insert( Math.Max( 0, Math.Min( index, this.groups.Count ) ), group );
			if ( null != this.tab.ToolbarsManager )
				this.tab.ToolbarsManager.DirtyToolbars();
		}

		/// <summary>Removes the group.</summary>
		public void Remove( RibbonGroup group )
		{
			if ( this.groups.Remove( group ) )
			{
				group.tab = null;
				if ( null != this.tab.ToolbarsManager )
					this.tab.ToolbarsManager.DirtyToolbars();
			}
		}

		/// <summary>True when a group with the key is in the collection.</summary>
		public bool Exists( string key )
		{
			return null != this[ key ];
		}
	}

	public partial class QuickAccessToolbar : UltraToolbarBase
	{
		private QuickAccessToolbarLocation location = QuickAccessToolbarLocation.AboveRibbon;

		/// <summary>Where the toolbar is shown.</summary>
		public QuickAccessToolbarLocation Location
		{
			get { return this.location; }
			set
			{
				this.location = value;
				this.ribbon.ToolbarsManager.DirtyToolbars();
			}
		}

		/// <summary>True when the tool may go on the toolbar.</summary>
		public bool CanAddTool( ToolBase tool, ToolsCollection tools )
		{
			return null != tool && tool.CanAddToQuickAccessToolbarsInternal;
		}

		/// <summary>Makes the toolbar hold instances of the other toolbar's tools, where it is and whether it shows.</summary>
		public void InitializeFromQAT( QuickAccessToolbar source )
		{
			this.tools.Clear();
			foreach ( ToolBase tool in source.Tools )
			{
				ToolBase instance = this.tools.InsertToolForRibbonCustomization( this.tools.Count, tool, true, null );
				instance.IsStockItem = tool.IsStockItem;
			}

			this.location = source.Location;
			this.Visible = source.Visible;
		}
	}

	public partial class UltraToolbarsManager
	{
		private bool ribbonCustomizationInProgress;
		private bool office2007UICompatibility = true;
		private UltraToolbarsManager activeMdiChildManager;
		private ToolsCollection noMergedTools;
		private IUIElementCreationFilter creationFilter;
		private IUIElementCursorFilter cursorFilter;
		private IUIElementDrawFilter drawFilter;

		/// <summary>Raised after <see cref="Restore()"/> put the tools back as they were.</summary>
		public event EventHandler Restored;

		/// <summary>Raised after a layout was loaded.</summary>
		public event EventHandler LoadHelperComplete;

		/// <summary>
		/// True while a ribbon customizer works on the manager; the first time it is set, the
		/// layout is kept as the restore point that <see cref="Restore()"/> goes back to.
		/// </summary>
		public bool RibbonCustomizationInProgress
		{
			get { return this.ribbonCustomizationInProgress; }
			set
			{
				if ( value && null == this.restorePointStream )
				{
					MemoryStream stream = new MemoryStream();
					this.SaveAsBinary( stream, true );
					this.restorePointStream = stream;
				}

				this.ribbonCustomizationInProgress = value;
			}
		}

		/// <summary>Whether the manager keeps to the Office 2007 look and behaviour.</summary>
		public bool Office2007UICompatibility
		{
			get { return this.office2007UICompatibility; }
			set { this.office2007UICompatibility = value; }
		}

		/// <summary>The manager of the active MDI child whose tools are merged, or null.</summary>
		public UltraToolbarsManager ActiveMdiChildManager
		{
			get { return this.activeMdiChildManager; }
		}

		internal void InternalSetActiveMdiChildManager( UltraToolbarsManager manager, bool merge )
		{
			this.activeMdiChildManager = manager;
			this.DirtyToolbars();
		}

		/// <summary>True when the manager is on an MDI parent form, whose children's tools merge into it.</summary>
		public bool MdiMergeable
		{
			get
			{
				Form form = this.DockWithinContainer as Form;
				return null != form && form.IsMdiContainer;
			}
		}

		/// <summary>The tools merged from the active MDI child's manager.</summary>
		public ToolsCollection MergedTools
		{
			get
			{
				if ( null != this.activeMdiChildManager )
					return this.activeMdiChildManager.Tools;

				if ( null == this.noMergedTools )
					this.noMergedTools = new ToolsCollection( (PopupMenuTool)null );
				return this.noMergedTools;
			}
		}

		/// <summary>The creation filter of the manager's elements.</summary>
		public IUIElementCreationFilter CreationFilter
		{
			get { return this.creationFilter; }
			set { this.creationFilter = value; this.DirtyToolbars(); }
		}

		/// <summary>The cursor filter of the manager's elements.</summary>
		public IUIElementCursorFilter CursorFilter
		{
			get { return this.cursorFilter; }
			set { this.cursorFilter = value; }
		}

		/// <summary>The draw filter of the manager's elements.</summary>
		public IUIElementDrawFilter DrawFilter
		{
			get { return this.drawFilter; }
			set { this.drawFilter = value; this.DirtyToolbars(); }
		}

		/// <summary>Puts the tools, toolbars and ribbon back as they were at the restore point.</summary>
		public void Restore()
		{
			this.Restore( this );

			if ( null != this.Restored )
				this.Restored( this, EventArgs.Empty );
		}

		/// <summary>Loads the restore point (the present layout when there is none) into the manager given.</summary>
		public void Restore( UltraToolbarsManager manager )
		{
			using ( MemoryStream stream = new MemoryStream() )
			{
				if ( null != this.restorePointStream )
				{
					this.restorePointStream.Position = 0;
					this.restorePointStream.CopyTo( stream );
				}
				else
					this.SaveAsBinary( stream, true );

				stream.Position = 0;
				manager.LoadFromBinary( stream );
			}
		}

		internal void OnLoadHelperComplete()
		{
			if ( null != this.LoadHelperComplete )
				this.LoadHelperComplete( this, EventArgs.Empty );
		}

		/// <summary>Drops the popup menu tool with the key down at the screen point over the control.</summary>
		public void ShowPopup( string popupMenuToolKey, Point screenLocation, Control sourceControl )
		{
			PopupMenuTool menu = this.tools[ popupMenuToolKey ] as PopupMenuTool;
			if ( null == menu )
				throw new ArgumentException( "The toolbars manager has no popup menu tool with the key '" + popupMenuToolKey + "'.", "popupMenuToolKey" );

			this.ShowPopup( menu, sourceControl, null != sourceControl ? sourceControl.PointToClient( screenLocation ) : screenLocation );
		}
	}
}

namespace Infragistics.Win.UltraWinToolbars
{
	// What the ribbon customizers' modify dialog reads and sets: the captions, sizes and images
	// the user gave the tabs, groups and tools.

	/// <summary>The settings of a ribbon group.</summary>
	public class RibbonGroupSettings
	{
		private DefaultableBoolean canCollapse = DefaultableBoolean.Default;

		/// <summary>Whether the group may collapse to a single button when the ribbon is narrow.</summary>
		public DefaultableBoolean CanCollapse
		{
			get { return this.canCollapse; }
			set { this.canCollapse = value; }
		}
	}

	public partial class RibbonTab
	{
		private object ribbonCustomizedImage;

		/// <summary>The tab of the MDI parent's ribbon this merged tab stands for, or null; tabs are not merged here.</summary>
		public RibbonTab UnderlyingTab
		{
			get { return null; }
		}

		/// <summary>The image the user gave the tab (an image-list key or an image), or null.</summary>
		public object RibbonCustomizedImage
		{
			get { return this.ribbonCustomizedImage; }
			set { this.ribbonCustomizedImage = value; this.Dirty(); }
		}
	}

	public partial class RibbonGroup
	{
		private RibbonToolSize preferredToolSize = RibbonToolSize.Default;
		private RibbonGroupSettings settings;
		private object ribbonCustomizedCaptionImage;
		private object ribbonCustomizedCollapsedImage;

		/// <summary>The ribbon the group's tab is on, or null.</summary>
		public Ribbon Ribbon
		{
			get { return null != this.tab ? this.tab.Ribbon : null; }
		}

		/// <summary>The group of the MDI parent's ribbon this merged group stands for, or null; groups are not merged here.</summary>
		public RibbonGroup UnderlyingMdiGroup
		{
			get { return null; }
		}

		/// <summary>The size the group's tools show at unless they say otherwise.</summary>
		public RibbonToolSize PreferredToolSize
		{
			get { return this.preferredToolSize; }
			set
			{
				this.preferredToolSize = value;
				if ( null != this.ToolbarsManager )
					this.ToolbarsManager.DirtyToolbars();
			}
		}

		/// <summary>True when the group has settings.</summary>
		public bool HasSettings
		{
			get { return null != this.settings; }
		}

		/// <summary>The group's settings.</summary>
		public RibbonGroupSettings Settings
		{
			get
			{
				if ( null == this.settings )
					this.settings = new RibbonGroupSettings();
				return this.settings;
			}
		}

		/// <summary>The image the user gave the group's caption (an image-list key or an image), or null.</summary>
		public object RibbonCustomizedCaptionImage
		{
			get { return this.ribbonCustomizedCaptionImage; }
			set { this.ribbonCustomizedCaptionImage = value; }
		}

		/// <summary>The image the user gave the collapsed group (an image-list key or an image), or null.</summary>
		public object RibbonCustomizedCollapsedImage
		{
			get { return this.ribbonCustomizedCollapsedImage; }
			set { this.ribbonCustomizedCollapsedImage = value; }
		}
	}

	public abstract partial class ToolBase
	{
		private RibbonToolSize ribbonCustomizedPreferredSize = RibbonToolSize.Default;
		private RibbonToolSize ribbonCustomizedMinimumSize = RibbonToolSize.Default;
		private object ribbonCustomizedSmallImage;
		private object ribbonCustomizedLargeImage;

		/// <summary>True when the tool is in a ribbon group.</summary>
		public bool OwnerIsRibbonGroup
		{
			get { return this.ownerOther is RibbonGroup; }
		}

		/// <summary>The toolbar, menu, ribbon group, quick access toolbar or manager the tool is in.</summary>
		public object Owner
		{
			get { return this.OwnerInternal; }
		}

		/// <summary>The caption shown: the user's, else this instance's, else the shared one, else the key.</summary>
		public string CaptionResolved
		{
			get { return this.customizedCaption ?? this.InstanceProps.Caption ?? this.SharedProps.Caption ?? this.Key; }
		}

		/// <summary>The size the user chose for the tool on a ribbon group.</summary>
		public RibbonToolSize RibbonCustomizedPreferredSize
		{
			get { return this.ribbonCustomizedPreferredSize; }
			set { this.ribbonCustomizedPreferredSize = value; this.DirtyManager(); }
		}

		/// <summary>The least size the user allowed for the tool on a ribbon group.</summary>
		public RibbonToolSize RibbonCustomizedMinimumSize
		{
			get { return this.ribbonCustomizedMinimumSize; }
			set { this.ribbonCustomizedMinimumSize = value; this.DirtyManager(); }
		}

		/// <summary>The small image the user chose (a key of the manager's small image list, or an image), or null.</summary>
		public object RibbonCustomizedSmallImage
		{
			get { return this.ribbonCustomizedSmallImage; }
			set { this.ribbonCustomizedSmallImage = value; this.DirtyManager(); }
		}

		/// <summary>The large image the user chose (a key of the manager's large image list, or an image), or null.</summary>
		public object RibbonCustomizedLargeImage
		{
			get { return this.ribbonCustomizedLargeImage; }
			set { this.ribbonCustomizedLargeImage = value; this.DirtyManager(); }
		}

		/// <summary>The small image shown: the one the user chose (an image, or a key of the manager's small image list), else the shared one.</summary>
		internal Image ResolveSmallImage()
		{
			Image image = this.ribbonCustomizedSmallImage as Image;
			string key = this.ribbonCustomizedSmallImage as string;
			UltraToolbarsManager manager = this.ToolbarsManager;
			if ( null == image && null != key && null != manager && null != manager.ImageListSmall )
				image = manager.ImageListSmall.Images[ key ];

			return image ?? this.SharedProps.AppearancesSmall.ResolveImage();
		}

		private void DirtyManager()
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			if ( null != manager )
				manager.DirtyToolbars();
		}
	}

	public partial class UltraToolbarsManager
	{
		/// <summary>Saves the layout to the file (with the user's customizations when saveCustomizations is true).</summary>
		public void SaveAsBinary( string fileName, bool saveCustomizations )
		{
			using ( FileStream stream = File.Create( fileName ) )
				this.SaveAsBinary( stream, saveCustomizations );
		}
	}
}
