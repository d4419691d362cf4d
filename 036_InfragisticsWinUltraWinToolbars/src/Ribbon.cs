using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>What changed in the ribbon, so its metrics are worked out again.</summary>
	[Flags]
	public enum RibbonMetricsFlags
	{
		None = 0,
		DockWithinContainer = 1,
		QatBottomAreaWidthAvailable = 2,
		RibbonCaptionChanged = 4,
		All = DockWithinContainer | QatBottomAreaWidthAvailable | RibbonCaptionChanged,
	}

	/// <summary>The ribbon's cached metrics: what must be worked out again.</summary>
	public partial class RibbonMetrics
	{
		private readonly Ribbon ribbon;
		private RibbonMetricsFlags dirty = RibbonMetricsFlags.All;

		internal RibbonMetrics( Ribbon ribbon )
		{
			this.ribbon = ribbon;
		}

		/// <summary>Marks the metrics of the flags to be worked out again and lays the ribbon out.</summary>
		public void Dirty( RibbonMetricsFlags flags )
		{
			this.dirty |= flags;
			this.ribbon.ToolbarsManager.DirtyToolbars();
		}

		internal bool IsDirty( RibbonMetricsFlags flags )
		{
			return 0 != ( this.dirty & flags );
		}
	}

	/// <summary>
	/// The ribbon of an <see cref="UltraToolbarsManager"/>: shown (while <see cref="Visible"/>)
	/// across the top of the container above the docked toolbars, with the quick access toolbar
	/// over a row of tabs and the groups of tools of the selected tab. Alt shows key tips on the
	/// quick access toolbar's tools and the tabs; a tab's key tip selects it and shows its tools'
	/// key tips, and a tool's key tip clicks it.
	/// </summary>
	public partial class Ribbon : IRibbonDesignerInfo
	{
		private readonly UltraToolbarsManager manager;
		private readonly RibbonMetrics metrics;
		private bool visible;
		private readonly RibbonTabCollection tabs;
		private readonly QuickAccessToolbar quickAccessToolbar;
		private RibbonTab selectedTab;
		private readonly KeyTipManager keyTipManager;
		private string caption;
		private string captionInactive;
		private AccessibleObject accessibilityObject;
		private AccessibleObject groupAreaAccessibilityObject;

		internal Ribbon( UltraToolbarsManager manager )
		{
			this.manager = manager;
			this.metrics = new RibbonMetrics( this );
			this.tabs = new RibbonTabCollection( this );
			this.quickAccessToolbar = new QuickAccessToolbar( this );
			this.keyTipManager = new KeyTipManager( this );
		}

		/// <summary>Whether the ribbon is shown.</summary>
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if ( this.visible == value )
					return;

				this.visible = value;
				if ( !value )
					this.keyTipManager.Hide();
				this.manager.DirtyToolbars();
			}
		}

		/// <summary>The ribbon's tabs.</summary>
		public RibbonTabCollection Tabs
		{
			get { return this.tabs; }
		}

		/// <summary>The quick access toolbar above the tabs.</summary>
		public QuickAccessToolbar QuickAccessToolbar
		{
			get { return this.quickAccessToolbar; }
		}

		/// <summary>The tab whose groups are shown (the first visible tab when none was selected).</summary>
		public RibbonTab SelectedTab
		{
			get
			{
				if ( null != this.selectedTab && this.tabs.Contains( this.selectedTab ) && this.selectedTab.Visible )
					return this.selectedTab;

				foreach ( RibbonTab tab in this.tabs )
				{
					if ( tab.Visible )
						return tab;
				}

				return null;
			}
			set
			{
				if ( this.selectedTab == value )
					return;

				this.selectedTab = value;
				this.manager.DirtyToolbars();
			}
		}

		/// <summary>The key tips shown, and the keys that pick them.</summary>
		internal KeyTipManager KeyTipManager
		{
			get { return this.keyTipManager; }
		}

		/// <summary>True while the ribbon shows in its manager's top dock area.</summary>
		internal bool IsShown
		{
			get { return this.visible && null != this.manager.DockWithinContainer; }
		}

		/// <summary>The manager the ribbon belongs to.</summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.manager; }
		}

		internal RibbonMetrics Metrics
		{
			get { return this.metrics; }
		}

		/// <summary>The caption shown over the ribbon (null: the form's text).</summary>
		public string Caption
		{
			get { return this.caption; }
			set
			{
				this.caption = value;
				this.metrics.Dirty( RibbonMetricsFlags.RibbonCaptionChanged );
			}
		}

		/// <summary>The caption shown while the form is inactive (null: <see cref="Caption"/>).</summary>
		public string CaptionInactive
		{
			get { return this.captionInactive; }
			set
			{
				this.captionInactive = value;
				this.metrics.Dirty( RibbonMetricsFlags.RibbonCaptionChanged );
			}
		}

		internal AccessibleObject AccessibilityObject
		{
			get
			{
				if ( null == this.accessibilityObject )
					this.accessibilityObject = new RibbonAccessibleObject( "Ribbon", AccessibleRole.ToolBar );
				return this.accessibilityObject;
			}
		}

		internal AccessibleObject RibbonGroupAreaAccessibilityObject
		{
			get
			{
				if ( null == this.groupAreaAccessibilityObject )
					this.groupAreaAccessibilityObject = new RibbonAccessibleObject( "Ribbon groups", AccessibleRole.Grouping );
				return this.groupAreaAccessibilityObject;
			}
		}

		/// <summary>Clicks the tool as its element on the ribbon is clicked (a menu drops down below it).</summary>
		internal void ClickTool( ToolBase tool )
		{
			UltraToolbarsDockArea dockArea = this.manager.GetDockArea( DockedPosition.Top );
			UIElement main = null != dockArea ? ( (IUltraControlElement)dockArea ).MainUIElement : null;
			UIElement element = null != main ? main.GetDescendant( typeof( ToolUIElement ), tool ) : null;
			if ( null != element )
				element.OnClick();
			else if ( tool.SharedProps.Enabled )
				tool.PerformClick();
		}

		/// <summary>A key down, for the key tips (true when they took it).</summary>
		internal bool ProcessKeyTipKey( Keys keyCode, Keys keyData )
		{
			return this.IsShown && this.keyTipManager.ProcessKeyDown( keyCode, keyData );
		}

		/// <summary>A key up, for the key tips: Alt let go alone shows or hides them.</summary>
		internal bool ProcessKeyTipKeyUp( Keys keyCode )
		{
			return this.IsShown && this.keyTipManager.ProcessKeyUp( keyCode );
		}

		internal class RibbonAccessibleObject : AccessibleObject
		{
			private readonly string name;
			private readonly AccessibleRole role;

			internal RibbonAccessibleObject( string name, AccessibleRole role )
			{
				this.name = name;
				this.role = role;
			}

			public override string Name
			{
				get { return this.name; }
				set { }
			}

			public override AccessibleRole Role
			{
				get { return this.role; }
			}
		}
	}

	/// <summary>Shows tools in a drop-down (a menu, the application menu, a ribbon group).</summary>
	public abstract partial class MenuAgentBase
	{
	}

	/// <summary>A menu agent of the ribbon.</summary>
	public abstract class RibbonMenuAgentBase : MenuAgentBase
	{
	}

	/// <summary>Shows a ribbon tab's groups in a drop-down while the ribbon is minimized.</summary>
	public class RibbonTabMenuAgent : RibbonMenuAgentBase
	{
	}

	/// <summary>Shows a collapsed ribbon group's tools in a drop-down.</summary>
	public class RibbonGroupMenuAgent : RibbonMenuAgentBase
	{
		private readonly RibbonGroup group;

		public RibbonGroupMenuAgent( RibbonGroup group )
		{
			this.group = group;
		}

		public RibbonGroup Group
		{
			get { return this.group; }
		}
	}

	/// <summary>A group of tools on a ribbon tab, its caption under them.</summary>
	public partial class RibbonGroup : IToolsCollectionOwner
	{
		private string key;
		private string caption;
		private readonly ToolsCollection tools;
		internal RibbonTab tab;
		private AccessibleObject accessibleObject;

		public RibbonGroup( string key )
		{
			this.key = key;
			this.tools = new ToolsCollection( this );
		}

		public string Key
		{
			get { return this.key; }
			set { this.key = value; }
		}

		/// <summary>The caption under the group's tools (the key when none is set).</summary>
		public string Caption
		{
			get { return this.caption ?? this.key; }
			set
			{
				this.caption = value;
				if ( null != this.ToolbarsManager )
					this.ToolbarsManager.DirtyToolbars();
			}
		}

		/// <summary>The tool instances in the group.</summary>
		public ToolsCollection Tools
		{
			get { return this.tools; }
		}

		/// <summary>The tab the group is on, or null.</summary>
		public RibbonTab Tab
		{
			get { return this.tab; }
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return null != this.tab ? this.tab.ToolbarsManager : null; }
		}

		internal AccessibleObject RibbonGroupAccessiblilityObject
		{
			get
			{
				if ( null == this.accessibleObject )
					this.accessibleObject = new Ribbon.RibbonAccessibleObject( this.key, AccessibleRole.Grouping );
				return this.accessibleObject;
			}
		}
	}
}

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A tab of the ribbon: its caption in the tab row and its groups.</summary>
	public partial class RibbonTab
	{
		private readonly string key;
		private string caption;
		private string keyTip;
		private bool visible = true;
		private readonly RibbonGroupCollection groups;
		internal Ribbon ribbon;

		public RibbonTab( string key )
		{
			this.key = key;
			this.groups = new RibbonGroupCollection( this );
		}

		public string Key
		{
			get { return this.key; }
		}

		/// <summary>The caption in the tab row (the key when none is set).</summary>
		public string Caption
		{
			get { return this.caption ?? this.key; }
			set
			{
				this.caption = value;
				this.Dirty();
			}
		}

		/// <summary>The key tip of the tab (null: worked out from the caption).</summary>
		public string KeyTip
		{
			get { return this.keyTip; }
			set { this.keyTip = value; }
		}

		public bool Visible
		{
			get { return this.visible; }
			set
			{
				this.visible = value;
				this.Dirty();
			}
		}

		public RibbonGroupCollection Groups
		{
			get { return this.groups; }
		}

		public Ribbon Ribbon
		{
			get { return this.ribbon; }
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return null != this.ribbon ? this.ribbon.ToolbarsManager : null; }
		}

		private void Dirty()
		{
			if ( null != this.ribbon )
				this.ribbon.ToolbarsManager.DirtyToolbars();
		}
	}

	/// <summary>The ribbon's tabs.</summary>
	public partial class RibbonTabCollection : IEnumerable
	{
		private readonly Ribbon ribbon;
		private readonly List<RibbonTab> tabs = new List<RibbonTab>();

		internal RibbonTabCollection( Ribbon ribbon )
		{
			this.ribbon = ribbon;
		}

		public int Count
		{
			get { return this.tabs.Count; }
		}

		public RibbonTab this[ int index ]
		{
			get { return this.tabs[ index ]; }
		}

		public RibbonTab this[ string key ]
		{
			get { return this.tabs.Find( delegate( RibbonTab tab ) { return string.Equals( tab.Key, key, StringComparison.OrdinalIgnoreCase ); } ); }
		}

		public bool Contains( RibbonTab tab )
		{
			return this.tabs.Contains( tab );
		}

		public RibbonTab Add( string key )
		{
			RibbonTab tab = new RibbonTab( key );
			this.Add( tab );
			return tab;
		}

		public void Add( RibbonTab tab )
		{
			if ( null != this[ tab.Key ] )
				throw new ArgumentException( "A ribbon tab with the key '" + tab.Key + "' is already in the collection.", "tab" );

			tab.ribbon = this.ribbon;
			this.tabs.Add( tab );
			this.ribbon.ToolbarsManager.DirtyToolbars();
		}

		public void AddRange( RibbonTab[] tabs )
		{
			foreach ( RibbonTab tab in tabs )
				this.Add( tab );
		}

		public void Clear()
		{
			foreach ( RibbonTab tab in this.tabs.ToArray() )
				this.Remove( tab );
		}

		public void Remove( RibbonTab tab )
		{
			if ( this.tabs.Remove( tab ) )
			{
				tab.ribbon = null;
				this.ribbon.ToolbarsManager.DirtyToolbars();
			}
		}

		public IEnumerator GetEnumerator()
		{
			return this.tabs.ToArray().GetEnumerator();
		}
	}

	/// <summary>The groups of a ribbon tab.</summary>
	public partial class RibbonGroupCollection : IEnumerable
	{
		private readonly RibbonTab tab;
		private readonly List<RibbonGroup> groups = new List<RibbonGroup>();

		internal RibbonGroupCollection( RibbonTab tab )
		{
			this.tab = tab;
		}

		public int Count
		{
			get { return this.groups.Count; }
		}

		public RibbonGroup this[ int index ]
		{
			get { return this.groups[ index ]; }
		}

		public RibbonGroup this[ string key ]
		{
			get { return this.groups.Find( delegate( RibbonGroup group ) { return string.Equals( group.Key, key, StringComparison.OrdinalIgnoreCase ); } ); }
		}

		public RibbonGroup Add( string key )
		{
			RibbonGroup group = new RibbonGroup( key );
			this.Add( group );
			return group;
		}

		public void Add( RibbonGroup group )
		{
			group.tab = this.tab;
			this.groups.Add( group );
			if ( null != this.tab.ToolbarsManager )
				this.tab.ToolbarsManager.DirtyToolbars();
		}

		public void AddRange( RibbonGroup[] groups )
		{
			foreach ( RibbonGroup group in groups )
				this.Add( group );
		}

		public IEnumerator GetEnumerator()
		{
			return this.groups.ToArray().GetEnumerator();
		}
	}

	/// <summary>The small toolbar above the ribbon's tabs holding the tools used most.</summary>
	public partial class QuickAccessToolbar : IToolsCollectionOwner
	{
		private readonly Ribbon ribbon;
		private readonly ToolsCollection tools;
		private bool visible = true;

		internal QuickAccessToolbar( Ribbon ribbon )
		{
			this.ribbon = ribbon;
			this.tools = new ToolsCollection( this );
		}

		/// <summary>The tool instances on the quick access toolbar.</summary>
		public ToolsCollection Tools
		{
			get { return this.tools; }
		}

		public bool Visible
		{
			get { return this.visible; }
			set
			{
				this.visible = value;
				this.ribbon.ToolbarsManager.DirtyToolbars();
			}
		}

		public Ribbon Ribbon
		{
			get { return this.ribbon; }
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.ribbon.ToolbarsManager; }
		}
	}
}
