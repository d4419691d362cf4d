using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// A row of tabs over a page area: the selected tab's page (<see cref="UltraTab.TabPage"/>)
	/// fills the area and the other pages are hidden; the <see cref="SharedControls"/> are shown on
	/// whichever page is selected. A tab is selected by clicking it, by Ctrl+Tab (Ctrl+Shift+Tab
	/// goes back) or by setting <see cref="SelectedTab"/>; <see cref="SelectedTabChanging"/> can
	/// cancel the change.
	/// </summary>
	[ToolboxItem( true )]
	[DefaultEvent( "SelectedTabChanged" )]
	public class UltraTabControl : UltraControlBase, ISupportInitialize
	{
		private const int PageBorderWidth = 2;

		private readonly UltraTabsCollection tabs;
		private readonly SharedControlsCollection sharedControls;
		private readonly ControlTabManager tabManager;
		private UltraTabSharedControlsPage sharedControlsPage;
		private UltraTab selectedTab;
		private UltraTab activeTab;
		private UltraTabControlStyle style = UltraTabControlStyle.Default;
		private TabOrientation tabOrientation = TabOrientation.Default;
		private UIElementButtonStyle tabButtonStyle = UIElementButtonStyle.Default;
		private Color imageTransparentColor = Color.Empty;
		private AppearanceHolder appearanceHolder;
		private TabControlUIElement controlElement;
		private bool initializing;
		private bool positioningPages;

		/// <summary>Raised before the selected tab changes; cancelling it keeps the selected tab.</summary>
		public event SelectedTabChangingEventHandler SelectedTabChanging;

		/// <summary>Raised after the selected tab changed.</summary>
		public event SelectedTabChangedEventHandler SelectedTabChanged;

		/// <summary>Creates a tab control with no tabs.</summary>
		public UltraTabControl()
		{
			// Clicks are taken from the mouse down on a tab, not from the control's Click.
			this.SetStyle( ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, false );
			this.SetStyle( ControlStyles.ResizeRedraw | ControlStyles.Selectable, true );

			this.tabs = new UltraTabsCollection( this );
			this.sharedControls = new SharedControlsCollection( this );
			this.tabManager = new ControlTabManager( this );
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new TabControlUIElement( this );
				return this.controlElement;
			}
		}

		#region Properties

		/// <summary>The tabs, in the order they are shown.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public UltraTabsCollection Tabs
		{
			get { return this.tabs; }
		}

		/// <summary>The controls shown on every page.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public SharedControlsCollection SharedControls
		{
			get { return this.sharedControls; }
		}

		/// <summary>The page that holds the shared controls while no tab's page shows them.</summary>
		public UltraTabSharedControlsPage SharedControlsPage
		{
			get { return this.sharedControlsPage; }
			set
			{
				this.sharedControlsPage = value;
				if ( null != value )
				{
					value.Visible = false;
					if ( value.Parent != this )
						this.Controls.Add( value );
				}
				this.PositionPages();
			}
		}

		/// <summary>
		/// The selected tab, whose page is shown. Setting it raises <see cref="SelectedTabChanging"/>
		/// (which can cancel the change) and then <see cref="SelectedTabChanged"/>.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTab SelectedTab
		{
			get { return this.selectedTab; }
			set
			{
				if ( this.selectedTab == value )
					return;

				if ( null != value && value.TabControl != this )
					throw new ArgumentException( "The tab is not in this tab control.", "value" );

				SelectedTabChangingEventArgs changing = new SelectedTabChangingEventArgs( value );
				this.OnSelectedTabChanging( changing );
				if ( changing.Cancel )
					return;

				UltraTab previous = this.selectedTab;
				this.selectedTab = value;
				this.activeTab = value;
				this.tabManager.SelectedTabItem = value;
				this.PositionPages();
				this.DirtyTabs();

				this.OnSelectedTabChanged( new SelectedTabChangedEventArgs( previous, value ) );
			}
		}

		/// <summary>The tab that has the focus within the control (the selected tab once one is chosen).</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTab ActiveTab
		{
			get { return this.activeTab; }
			set
			{
				if ( null != value && value.TabControl != this )
					throw new ArgumentException( "The tab is not in this tab control.", "value" );

				this.activeTab = value;
				this.DirtyTabs();
			}
		}

		/// <summary>How the tabs look: tabs, state buttons, no tabs (wizard) or a backstage column.</summary>
		[DefaultValue( UltraTabControlStyle.Default )]
		public UltraTabControlStyle Style
		{
			get { return this.style; }
			set
			{
				this.style = value;
				this.tabManager.TabOrientation = this.TabOrientationResolved;
				this.DirtyTabs();
			}
		}

		/// <summary>The side the tabs are on and the end of it they start from.</summary>
		[DefaultValue( TabOrientation.Default )]
		public TabOrientation TabOrientation
		{
			get { return this.tabOrientation; }
			set
			{
				this.tabOrientation = value;
				this.tabManager.TabOrientation = this.TabOrientationResolved;
				this.DirtyTabs();
			}
		}

		// The backstage style puts the tabs down the left side unless an orientation is set.
		private TabOrientation TabOrientationResolved
		{
			get
			{
				if ( this.tabOrientation != TabOrientation.Default )
					return this.tabOrientation;

				return this.style == UltraTabControlStyle.Office2010Backstage ? TabOrientation.LeftTop : TabOrientation.TopLeft;
			}
		}

		/// <summary>The button style of the tabs in the state-buttons style.</summary>
		[DefaultValue( UIElementButtonStyle.Default )]
		public UIElementButtonStyle TabButtonStyle
		{
			get { return this.tabButtonStyle; }
			set
			{
				this.tabButtonStyle = value;
				this.DirtyTabs();
			}
		}

		/// <summary>The least width of a tab.</summary>
		[DefaultValue( 0 )]
		public int MinTabWidth
		{
			get { return this.tabManager.MinTabWidth; }
			set { this.tabManager.MinTabWidth = value; }
		}

		/// <summary>The color of the tab images taken as transparent.</summary>
		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set { this.imageTransparentColor = value; }
		}

		/// <summary>The look of the control and, under their own, of its tabs.</summary>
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
					this.appearanceHolder.SubObjectPropChanged += delegate( Infragistics.Shared.PropChangeInfo propChange ) { this.Invalidate( true ); };
				}
				return this.appearanceHolder;
			}
		}

		internal bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>The area the selected page fills.</summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle client = this.ClientRectangle;
				if ( this.style == UltraTabControlStyle.Wizard )
					return client;

				Rectangle page = this.tabManager.GetPageRect( client );
				page.Inflate( -UltraTabControl.PageBorderWidth, -UltraTabControl.PageBorderWidth );
				return page;
			}
		}

		#endregion Properties

		#region Events

		/// <summary>Raises <see cref="SelectedTabChanging"/>.</summary>
		protected virtual void OnSelectedTabChanging( SelectedTabChangingEventArgs e )
		{
			SelectedTabChangingEventHandler handler = this.SelectedTabChanging;
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>Raises <see cref="SelectedTabChanged"/>.</summary>
		protected virtual void OnSelectedTabChanged( SelectedTabChangedEventArgs e )
		{
			SelectedTabChangedEventHandler handler = this.SelectedTabChanged;
			if ( null != handler )
				handler( this, e );
		}

		#endregion Events

		#region Tabs and pages

		internal void OnTabAdded( UltraTab tab )
		{
			tab.SetTabControl( this );
			if ( null != tab.TabPage && tab.TabPage.Parent != this )
				this.Controls.Add( tab.TabPage );

			if ( null == this.selectedTab && tab.Visible && !this.initializing )
				this.SelectedTab = tab;

			this.PositionPages();
			this.DirtyTabs();
		}

		internal void OnTabRemoved( UltraTab tab, int index )
		{
			tab.SetTabControl( null );
			if ( null != tab.TabPage && tab.TabPage.Parent == this )
				tab.TabPage.Visible = false;

			if ( this.activeTab == tab )
				this.activeTab = null;

			if ( this.selectedTab == tab )
			{
				this.selectedTab = null;
				this.tabManager.SelectedTabItem = null;
				this.SelectedTab = this.TabNear( index );
			}

			this.PositionPages();
			this.DirtyTabs();
		}

		internal void OnTabVisibleChanged( UltraTab tab )
		{
			if ( !tab.Visible && this.selectedTab == tab )
				this.SelectedTab = this.TabNear( tab.Index + 1 );
			else if ( tab.Visible && null == this.selectedTab )
				this.SelectedTab = tab;

			this.PositionPages();
			this.DirtyTabs();
		}

		// The first visible tab from the index on, else the last visible one before it.
		private UltraTab TabNear( int index )
		{
			for ( int i = Math.Max( 0, index ); i < this.tabs.Count; i++ )
			{
				if ( this.tabs[i].Visible && this.tabs[i] != this.selectedTab )
					return this.tabs[i];
			}
			for ( int i = Math.Min( index, this.tabs.Count ) - 1; i >= 0; i-- )
			{
				if ( this.tabs[i].Visible && this.tabs[i] != this.selectedTab )
					return this.tabs[i];
			}
			return null;
		}

		/// <summary>
		/// Shows the selected tab's page in the page area and hides the other pages; moves the
		/// shared controls onto the shown page (onto the shared controls page when none is shown).
		/// </summary>
		internal void PositionPages()
		{
			if ( this.positioningPages )
				return;

			this.positioningPages = true;
			try
			{
				Rectangle pageRect = this.DisplayRectangle;
				UltraTabPageControl shown = null != this.selectedTab ? this.selectedTab.TabPage : null;

				foreach ( Control control in this.Controls )
				{
					UltraTabPageControl page = control as UltraTabPageControl;
					if ( null == page )
						continue;

					if ( page == shown )
					{
						page.Bounds = pageRect;
						page.Visible = true;
					}
					else
						page.Visible = false;
				}

				Control sharedParent = null != shown ? (Control)shown : this.sharedControlsPage;
				if ( null != sharedParent )
				{
					foreach ( Control shared in this.sharedControls )
					{
						if ( shared.Parent != sharedParent )
						{
							sharedParent.Controls.Add( shared );
							shared.BringToFront();
						}
					}
				}
			}
			finally
			{
				this.positioningPages = false;
			}
		}

		internal void DirtyTabs()
		{
			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements( true );
		}

		// A click on a tab selects it and gives the control the focus.
		private void OnTabClicked( UltraTab tab )
		{
			if ( this.CanFocus && !this.ContainsFocus )
				this.Focus();

			this.SelectedTab = tab;
		}

		/// <summary>Selects the next (or previous) visible, enabled tab, going round; false when there is none.</summary>
		public bool SelectNextTab( bool forward )
		{
			UltraTab next = this.tabManager.GetNextTabItem( this.selectedTab, forward ) as UltraTab;
			if ( null == next )
				return false;

			this.SelectedTab = next;
			return true;
		}

		#endregion Tabs and pages

		#region Overrides

		/// <summary>Ctrl+Tab selects the next tab and Ctrl+Shift+Tab the previous one, wherever the focus is in the control.</summary>
		protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
		{
			if ( keyData == ( Keys.Control | Keys.Tab ) || keyData == ( Keys.Control | Keys.Shift | Keys.Tab ) )
			{
				this.SelectNextTab( 0 == ( keyData & Keys.Shift ) );
				return true;
			}

			return base.ProcessCmdKey( ref msg, keyData );
		}

		/// <summary>The arrow keys move the selection while the control itself has the focus.</summary>
		protected override bool IsInputKey( Keys keyData )
		{
			switch ( keyData )
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
					return true;
			}
			return base.IsInputKey( keyData );
		}

		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
			if ( e.Handled || e.Modifiers != Keys.None )
				return;

			if ( e.KeyCode == Keys.Left || e.KeyCode == Keys.Up )
				e.Handled = this.SelectNextTab( false );
			else if ( e.KeyCode == Keys.Right || e.KeyCode == Keys.Down )
				e.Handled = this.SelectNextTab( true );
		}

		protected override void OnLayout( LayoutEventArgs levent )
		{
			base.OnLayout( levent );
			this.PositionPages();
		}

		protected override void OnControlAdded( ControlEventArgs e )
		{
			base.OnControlAdded( e );
			if ( e.Control is UltraTabPageControl )
				this.PositionPages();
		}

		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );
			this.PositionPages();
			this.DirtyTabs();
		}

		#endregion Overrides

		#region ISupportInitialize

		/// <summary>Holds back the selection of a first tab while the designer code sets the control up.</summary>
		public void BeginInit()
		{
			this.initializing = true;
		}

		/// <summary>Selects the first visible tab if none is selected and lays the pages out.</summary>
		public void EndInit()
		{
			this.initializing = false;
			if ( null == this.selectedTab )
				this.SelectedTab = this.TabNear( 0 );

			this.PositionPages();
			this.DirtyTabs();
		}

		#endregion ISupportInitialize

		#region TabManager

		/// <summary>The control's tab manager: its tabs, font and selection.</summary>
		private class ControlTabManager : TabManager
		{
			private readonly UltraTabControl control;

			internal ControlTabManager( UltraTabControl control )
			{
				this.control = control;
			}

			protected override IList TabItems
			{
				get { return this.control.tabs.List; }
			}

			public override Font Font
			{
				get { return this.control.Font; }
			}

			public override bool DrawTabsAsButtons
			{
				get { return this.control.style == UltraTabControlStyle.StateButtons; }
			}

			public override void Invalidate()
			{
				this.control.DirtyTabs();
			}

			protected internal override void OnTabClick( ITabItem tab )
			{
				this.control.OnTabClicked( (UltraTab)tab );
			}

			protected internal override void InitTabAppearance( ITabItem tab, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				( (UltraTab)tab ).InitAppearance( ref appearance, ref requestedProps );
			}
		}

		#endregion TabManager

		#region Elements

		/// <summary>The control's element: the page area's raised border and the row of tabs.</summary>
		private class TabControlUIElement : ControlUIElementBase
		{
			private TabAreaUIElement tabArea;

			internal TabControlUIElement( UltraTabControl control ) : base( control, control ) { }

			private UltraTabControl TabControl
			{
				get { return (UltraTabControl)this.Control; }
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( this.TabControl.HasAppearance )
					this.TabControl.Appearance.MergeData( ref appearance, ref requestedProps );

				base.InitAppearance( ref appearance, ref requestedProps );
			}

			protected override void PositionChildElements()
			{
				this.ChildElements.Clear();
				if ( this.TabControl.style == UltraTabControlStyle.Wizard )
					return;

				if ( null == this.tabArea )
					this.tabArea = new TabAreaUIElement( this, this.TabControl.tabManager );

				this.tabArea.Rect = this.Rect;
				this.tabArea.DirtyChildElements( false );
				this.ChildElements.Add( this.tabArea );
			}

			protected override void DrawBorders( ref UIElementDrawParams drawParams )
			{
				UltraTabControl control = this.TabControl;
				if ( control.style == UltraTabControlStyle.Wizard )
					return;

				Rectangle page = control.DisplayRectangle;
				page.Inflate( UltraTabControl.PageBorderWidth, UltraTabControl.PageBorderWidth );
				drawParams.DrawBorders( UIElementBorderStyle.Raised, Border3DSide.All, page );
			}
		}

		#endregion Elements
	}
}
