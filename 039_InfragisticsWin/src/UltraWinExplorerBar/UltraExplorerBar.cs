using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// A bar of groups of items, laid out by its <see cref="Style"/>: in the explorer bar and
	/// toolbox styles every group has a header that expands or collapses it; in the listbar style
	/// only the selected group is open, between the headers of the groups before and after it; in
	/// the navigation pane style the selected group's caption and items are on top and a button for
	/// every group is at the bottom. A click on an item raises <see cref="ItemClick"/>; a group with
	/// a <see cref="UltraExplorerBarGroup.Container"/> shows that control in place of items.
	/// The Up and Down keys select the group before or after the selected one; Enter and Space
	/// expand or collapse the selected group in the styles with expandable groups.
	/// </summary>
	[ToolboxItem( true )]
	[DefaultEvent( "ItemClick" )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[Infragistics.Win.UltraLicense( "UltraExplorerBar" )]
	public class UltraExplorerBar : UltraControlBase, ISupportInitialize
	{
		private UltraLicense license;
		private ExplorerBarUIElement controlElement;
		private UltraExplorerBarGroupsCollection groups;
		private UltraExplorerBarStyle style = UltraExplorerBarStyle.Default;
		private NavigationPaneExpansionMode navigationPaneExpansionMode = NavigationPaneExpansionMode.Default;
		private UltraExplorerBarGroup selectedGroup;
		private bool initializing;

		/// <summary>Raised when an item is clicked.</summary>
		public event ItemClickEventHandler ItemClick;

		/// <summary>Raised when the selected group changes.</summary>
		public event EventHandler SelectedGroupChanged;

		/// <summary>Raised before the context menu of a right click shows; cancel it to show none.</summary>
		public event ContextMenuInitializingEventHandler ContextMenuInitializing;

		/// <summary>Creates an explorer bar.</summary>
		public UltraExplorerBar()
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraExplorerBar ), this ) as UltraLicense;
			}
			catch ( FileNotFoundException )
			{
				// No saved licence key at run time; the license stays null.
			}

			this.SetStyle( ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true );
			this.BackColor = SystemColors.Window;
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.UIElement; }
		}

		/// <summary>The control's main element, which lays out the headers and items.</summary>
		public ControlUIElementBase UIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new ExplorerBarUIElement( this );
				return this.controlElement;
			}
		}

		#region Properties

		/// <summary>The groups, top to bottom.</summary>
		public UltraExplorerBarGroupsCollection Groups
		{
			get
			{
				if ( null == this.groups )
					this.groups = new UltraExplorerBarGroupsCollection( this );
				return this.groups;
			}
		}

		/// <summary>How the groups are laid out and opened.</summary>
		[DefaultValue( UltraExplorerBarStyle.Default )]
		public UltraExplorerBarStyle Style
		{
			get { return this.style; }
			set
			{
				if ( this.style == value )
					return;
				this.style = value;
				this.OnLayoutChanged();
			}
		}

		/// <summary>The style <see cref="Style"/> resolves to (Default is the explorer bar style).</summary>
		public UltraExplorerBarStyle StyleResolved
		{
			get { return this.style == UltraExplorerBarStyle.Default ? UltraExplorerBarStyle.ExplorerBar : this.style; }
		}

		/// <summary>Which groups of the navigation pane show their items (the selected one only).</summary>
		[DefaultValue( NavigationPaneExpansionMode.Default )]
		public NavigationPaneExpansionMode NavigationPaneExpansionMode
		{
			get { return this.navigationPaneExpansionMode; }
			set { this.navigationPaneExpansionMode = value; }
		}

		/// <summary>
		/// The selected group: the open one in the listbar and navigation pane styles (the first
		/// group while none is set).
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraExplorerBarGroup SelectedGroup
		{
			get
			{
				if ( null != this.selectedGroup && this.selectedGroup.ExplorerBar == this )
					return this.selectedGroup;
				return this.Groups.Count > 0 ? this.Groups[ 0 ] : null;
			}
			set
			{
				if ( value == this.SelectedGroup )
					return;
				this.selectedGroup = value;
				this.OnLayoutChanged();

				EventHandler handler = this.SelectedGroupChanged;
				if ( null != handler )
					handler( this, EventArgs.Empty );
			}
		}

		internal bool GroupsExpandable
		{
			get
			{
				UltraExplorerBarStyle resolved = this.StyleResolved;
				return resolved != UltraExplorerBarStyle.Listbar && resolved != UltraExplorerBarStyle.OutlookNavigationPane;
			}
		}

		#endregion Properties

		#region Layout

		internal void OnLayoutChanged()
		{
			if ( this.initializing )
				return;

			this.UIElement.DirtyChildElements();
			this.Invalidate();
		}

		/// <summary>Lays out the groups (and places their container controls) for the new size.</summary>
		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );
			this.UIElement.VerifyChildElements( false );
		}

		/// <summary>Places the group containers as soon as the bar has a window.</summary>
		protected override void OnHandleCreated( EventArgs e )
		{
			base.OnHandleCreated( e );
			this.UIElement.VerifyChildElements( false );
		}

		void ISupportInitialize.BeginInit()
		{
			this.initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			this.initializing = false;
			this.OnLayoutChanged();
			this.UIElement.VerifyChildElements( false );
		}

		#endregion Layout

		#region Actions

		/// <summary>A click on a group's header or button: opens or closes it, or selects it.</summary>
		internal void OnGroupHeaderClick( UltraExplorerBarGroup group )
		{
			if ( this.GroupsExpandable )
			{
				group.Expanded = !group.Expanded;
				this.SelectedGroup = group;
			}
			else
				this.SelectedGroup = group;
		}

		/// <summary>Raises <see cref="ItemClick"/> for the item.</summary>
		protected internal virtual void OnItemClick( ItemEventArgs e )
		{
			ItemClickEventHandler handler = this.ItemClick;
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>Raises <see cref="ContextMenuInitializing"/>.</summary>
		protected virtual void OnContextMenuInitializing( CancelableContextMenuInitializingEventArgs e )
		{
			ContextMenuInitializingEventHandler handler = this.ContextMenuInitializing;
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>A right click: the menu of the groups, unless a handler cancels it.</summary>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			base.OnMouseUp( e );
			if ( e.Button != MouseButtons.Right )
				return;

			UIElement element = this.UIElement.ElementFromPoint( e.Location );
			UltraExplorerBarGroup group = null != element ? element.GetContext( typeof( UltraExplorerBarGroup ), true ) as UltraExplorerBarGroup : null;

			ContextMenuStrip menu = new ContextMenuStrip();
			foreach ( UltraExplorerBarGroup each in this.Groups )
			{
				UltraExplorerBarGroup target = each;
				ToolStripMenuItem entry = new ToolStripMenuItem( each.Text );
				entry.Checked = this.GroupsExpandable ? each.Expanded : each == this.SelectedGroup;
				entry.Click += delegate { this.OnGroupHeaderClick( target ); };
				menu.Items.Add( entry );
			}

			CancelableContextMenuInitializingEventArgs args = new CancelableContextMenuInitializingEventArgs( menu, group );
			this.OnContextMenuInitializing( args );
			if ( args.Cancel )
				menu.Dispose();
			else
				menu.Show( this, e.Location );
		}

		/// <summary>The mouse goes down: the bar takes the focus.</summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			if ( this.CanFocus && !this.Focused )
				this.Focus();
			base.OnMouseDown( e );
		}

		/// <summary>Up and Down select another group; Enter and Space open or close the selected one.</summary>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
			if ( e.Handled || e.Modifiers != Keys.None )
				return;

			UltraExplorerBarGroup selected = this.SelectedGroup;
			if ( null == selected )
				return;

			int index = selected.Index;
			switch ( e.KeyCode )
			{
				case Keys.Up:
					if ( index > 0 )
						this.SelectedGroup = this.Groups[ index - 1 ];
					e.Handled = true;
					break;
				case Keys.Down:
					if ( index < this.Groups.Count - 1 )
						this.SelectedGroup = this.Groups[ index + 1 ];
					e.Handled = true;
					break;
				case Keys.Enter:
				case Keys.Space:
					if ( this.GroupsExpandable )
						selected.Expanded = !selected.Expanded;
					e.Handled = true;
					break;
			}
		}

		/// <summary>The arrow keys reach <see cref="OnKeyDown"/>.</summary>
		protected override bool IsInputKey( Keys keyData )
		{
			switch ( keyData )
			{
				case Keys.Up:
				case Keys.Down:
					return true;
			}
			return base.IsInputKey( keyData );
		}

		#endregion Actions

		#region Elements

		/// <summary>The bar's element: lays out the headers, items and container controls by style.</summary>
		private class ExplorerBarUIElement : ControlUIElementBase
		{
			internal ExplorerBarUIElement( UltraExplorerBar bar ) : base( bar, bar ) { }

			private UltraExplorerBar Bar
			{
				get { return (UltraExplorerBar)this.Control; }
			}

			protected override void PositionChildElements()
			{
				UltraExplorerBar bar = this.Bar;
				this.ChildElements.Clear();

				Rectangle area = this.RectInsideBorders;
				int headerHeight = bar.Font.Height + 12;
				int itemHeight = bar.Font.Height + 8;
				UltraExplorerBarStyle style = bar.StyleResolved;
				UltraExplorerBarGroup selected = bar.SelectedGroup;
				List<UltraExplorerBarContainerControl> shown = new List<UltraExplorerBarContainerControl>();

				switch ( style )
				{
					case UltraExplorerBarStyle.Listbar:
					case UltraExplorerBarStyle.OutlookNavigationPane:
					{
						int top = area.Top;
						int bottom = area.Bottom;
						int selectedIndex = null != selected ? selected.Index : -1;

						if ( style == UltraExplorerBarStyle.OutlookNavigationPane )
						{
							// The group buttons at the bottom, the selected group's caption on top.
							for ( int i = bar.Groups.Count - 1; i >= 0; i-- )
							{
								bottom -= headerHeight;
								this.ChildElements.Add( new GroupHeaderUIElement( this, bar.Groups[ i ], new Rectangle( area.Left, bottom, area.Width, headerHeight ), false ) );
							}
							if ( null != selected )
							{
								this.ChildElements.Add( new NavigationPaneCaptionUIElement( this, selected, new Rectangle( area.Left, top, area.Width, headerHeight ) ) );
								top += headerHeight;
							}
						}
						else
						{
							for ( int i = 0; i < bar.Groups.Count; i++ )
							{
								if ( i <= selectedIndex )
								{
									this.ChildElements.Add( new GroupHeaderUIElement( this, bar.Groups[ i ], new Rectangle( area.Left, top, area.Width, headerHeight ), false ) );
									top += headerHeight;
								}
							}
							for ( int i = bar.Groups.Count - 1; i > selectedIndex; i-- )
							{
								bottom -= headerHeight;
								this.ChildElements.Add( new GroupHeaderUIElement( this, bar.Groups[ i ], new Rectangle( area.Left, bottom, area.Width, headerHeight ), false ) );
							}
						}

						if ( null != selected )
							this.AddGroupContent( selected, new Rectangle( area.Left, top, area.Width, Math.Max( 0, bottom - top ) ), itemHeight, shown, false );
						break;
					}

					default:
					{
						// The explorer bar style leaves margins around and between the groups; the
						// toolboxes stack them edge to edge.
						bool toolbox = style != UltraExplorerBarStyle.ExplorerBar;
						int margin = toolbox ? 0 : 8;
						int y = area.Top + margin;
						int width = area.Width - 2 * margin;
						foreach ( UltraExplorerBarGroup group in bar.Groups )
						{
							this.ChildElements.Add( new GroupHeaderUIElement( this, group, new Rectangle( area.Left + margin, y, width, headerHeight ), true ) );
							y += headerHeight;
							if ( group.Expanded )
								y += this.AddGroupContent( group, new Rectangle( area.Left + margin, y, width, int.MaxValue / 2 ), itemHeight, shown, true );
							y += margin;
						}
						break;
					}
				}

				// The containers of groups not shown are hidden.
				foreach ( UltraExplorerBarGroup group in bar.Groups )
				{
					UltraExplorerBarContainerControl container = group.Container;
					if ( null != container && !shown.Contains( container ) && container.Visible )
						container.Visible = false;
				}
			}

			/// <summary>
			/// Adds the group's items (or places its container) in the area; returns the height
			/// used (the area's height when the content fills it).
			/// </summary>
			private int AddGroupContent( UltraExplorerBarGroup group, Rectangle area, int itemHeight, List<UltraExplorerBarContainerControl> shown, bool ownHeight )
			{
				UltraExplorerBarContainerControl container = group.Container;
				if ( null != container )
				{
					int height = ownHeight ? container.Height : area.Height;
					Rectangle bounds = new Rectangle( area.Left + 1, area.Top + 1, Math.Max( 0, area.Width - 2 ), Math.Max( 0, height - 2 ) );
					if ( container.Bounds != bounds )
						container.Bounds = bounds;
					if ( !container.Visible )
						container.Visible = true;
					shown.Add( container );
					this.ChildElements.Add( new GroupItemsAreaUIElement( this, group, new Rectangle( area.Left, area.Top, area.Width, height ) ) );
					return height;
				}

				int used = group.Items.Count * itemHeight + 6;
				Rectangle areaRect = new Rectangle( area.Left, area.Top, area.Width, ownHeight ? used : area.Height );
				GroupItemsAreaUIElement itemsArea = new GroupItemsAreaUIElement( this, group, areaRect );
				this.ChildElements.Add( itemsArea );

				int y = area.Top + 3;
				foreach ( UltraExplorerBarItem item in group.Items )
				{
					itemsArea.ChildElements.Add( new ItemUIElement( itemsArea, item, new Rectangle( area.Left + 4, y, area.Width - 8, itemHeight ) ) );
					y += itemHeight;
				}

				return areaRect.Height;
			}
		}

		/// <summary>The header (or navigation pane button) of a group; a click opens, closes or selects it.</summary>
		private class GroupHeaderUIElement : UIElement
		{
			private UltraExplorerBarGroup group;
			private bool expandable;
			private bool leftButtonDown;

			internal GroupHeaderUIElement( UIElement parent, UltraExplorerBarGroup group, Rectangle rect, bool expandable ) : base( parent )
			{
				this.group = group;
				this.expandable = expandable;
				this.Rect = rect;
			}

			public override object GetContext( Type type, bool checkParentElementContexts )
			{
				if ( null != type && type.IsInstanceOfType( this.group ) )
					return this.group;
				return base.GetContext( type, checkParentElementContexts );
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				bool selected = !this.expandable && this.group.Selected;
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = selected ? SystemColors.Highlight : this.IsMouseOver ? SystemColors.GradientActiveCaption : SystemColors.ActiveCaption;
					appearance.BackColor2 = selected ? SystemColors.HotTrack : SystemColors.InactiveCaption;
					appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps &= ~( AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle );
				}
				if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = selected ? SystemColors.HighlightText : SystemColors.ActiveCaptionText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
				base.InitAppearance( ref appearance, ref requestedProps );
			}

			public override UIElementBorderStyle BorderStyle
			{
				get { return UIElementBorderStyle.Solid; }
			}

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				Rectangle rect = this.RectInsideBorders;
				rect.Inflate( -6, 0 );
				if ( this.expandable )
				{
					// The chevron: pointing up while the group is open, down while it is closed.
					int size = 4;
					int cx = rect.Right - size - 2;
					int cy = rect.Top + rect.Height / 2;
					int dy = this.group.Expanded ? -size / 2 : size / 2;
					using ( Pen pen = new Pen( drawParams.AppearanceData.ForeColor, 2 ) )
						drawParams.Graphics.DrawLines( pen, new Point[] { new Point( cx - size, cy - dy ), new Point( cx, cy + dy ), new Point( cx + size, cy - dy ) } );
					rect.Width -= 2 * size + 6;
				}
				UltraLabel.DrawText( ref drawParams, this.group.Text, rect, HAlign.Left, VAlign.Middle, false, HotkeyPrefix.None );
			}

			protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
			{
				if ( e.Button != MouseButtons.Left )
					return false;
				this.leftButtonDown = true;
				captureMouseForElement = this;
				return true;
			}

			protected override bool OnMouseUp( MouseEventArgs e )
			{
				if ( !this.leftButtonDown )
					return false;
				this.leftButtonDown = false;

				UltraExplorerBar bar = this.group.ExplorerBar;
				if ( this.Rect.Contains( e.Location ) && null != bar )
					bar.OnGroupHeaderClick( this.group );
				return true;
			}

			protected override void OnMouseEnter()
			{
				this.Invalidate();
			}

			protected override void OnMouseLeave()
			{
				this.Invalidate();
			}
		}

		/// <summary>The caption of the navigation pane's selected group.</summary>
		private class NavigationPaneCaptionUIElement : UIElement
		{
			private UltraExplorerBarGroup group;

			internal NavigationPaneCaptionUIElement( UIElement parent, UltraExplorerBarGroup group, Rectangle rect ) : base( parent )
			{
				this.group = group;
				this.Rect = rect;
			}

			public override object GetContext( Type type, bool checkParentElementContexts )
			{
				if ( null != type && type.IsInstanceOfType( this.group ) )
					return this.group;
				return base.GetContext( type, checkParentElementContexts );
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = SystemColors.ControlDark;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
				if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = SystemColors.ControlLightLight;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
				base.InitAppearance( ref appearance, ref requestedProps );
			}

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				Rectangle rect = this.Rect;
				rect.Inflate( -6, 0 );
				UltraLabel.DrawText( ref drawParams, this.group.Text, rect, HAlign.Left, VAlign.Middle, false, HotkeyPrefix.None );
			}
		}

		/// <summary>The area under a group's header holding its items (or behind its container).</summary>
		private class GroupItemsAreaUIElement : UIElement
		{
			private UltraExplorerBarGroup group;

			internal GroupItemsAreaUIElement( UIElement parent, UltraExplorerBarGroup group, Rectangle rect ) : base( parent )
			{
				this.group = group;
				this.Rect = rect;
			}

			public override object GetContext( Type type, bool checkParentElementContexts )
			{
				if ( null != type && type.IsInstanceOfType( this.group ) )
					return this.group;
				return base.GetContext( type, checkParentElementContexts );
			}

			public override UIElementBorderStyle BorderStyle
			{
				get { return UIElementBorderStyle.Solid; }
			}

			public override Border3DSide BorderSides
			{
				get { return Border3DSide.Left | Border3DSide.Right | Border3DSide.Bottom; }
			}

			protected override void PositionChildElements()
			{
				// The items are placed by the bar's element when it lays out the group.
			}
		}

		/// <summary>An item row; a click on it raises the bar's ItemClick.</summary>
		private class ItemUIElement : UIElement
		{
			private UltraExplorerBarItem item;
			private bool leftButtonDown;

			internal ItemUIElement( UIElement parent, UltraExplorerBarItem item, Rectangle rect ) : base( parent )
			{
				this.item = item;
				this.Rect = rect;
			}

			public override object GetContext( Type type, bool checkParentElementContexts )
			{
				if ( null != type && type.IsInstanceOfType( this.item ) )
					return this.item;
				return base.GetContext( type, checkParentElementContexts );
			}

			public override Cursor Cursor
			{
				get { return Cursors.Hand; }
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = this.IsMouseOver ? SystemColors.HotTrack : SystemColors.ControlText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
				base.InitAppearance( ref appearance, ref requestedProps );
			}

			// The items area paints the background.
			protected override void DrawBackColor( ref UIElementDrawParams drawParams ) { }

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				Rectangle rect = this.Rect;
				rect.Inflate( -4, 0 );
				UltraLabel.DrawText( ref drawParams, this.item.Text, rect, HAlign.Left, VAlign.Middle, false, HotkeyPrefix.None );
			}

			protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
			{
				if ( e.Button != MouseButtons.Left )
					return false;
				this.leftButtonDown = true;
				captureMouseForElement = this;
				return true;
			}

			protected override bool OnMouseUp( MouseEventArgs e )
			{
				if ( !this.leftButtonDown )
					return false;
				this.leftButtonDown = false;

				UltraExplorerBar bar = this.item.ExplorerBar;
				if ( this.Rect.Contains( e.Location ) && null != bar )
					bar.OnItemClick( new ItemEventArgs( this.item ) );
				return true;
			}

			protected override void OnMouseEnter()
			{
				this.Invalidate();
			}

			protected override void OnMouseLeave()
			{
				this.Invalidate();
			}
		}

		#endregion Elements
	}
}
