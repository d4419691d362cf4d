using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// Component that shows the MDI children of its <see cref="MdiParent"/> form as tabs: each
	/// child fills the MDI client area without borders and has a tab in a row above it. Clicking a
	/// tab activates its form (after <see cref="TabSelecting"/>), activating a form selects its
	/// tab, the close button of the row closes the selected tab (after <see cref="TabClosing"/>)
	/// and a closed form's tab goes (<see cref="TabClosed"/>).
	/// </summary>
	[ToolboxItem( true )]
	public class UltraTabbedMdiManager : Component, ISupportInitialize, ITabbedMdiManager
	{
		private bool enabled = true;
		private Form mdiParent;
		private MdiClient mdiClient;
		private MdiTabStripControl tabStrip;
		private MdiParentSubclasser subclasser;
		private TabbedMdiEventManager eventManager;
		private readonly MdiTabGroupsCollection tabGroups = new MdiTabGroupsCollection();
		private readonly MdiTabSettings tabSettings;
		private readonly MdiTabGroupSettings tabGroupSettings;
		private bool allowMaximize;
		private DefaultableBoolean allowNestedTabGroups = DefaultableBoolean.Default;
		private Color borderColor = Color.Empty;
		private MdiClientBorderStyle borderStyle = MdiClientBorderStyle.Default;
		private DefaultableBoolean useFlatMode = DefaultableBoolean.Default;
		private DefaultableBoolean useOsThemes = DefaultableBoolean.Default;
		private string styleLibraryName;
		private AppearanceHolder appearanceHolder;
		private IToolbarsManager toolbarsManager;
		private int updateCount;
		private bool initializing;
		private bool activatingTab;

		/// <summary>Raised before Enabled changes.</summary>
		public event EventHandler EnabledChanging;

		/// <summary>Raised after Enabled changed.</summary>
		public event EventHandler EnabledChanged;

		/// <summary>Raised before a tab becomes the selected tab; cancelling it keeps the selected tab.</summary>
		public event CancelableMdiTabEventHandler TabSelecting;

		/// <summary>Raised after a tab became the selected tab.</summary>
		public event MdiTabEventHandler TabSelected;

		/// <summary>Raised before a tab is closed; cancelling it keeps the tab and its form open.</summary>
		public event CancelableMdiTabEventHandler TabClosing;

		/// <summary>Raised after a tab was closed (its form closed).</summary>
		public event MdiTabEventHandler TabClosed;

		/// <summary>Raised for each tab while the layout is saved, to set the tab's <see cref="MdiTab.PersistedInfo"/>.</summary>
		public event StoreTabEventHandler StoreTab;

		/// <summary>Raised for each tab while a layout is loaded, to give the tab's form.</summary>
		public event RestoreTabEventHandler RestoreTab;

		/// <summary>Creates a manager.</summary>
		public UltraTabbedMdiManager()
		{
			this.tabSettings = new MdiTabSettings( this );
			this.tabGroupSettings = new MdiTabGroupSettings( this );
		}

		/// <summary>Creates a manager in the container.</summary>
		public UltraTabbedMdiManager( IContainer container )
			: this()
		{
			if ( null != container )
				container.Add( this );
		}

		#region Properties

		/// <summary>
		/// Whether the manager handles its MDI parent form; turned off, the tab row goes and the
		/// children stay as they are.
		/// </summary>
		[DefaultValue( true )]
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				if ( this.enabled == value )
					return;

				if ( null != this.EnabledChanging )
					this.EnabledChanging( this, EventArgs.Empty );

				this.enabled = value;
				if ( value )
					this.Attach();
				else
					this.Detach();

				if ( null != this.EnabledChanged )
					this.EnabledChanged( this, EventArgs.Empty );
			}
		}

		/// <summary>The MDI parent form whose children are managed.</summary>
		[DefaultValue( null )]
		public Form MdiParent
		{
			get { return this.mdiParent; }
			set
			{
				if ( this.mdiParent == value )
					return;

				if ( null != this.mdiParent )
				{
					this.Detach();
					this.mdiParent.HandleCreated -= this.OnMdiParentHandleCreated;
					this.mdiParent.HandleDestroyed -= this.OnMdiParentHandleDestroyed;
					MdiParentManager.RegisterTabbedMdiManager( this.mdiParent, null );
				}

				this.mdiParent = value;

				if ( null != value )
				{
					MdiParentManager.RegisterTabbedMdiManager( value, this );
					value.HandleCreated += this.OnMdiParentHandleCreated;
					value.HandleDestroyed += this.OnMdiParentHandleDestroyed;
					this.Attach();
				}
			}
		}

		/// <summary>The toolbars or form manager of the MDI parent.</summary>
		[DefaultValue( null )]
		public IToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
			set { this.toolbarsManager = value; }
		}

		/// <summary>The groups of tabs (one group holds the tabs of all the children).</summary>
		[Browsable( false )]
		public MdiTabGroupsCollection TabGroups
		{
			get { return this.tabGroups; }
		}

		/// <summary>The settings of the tabs.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public MdiTabSettings TabSettings
		{
			get { return this.tabSettings; }
		}

		/// <summary>The settings of the tab groups.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public MdiTabGroupSettings TabGroupSettings
		{
			get { return this.tabGroupSettings; }
		}

		/// <summary>Whether a tab group may be maximized (kept for the designer: this manager keeps one group).</summary>
		[DefaultValue( false )]
		public bool AllowMaximize
		{
			get { return this.allowMaximize; }
			set { this.allowMaximize = value; }
		}

		/// <summary>Whether tab groups may be nested (kept for the designer: this manager keeps one group).</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AllowNestedTabGroups
		{
			get { return this.allowNestedTabGroups; }
			set { this.allowNestedTabGroups = value; }
		}

		/// <summary>The color of the MDI client area's border (kept for the designer).</summary>
		public Color BorderColor
		{
			get { return this.borderColor; }
			set { this.borderColor = value; }
		}

		/// <summary>The style of the MDI client area's border (kept for the designer).</summary>
		[DefaultValue( MdiClientBorderStyle.Default )]
		public MdiClientBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; }
		}

		/// <summary>Whether the tabs are drawn flat (kept for the designer).</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean UseFlatMode
		{
			get { return this.useFlatMode; }
			set { this.useFlatMode = value; }
		}

		/// <summary>Whether the tabs are drawn with the system's themes; themes are not supported here, so they never are.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean UseOsThemes
		{
			get { return this.useOsThemes; }
			set { this.useOsThemes = value; }
		}

		/// <summary>The name of the style library the manager takes its styles from (kept for the application styling).</summary>
		[DefaultValue( null )]
		public string StyleLibraryName
		{
			get { return this.styleLibraryName; }
			set { this.styleLibraryName = value; }
		}

		/// <summary>The look of the tab row and its tabs.</summary>
		public AppearanceBase Appearance
		{
			get { return this.AppearanceHolder.Appearance; }
			set { this.AppearanceHolder.Appearance = value; }
		}

		private AppearanceHolder AppearanceHolder
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += delegate( Infragistics.Shared.PropChangeInfo propChange ) { this.DirtyTabs(); };
				}
				return this.appearanceHolder;
			}
		}

		internal bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>The tab of the active MDI child, or null.</summary>
		[Browsable( false )]
		public MdiTab ActiveTab
		{
			get { return this.tabGroups.Count > 0 ? this.tabGroups[0].SelectedTab : null; }
		}

		/// <summary>Enables and disables the manager's events.</summary>
		[Browsable( false )]
		public TabbedMdiEventManager EventManager
		{
			get
			{
				if ( null == this.eventManager )
					this.eventManager = new TabbedMdiEventManager( this );
				return this.eventManager;
			}
		}

		/// <summary>The tab of the form, or null when the form has none.</summary>
		public MdiTab TabFromForm( Form form )
		{
			foreach ( MdiTabGroup group in this.tabGroups )
			{
				MdiTab tab = group.Tabs[form];
				if ( null != tab )
					return tab;
			}
			return null;
		}

		// The group the tabs go in: the first, made when the first tab comes.
		private MdiTabGroup TabGroup
		{
			get
			{
				if ( 0 == this.tabGroups.Count )
					this.tabGroups.Add( new MdiTabGroup( this ) );
				return this.tabGroups[0];
			}
		}

		#endregion Properties

		#region Attaching to the MDI parent

		private void OnMdiParentHandleCreated( object sender, EventArgs e )
		{
			this.Attach();
		}

		private void OnMdiParentHandleDestroyed( object sender, EventArgs e )
		{
			this.ReleaseSubclasser();
		}

		/// <summary>
		/// Takes over the MDI parent once it has an MDI client: a tab row above the client, a tab
		/// for each child, and the parent's window hooked through the subclasser.
		/// </summary>
		private void Attach()
		{
			if ( !this.enabled || null == this.mdiParent || this.initializing || this.DesignMode )
				return;

			if ( null == this.mdiClient )
			{
				foreach ( Control control in this.mdiParent.Controls )
				{
					if ( control is MdiClient )
						this.mdiClient = (MdiClient)control;
				}
				if ( null == this.mdiClient )
					return;

				this.tabStrip = new MdiTabStripControl( this );
				this.mdiParent.Controls.Add( this.tabStrip );

				// Docked just before the client, so that the row sits on top of it, inside any
				// other docked controls of the form.
				this.mdiParent.Controls.SetChildIndex( this.tabStrip, this.mdiParent.Controls.GetChildIndex( this.mdiClient ) + 1 );

				this.mdiClient.ControlAdded += this.OnMdiClientControlAdded;
				this.mdiClient.ControlRemoved += this.OnMdiClientControlRemoved;
				this.mdiParent.MdiChildActivate += this.OnMdiChildActivate;

				foreach ( Form child in this.mdiParent.MdiChildren )
					this.AddTab( child );

				this.OnMdiChildActivate( this.mdiParent, EventArgs.Empty );
			}

			if ( null == this.subclasser && this.mdiParent.IsHandleCreated )
			{
				this.subclasser = new MdiParentSubclasser( this );
				this.subclasser.AssignHandle( this.mdiParent.Handle );
				( (IMdiParentWindow)this.subclasser ).Activate( this, this.mdiParent );
			}
		}

		/// <summary>Lets the MDI parent go: the tab row and the tabs are removed.</summary>
		private void Detach()
		{
			this.ReleaseSubclasser();

			if ( null == this.mdiClient )
				return;

			this.mdiClient.ControlAdded -= this.OnMdiClientControlAdded;
			this.mdiClient.ControlRemoved -= this.OnMdiClientControlRemoved;
			this.mdiParent.MdiChildActivate -= this.OnMdiChildActivate;
			this.mdiClient = null;

			foreach ( MdiTabGroup group in this.tabGroups )
			{
				foreach ( MdiTab tab in group.Tabs )
					this.UnhookForm( tab.Form );
			}
			this.tabGroups.Clear();

			if ( null != this.tabStrip )
			{
				this.tabStrip.Dispose();
				this.tabStrip = null;
			}
		}

		private void ReleaseSubclasser()
		{
			if ( null == this.subclasser )
				return;

			( (IMdiParentWindow)this.subclasser ).Unsubclass();
			this.subclasser.ReleaseHandle();
			this.subclasser = null;
		}

		#endregion Attaching to the MDI parent

		#region Tabs

		private void OnMdiClientControlAdded( object sender, ControlEventArgs e )
		{
			Form form = e.Control as Form;
			if ( null != form )
				this.AddTab( form );
		}

		private void OnMdiClientControlRemoved( object sender, ControlEventArgs e )
		{
			Form form = e.Control as Form;
			if ( null != form )
				this.RemoveTab( form );
		}

		private void OnFormClosed( object sender, FormClosedEventArgs e )
		{
			this.RemoveTab( (Form)sender );
		}

		private void OnFormChanged( object sender, EventArgs e )
		{
			this.DirtyTabs();
		}

		// A child gets a tab at the end of the group and fills the client area without borders.
		private void AddTab( Form form )
		{
			if ( null != this.TabFromForm( form ) )
				return;

			MdiTab tab = new MdiTab( form );
			MdiTabGroup group = this.TabGroup;
			group.Tabs.Insert( group.Tabs.Count, tab );

			form.FormBorderStyle = FormBorderStyle.None;
			form.Dock = DockStyle.Fill;
			form.FormClosed += this.OnFormClosed;
			form.TextChanged += this.OnFormChanged;
			form.VisibleChanged += this.OnFormChanged;
			form.EnabledChanged += this.OnFormChanged;

			this.DirtyTabs();
		}

		private void UnhookForm( Form form )
		{
			form.FormClosed -= this.OnFormClosed;
			form.TextChanged -= this.OnFormChanged;
			form.VisibleChanged -= this.OnFormChanged;
			form.EnabledChanged -= this.OnFormChanged;
		}

		// The closed form's tab goes; the tab of the child active next becomes selected.
		private void RemoveTab( Form form )
		{
			MdiTab tab = this.TabFromForm( form );
			if ( null == tab )
				return;

			this.UnhookForm( form );
			MdiTabGroup group = tab.TabGroup;
			group.Tabs.Remove( tab );
			if ( group.SelectedTab == tab )
				group.SetSelectedTab( null );
			if ( null != this.tabStrip && this.tabStrip.TabManager.SelectedTabItem == tab )
				this.tabStrip.TabManager.SelectedTabItem = null;

			this.DirtyTabs();
			this.OnTabClosed( new MdiTabEventArgs( tab ) );

			// The child activated in the closed one's place may come without an MdiChildActivate.
			this.OnMdiChildActivate( this.mdiParent, EventArgs.Empty );
		}

		// The tab of the active child becomes the selected tab; when TabSelecting cancels it, the
		// child of the tab selected before is activated again.
		private void OnMdiChildActivate( object sender, EventArgs e )
		{
			if ( this.activatingTab || null == this.mdiParent )
				return;

			MdiTab tab = this.TabFromForm( this.mdiParent.ActiveMdiChild );
			MdiTab previous = this.ActiveTab;
			if ( null == tab || tab == previous )
				return;

			CancelableMdiTabEventArgs selecting = new CancelableMdiTabEventArgs( tab );
			this.OnTabSelecting( selecting );
			if ( selecting.Cancel && null != previous && previous.Visible )
			{
				this.activatingTab = true;
				try
				{
					previous.Form.Activate();
				}
				finally
				{
					this.activatingTab = false;
				}
				return;
			}

			this.SelectTab( tab );
		}

		private void SelectTab( MdiTab tab )
		{
			tab.TabGroup.SetSelectedTab( tab );
			if ( null != this.tabStrip )
				this.tabStrip.TabManager.SelectedTabItem = tab;

			this.DirtyTabs();
			this.OnTabSelected( new MdiTabEventArgs( tab ) );
		}

		/// <summary>Activates the tab's form, unless <see cref="TabSelecting"/> cancels it.</summary>
		internal void ActivateTab( MdiTab tab )
		{
			if ( tab == this.ActiveTab || null == tab.Form )
				return;

			CancelableMdiTabEventArgs selecting = new CancelableMdiTabEventArgs( tab );
			this.OnTabSelecting( selecting );
			if ( selecting.Cancel )
				return;

			this.activatingTab = true;
			try
			{
				tab.Form.Activate();
			}
			finally
			{
				this.activatingTab = false;
			}

			this.SelectTab( tab );
		}

		/// <summary>
		/// Closes the tab as <see cref="MdiTabSettings.TabCloseAction"/> says, unless
		/// <see cref="TabClosing"/> cancels it; false when cancelled.
		/// </summary>
		internal bool CloseTab( MdiTab tab )
		{
			CancelableMdiTabEventArgs closing = new CancelableMdiTabEventArgs( tab );
			this.OnTabClosing( closing );
			if ( closing.Cancel )
				return false;

			switch ( this.tabSettings.TabCloseAction )
			{
				case MdiTabCloseAction.Hide:
					tab.Form.Hide();
					break;
				case MdiTabCloseAction.None:
					break;
				default:
					tab.Form.Close();
					break;
			}
			return true;
		}

		internal void DirtyTabs()
		{
			if ( null == this.tabStrip || this.updateCount > 0 )
				return;

			this.tabStrip.DirtyTabs();
		}

		/// <summary>Holds back the repainting of the tabs until <see cref="EndUpdate"/>.</summary>
		public void BeginUpdate()
		{
			this.updateCount++;
		}

		/// <summary>Ends a <see cref="BeginUpdate"/>; the last one repaints the tabs.</summary>
		public void EndUpdate()
		{
			if ( this.updateCount > 0 )
				this.updateCount--;

			this.DirtyTabs();
		}

		#endregion Tabs

		#region Events

		/// <summary>Raises <see cref="TabSelecting"/>.</summary>
		protected virtual void OnTabSelecting( CancelableMdiTabEventArgs e )
		{
			CancelableMdiTabEventHandler handler = this.TabSelecting;
			if ( null == handler || !this.BeginEvent( TabbedMdiEventIds.TabSelecting ) )
				return;

			try
			{
				handler( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( TabbedMdiEventIds.TabSelecting );
			}
		}

		/// <summary>Raises <see cref="TabSelected"/>.</summary>
		protected virtual void OnTabSelected( MdiTabEventArgs e )
		{
			MdiTabEventHandler handler = this.TabSelected;
			if ( null == handler || !this.BeginEvent( TabbedMdiEventIds.TabSelected ) )
				return;

			try
			{
				handler( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( TabbedMdiEventIds.TabSelected );
			}
		}

		/// <summary>Raises <see cref="TabClosing"/>.</summary>
		protected virtual void OnTabClosing( CancelableMdiTabEventArgs e )
		{
			CancelableMdiTabEventHandler handler = this.TabClosing;
			if ( null == handler || !this.BeginEvent( TabbedMdiEventIds.TabClosing ) )
				return;

			try
			{
				handler( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( TabbedMdiEventIds.TabClosing );
			}
		}

		/// <summary>Raises <see cref="TabClosed"/>.</summary>
		protected virtual void OnTabClosed( MdiTabEventArgs e )
		{
			MdiTabEventHandler handler = this.TabClosed;
			if ( null == handler || !this.BeginEvent( TabbedMdiEventIds.TabClosed ) )
				return;

			try
			{
				handler( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( TabbedMdiEventIds.TabClosed );
			}
		}

		/// <summary>Raises <see cref="StoreTab"/>.</summary>
		protected virtual void OnStoreTab( StoreTabEventArgs e )
		{
			StoreTabEventHandler handler = this.StoreTab;
			if ( null == handler || !this.BeginEvent( TabbedMdiEventIds.StoreTab ) )
				return;

			try
			{
				handler( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( TabbedMdiEventIds.StoreTab );
			}
		}

		/// <summary>Raises <see cref="RestoreTab"/>.</summary>
		protected virtual void OnRestoreTab( RestoreTabEventArgs e )
		{
			RestoreTabEventHandler handler = this.RestoreTab;
			if ( null == handler || !this.BeginEvent( TabbedMdiEventIds.RestoreTab ) )
				return;

			try
			{
				handler( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( TabbedMdiEventIds.RestoreTab );
			}
		}

		// True when the event manager lets the event fire; the event is then marked in progress
		// until the caller decrements it.
		private bool BeginEvent( TabbedMdiEventIds id )
		{
			if ( !this.EventManager.CanFireEvent( id ) )
				return false;

			this.EventManager.IncrementInProgress( id );
			return true;
		}

		#endregion Events

		#region Layout persistence

		/// <summary>
		/// Writes the tabs in order: for each, what <see cref="StoreTab"/> put in its
		/// <see cref="MdiTab.PersistedInfo"/> and whether its form is visible.
		/// </summary>
		public void SaveAsBinary( Stream stream )
		{
			BinaryWriter writer = new BinaryWriter( stream );
			MdiTab[] tabs = this.AllTabs();
			writer.Write( tabs.Length );
			foreach ( MdiTab tab in tabs )
			{
				this.OnStoreTab( new StoreTabEventArgs( tab ) );
				writer.Write( null != tab.PersistedInfo ? tab.PersistedInfo.ToString() : string.Empty );
				writer.Write( tab.Visible );
			}
			writer.Flush();
		}

		/// <summary>
		/// Reads a layout written by <see cref="SaveAsBinary"/>: for each saved tab,
		/// <see cref="RestoreTab"/> gives its form, which becomes an MDI child with its tab in the
		/// saved place; a tab left without a form is dropped.
		/// </summary>
		public void LoadFromBinary( Stream stream )
		{
			BinaryReader reader = new BinaryReader( stream );
			int count = reader.ReadInt32();
			int position = 0;
			for ( int i = 0; i < count; i++ )
			{
				MdiTab restored = new MdiTab( null );
				restored.PersistedInfo = reader.ReadString();
				bool wasVisible = reader.ReadBoolean();
				restored.SetTabGroup( this.TabGroup );

				RestoreTabEventArgs e = new RestoreTabEventArgs( restored, wasVisible );
				this.OnRestoreTab( e );
				restored.SetTabGroup( null );
				if ( null == e.Form )
					continue;

				if ( e.Form.MdiParent != this.mdiParent )
					e.Form.MdiParent = this.mdiParent;

				// The form's tab (made when it became a child) takes the saved place and info.
				this.AddTab( e.Form );
				MdiTab tab = this.TabFromForm( e.Form );
				tab.PersistedInfo = restored.PersistedInfo;
				tab.TabGroup.Tabs.Remove( tab );
				this.TabGroup.Tabs.Insert( Math.Min( position++, this.TabGroup.Tabs.Count ), tab );
			}
			this.DirtyTabs();
		}

		private MdiTab[] AllTabs()
		{
			System.Collections.Generic.List<MdiTab> tabs = new System.Collections.Generic.List<MdiTab>();
			foreach ( MdiTabGroup group in this.tabGroups )
			{
				foreach ( MdiTab tab in group.Tabs )
					tabs.Add( tab );
			}
			return tabs.ToArray();
		}

		#endregion Layout persistence

		#region ISupportInitialize

		/// <summary>Holds back taking over the MDI parent while the designer code sets the manager up.</summary>
		public void BeginInit()
		{
			this.initializing = true;
		}

		/// <summary>Takes over the MDI parent.</summary>
		public void EndInit()
		{
			this.initializing = false;
			this.Attach();
		}

		#endregion ISupportInitialize

		/// <summary>Lets the MDI parent go.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
				this.MdiParent = null;

			base.Dispose( disposing );
		}
	}
}
