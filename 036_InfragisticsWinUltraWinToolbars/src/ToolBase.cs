using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A tool of an <see cref="UltraToolbarsManager"/>. The tool in the manager's
	/// <see cref="UltraToolbarsManager.Tools"/> is the root tool; a tool in a menu is an instance
	/// of the root tool with the same key and shares its <see cref="SharedProps"/> (caption,
	/// enabled state, shortcut, appearance, tag). Its <see cref="InstanceProps"/> are its own.
	/// </summary>
	public abstract partial class ToolBase : IToolBaseDesignerInfo
	{
		private string key;
		private readonly SharedProps sharedProps = new SharedProps();
		private readonly InstanceProps instanceProps = new InstanceProps();
		internal UltraToolbarsManager manager;
		internal PopupMenuTool ownerMenu;
		internal UltraToolbar ownerToolbar;
		internal IToolsCollectionOwner ownerOther;
		private object tag;

		protected ToolBase( string key )
		{
			if ( null == key )
				throw new ArgumentNullException( "key" );

			this.key = key;
		}

		/// <summary>The key naming the tool in the manager.</summary>
		public string Key
		{
			get { return this.key; }
		}

		/// <summary>The properties the tool shares with every instance of it: the root tool's.</summary>
		public SharedProps SharedProps
		{
			get
			{
				ToolBase root = this.RootTool;
				return null != root && root != this ? root.sharedProps : this.sharedProps;
			}
		}

		/// <summary>The shared properties, as the designer's code sets them.</summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public SharedProps SharedPropsInternal
		{
			get { return this.SharedProps; }
		}

		/// <summary>Any object the application keeps with this instance of the tool.</summary>
		public object Tag
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		/// <summary>The properties of this instance of the tool.</summary>
		public InstanceProps InstanceProps
		{
			get { return this.instanceProps; }
		}

		/// <summary>The manager the tool (or the menu it is in) belongs to, or null.</summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if ( null != this.manager )
					return this.manager;

				if ( null != this.ownerToolbar )
					return this.ownerToolbar.ToolbarsManager;

				if ( null != this.ownerOther )
					return this.ownerOther.ToolbarsManager;

				return null != this.ownerMenu ? this.ownerMenu.ToolbarsManager : null;
			}
		}

		/// <summary>The toolbar, menu or manager the tool is in.</summary>
		internal object OwnerInternal
		{
			get { return (object)this.ownerToolbar ?? (object)this.ownerMenu ?? (object)this.ownerOther ?? this.manager; }
		}

		/// <summary>The accessible object of the tool.</summary>
		public AccessibleObject AccessibilityObject
		{
			get { return new ToolAccessibleObject( this ); }
		}

		/// <summary>The tool in the manager's tools with this tool's key, or null.</summary>
		internal ToolBase RootTool
		{
			get
			{
				if ( null != this.manager )
					return this;

				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
				return null != toolbarsManager ? toolbarsManager.Tools[ this.key ] : null;
			}
		}

		/// <summary>A new instance of the tool, for a menu.</summary>
		internal abstract ToolBase CreateInstance();

		/// <summary>Clicks the enabled tool: raises the manager's ToolClick.</summary>
		internal virtual void PerformClick()
		{
			this.clickCount++;
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			if ( null != toolbarsManager )
				toolbarsManager.OnToolClick( new ToolClickEventArgs( this ) );
		}

		/// <summary>Adds the items showing the tool in a menu (one item; none for a hidden tool).</summary>
		internal virtual void AddMenuItems( ToolStripItemCollection items, UltraToolbarsManager manager )
		{
			items.Add( this.CreateMenuItem( manager ) );
		}

		/// <summary>The menu item showing the tool in a menu shown by the manager.</summary>
		internal virtual ToolStripItem CreateMenuItem( UltraToolbarsManager manager )
		{
			SharedProps props = this.SharedProps;
			ToolStripMenuItem item = new ToolStripMenuItem( this.CaptionResolved );
			item.Enabled = props.Enabled;
			item.Image = this.ResolveSmallImage();
			if ( props.Shortcut != Shortcut.None )
				item.ShortcutKeyDisplayString = TypeDescriptor.GetConverter( typeof( Keys ) ).ConvertToString( (Keys)props.Shortcut );
			ToolBase tool = this;
			item.Click += delegate { tool.PerformClick(); };
			return item;
		}

		public override string ToString()
		{
			return this.key;
		}

		/// <summary>The accessible object of a tool.</summary>
		internal class ToolAccessibleObject : AccessibleObject
		{
			private readonly ToolBase tool;

			public ToolAccessibleObject( ToolBase tool )
			{
				this.tool = tool;
			}

			public override string Name
			{
				get { return this.tool.SharedProps.Caption ?? this.tool.Key; }
				set { }
			}

			public override string Description
			{
				get { return this.tool.SharedProps.AccessibleDescription; }
			}

			public override AccessibleRole Role
			{
				get { return AccessibleRole.PushButton; }
			}

			public override void DoDefaultAction()
			{
				this.tool.PerformClick();
			}
		}

		/// <summary>The size a tool takes on a ribbon group.</summary>
		protected internal class RibbonToolSizeInfo
		{
			private readonly RibbonToolSize size;

			internal RibbonToolSizeInfo( RibbonToolSize size )
			{
				this.size = size;
			}

			public RibbonToolSize Size
			{
				get { return this.size; }
			}

			public override bool Equals( object obj )
			{
				RibbonToolSizeInfo other = obj as RibbonToolSizeInfo;
				return null != other && other.GetType() == this.GetType() && other.size == this.size;
			}

			public override int GetHashCode()
			{
				return (int)this.size;
			}
		}
	}

	/// <summary>A tool that raises ToolClick when clicked.</summary>
	public class ButtonTool : ToolBase, IButtonToolDesignerInfo
	{
		public ButtonTool( string key ) : base( key )
		{
		}

		internal override ToolBase CreateInstance()
		{
			return new ButtonTool( this.Key );
		}
	}

	/// <summary>
	/// A tool that drops down a menu of its <see cref="Tools"/> (instances of the manager's root
	/// tools); BeforeToolDropdown is raised before the menu shows, ToolClick when an item is clicked.
	/// </summary>
	public partial class PopupMenuTool : PopupToolBase, IPopupMenuToolDesignerInfo
	{
		private readonly ToolsCollection tools;

		public PopupMenuTool( string key ) : base( key )
		{
			this.tools = new ToolsCollection( this );
		}

		/// <summary>The tools in the menu.</summary>
		public ToolsCollection Tools
		{
			get
			{
				PopupMenuTool root = this.RootTool as PopupMenuTool;
				return null != root && root != this ? root.tools : this.tools;
			}
		}

		internal override ToolBase CreateInstance()
		{
			return new PopupMenuTool( this.Key );
		}

		/// <summary>A menu item whose drop-down holds the tools (made again each time it opens).</summary>
		internal override ToolStripItem CreateMenuItem( UltraToolbarsManager manager )
		{
			ToolStripMenuItem item = (ToolStripMenuItem)base.CreateMenuItem( manager );
			this.FillMenu( item.DropDownItems, manager );
			PopupMenuTool tool = this;
			item.DropDownOpening += delegate
			{
				if ( manager.OnBeforeToolDropdown( tool ) )
				{
					item.DropDownItems.Clear();
					tool.FillMenu( item.DropDownItems, manager );
				}
			};
			return item;
		}

		/// <summary>The items of the tools, with a separator before each tool that starts a group.</summary>
		internal void FillMenu( ToolStripItemCollection items, UltraToolbarsManager manager )
		{
			foreach ( ToolBase tool in this.Tools )
			{
				if ( !tool.SharedProps.Visible || tool.InstanceProps.Visible == DefaultableBoolean.False )
					continue;

				if ( tool.InstanceProps.IsFirstInGroup && items.Count > 0 )
					items.Add( new ToolStripSeparator() );

				tool.AddMenuItems( items, manager );
			}
		}
	}

	/// <summary>The properties a tool shares with its instances.</summary>
	public partial class SharedProps
	{
		private string caption;
		private bool enabled = true;
		private object tag;
		private Shortcut shortcut = Shortcut.None;
		private bool visible = true;
		private string keyTip;
		private ToolBase rootTool;
		private readonly AppearancesSmall appearancesSmall = new AppearancesSmall();

		/// <summary>The tool these properties belong to (the root tool).</summary>
		internal ToolBase RootTool
		{
			get { return this.rootTool; }
		}

		/// <summary>Makes the tool the owner of the properties.</summary>
		internal void InternalSetRootTool( ToolBase tool )
		{
			this.rootTool = tool;
		}

		/// <summary>The key tip of the tool on the ribbon (null: a letter is given to it).</summary>
		public string KeyTip
		{
			get { return this.keyTip; }
			set { this.keyTip = value; }
		}

		/// <summary>A hidden tool is shown in no toolbar or menu.</summary>
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				this.visible = value;
				if ( null != this.rootTool && null != this.rootTool.ToolbarsManager )
					this.rootTool.ToolbarsManager.DirtyToolbars();
			}
		}

		/// <summary>The text shown for the tool.</summary>
		public string Caption
		{
			get { return this.caption; }
			set
			{
				this.caption = value;
				if ( null != this.rootTool && null != this.rootTool.ToolbarsManager )
					this.rootTool.ToolbarsManager.DirtyToolbars();
				this.NotifyPropChanged( PropertyIds.Caption );
			}
		}

		/// <summary>The description that accessibility clients read for the tool.</summary>
		public string AccessibleDescription { get; set; }

		/// <summary>A disabled tool is shown greyed and takes no clicks.</summary>
		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}

		/// <summary>Any object the application keeps with the tool.</summary>
		public object Tag
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		/// <summary>The key combination that clicks the tool.</summary>
		public Shortcut Shortcut
		{
			get { return this.shortcut; }
			set { this.shortcut = value; }
		}

		/// <summary>The look of the tool when shown with a small image.</summary>
		public AppearancesSmall AppearancesSmall
		{
			get { return this.appearancesSmall; }
		}
	}

	/// <summary>The appearance of a tool shown with a small image.</summary>
	public partial class AppearancesSmall
	{
		private AppearanceBase appearance;

		/// <summary>The appearance (its image: an image, or an index into the manager's small image list).</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearance )
					this.appearance = new Infragistics.Win.Appearance();
				return this.appearance;
			}
			set { this.appearance = value; }
		}

		/// <summary>The appearance's image when it is an image (an index names an image of the manager's image list, which is not kept here).</summary>
		internal Image ResolveImage()
		{
			object image = null != this.appearance ? this.appearance.Image : null;
			return image as Image;
		}
	}

	/// <summary>The properties of one instance of a tool.</summary>
	public partial class InstanceProps
	{
		private bool isFirstInGroup;

		/// <summary>True when the tool starts a group (a separator is shown before it).</summary>
		public bool IsFirstInGroup
		{
			get { return this.isFirstInGroup; }
			set { this.isFirstInGroup = value; }
		}
	}

	/// <summary>
	/// Tools by key: the manager's root tools, or the instances in a menu.
	/// </summary>
	public partial class ToolsCollection : IEnumerable, IToolsCollectionBaseDesignerInfo
	{
		private readonly ArrayList tools = new ArrayList();
		private readonly UltraToolbarsManager manager;
		private readonly PopupMenuTool menu;
		private readonly UltraToolbar toolbar;
		private readonly IToolsCollectionOwner otherOwner;

		internal ToolsCollection( UltraToolbarsManager manager )
		{
			this.manager = manager;
		}

		internal ToolsCollection( PopupMenuTool menu )
		{
			this.menu = menu;
		}

		internal ToolsCollection( UltraToolbar toolbar )
		{
			this.toolbar = toolbar;
		}

		internal ToolsCollection( IToolsCollectionOwner owner )
		{
			this.otherOwner = owner;
		}

		public int Count
		{
			get { return this.tools.Count; }
		}

		public ToolBase this[ int index ]
		{
			get { return (ToolBase)this.tools[ index ]; }
		}

		/// <summary>The tool with the key, or null.</summary>
		public ToolBase this[ string key ]
		{
			get
			{
				foreach ( ToolBase tool in this.tools )
				{
					if ( string.Equals( tool.Key, key, StringComparison.OrdinalIgnoreCase ) )
						return tool;
				}

				return null;
			}
		}

		/// <summary>Adds the tool; the manager's tools take each key once.</summary>
		public int Add( ToolBase tool )
		{
			if ( null == tool )
				throw new ArgumentNullException( "tool" );

			if ( null != this.manager )
			{
				if ( null != this[ tool.Key ] )
					throw new ArgumentException( "A tool with the key '" + tool.Key + "' is already in the collection.", "tool" );

				tool.manager = this.manager;
				tool.SharedProps.InternalSetRootTool( tool );
			}
			else if ( null != this.toolbar )
				tool.ownerToolbar = this.toolbar;
			else if ( null != this.otherOwner )
				tool.ownerOther = this.otherOwner;
			else
				tool.ownerMenu = this.menu;

			int index = this.tools.Add( tool );
			UltraToolbarsManager toolbarsManager = tool.ToolbarsManager;
			if ( null != toolbarsManager )
				toolbarsManager.DirtyToolbars();
			return index;
		}

		public void AddRange( ToolBase[] tools )
		{
			foreach ( ToolBase tool in tools )
				this.Add( tool );
		}

		/// <summary>Adds an instance of the manager's root tool with the key to the menu.</summary>
		public ToolBase AddTool( string key )
		{
			UltraToolbarsManager toolbarsManager = null != this.menu ? this.menu.ToolbarsManager : null != this.toolbar ? this.toolbar.ToolbarsManager : null != this.otherOwner ? this.otherOwner.ToolbarsManager : null;
			ToolBase root = null != toolbarsManager ? toolbarsManager.Tools[ key ] : null;
			if ( null == root || null != this.manager )
				throw new ArgumentException( "The toolbars manager has no tool with the key '" + key + "'.", "key" );

			ToolBase instance = root.CreateInstance();
			this.Add( instance );
			return instance;
		}

		public void Clear()
		{
			foreach ( ToolBase tool in this.tools )
			{
				tool.manager = null;
				tool.ownerMenu = null;
				tool.ownerToolbar = null;
				tool.ownerOther = null;
			}

			this.tools.Clear();
		}

		/// <summary>Removes the tool (from the manager: with its instances in the toolbars and menus).</summary>
		public void Remove( ToolBase tool )
		{
			if ( !this.tools.Contains( tool ) )
				return;

			UltraToolbarsManager toolbarsManager = tool.ToolbarsManager;
			this.tools.Remove( tool );
			if ( null != this.manager )
				this.manager.RemoveToolInstances( tool.Key );

			tool.manager = null;
			tool.ownerMenu = null;
			tool.ownerToolbar = null;
			if ( null != toolbarsManager )
				toolbarsManager.DirtyToolbars();
		}

		/// <summary>True when a tool with the key is in the collection.</summary>
		public bool Exists( string key )
		{
			return null != this[ key ];
		}

		/// <summary>The position of the tool in the collection, or -1.</summary>
		public int IndexOf( ToolBase tool )
		{
			return this.tools.IndexOf( tool );
		}

		public IEnumerator GetEnumerator()
		{
			return this.tools.ToArray().GetEnumerator();
		}
	}

	/// <summary>The edge of the form a dock area is at.</summary>
	public enum DockedPosition
	{
		Top,
		Bottom,
		Left,
		Right,
		Floating,
	}

	/// <summary>The tool a ToolClick is about.</summary>
	public class ToolClickEventArgs : EventArgs
	{
		private readonly ToolBase tool;

		public ToolClickEventArgs( ToolBase tool )
		{
			this.tool = tool;
		}

		public ToolBase Tool
		{
			get { return this.tool; }
		}
	}

	public delegate void ToolClickEventHandler( object sender, ToolClickEventArgs e );

	/// <summary>The tool about to drop down; Cancel keeps it closed.</summary>
	public partial class BeforeToolDropdownEventArgs : CancelEventArgs
	{
		private readonly ToolBase tool;

		public BeforeToolDropdownEventArgs( ToolBase tool )
		{
			this.tool = tool;
		}

		public ToolBase Tool
		{
			get { return this.tool; }
		}
	}

	public delegate void BeforeToolDropdownEventHandler( object sender, BeforeToolDropdownEventArgs e );
}
