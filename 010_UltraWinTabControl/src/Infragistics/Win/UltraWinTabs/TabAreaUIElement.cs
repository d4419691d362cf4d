using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// The row of tabs of a <see cref="TabManager"/>: a <see cref="TabItemUIElement"/> for each
	/// tab shown and the scroll and close buttons; a left click on a tab goes to the manager.
	/// </summary>
	public class TabAreaUIElement : UIElement
	{
		private readonly TabManager manager;
		private TabButtonUIElement scrollPreviousButton;
		private TabButtonUIElement scrollNextButton;
		private TabButtonUIElement closeButton;

		/// <summary>Creates the row for the manager's tabs.</summary>
		public TabAreaUIElement( UIElement parent, TabManager manager )
			: base( parent )
		{
			this.manager = manager;
		}

		/// <summary>The manager whose tabs are shown.</summary>
		public TabManager TabManager
		{
			get { return this.manager; }
		}

		/// <summary>Lays the tabs out over the element and makes an element for each one shown.</summary>
		protected override void PositionChildElements()
		{
			this.manager.Layout( this.Rect );

			Dictionary<ITabItem, TabItemUIElement> old = new Dictionary<ITabItem, TabItemUIElement>();
			foreach ( UIElement child in this.ChildElements )
			{
				TabItemUIElement item = child as TabItemUIElement;
				if ( null != item )
					old[item.TabItem] = item;
			}

			this.ChildElements.Clear();

			// The selected tab is added last so that it is drawn over its neighbours.
			TabItemUIElement selected = null;
			foreach ( ITabItem tab in this.manager.DisplayedTabItems )
			{
				TabItemUIElement element;
				if ( !old.TryGetValue( tab, out element ) )
					element = new TabItemUIElement( this, tab );

				element.Rect = this.manager.GetTabItemRect( tab );
				if ( tab == this.manager.SelectedTabItem )
					selected = element;
				else
					this.ChildElements.Add( element );
			}
			if ( null != selected )
				this.ChildElements.Add( selected );

			this.AddButton( ref this.scrollPreviousButton, TabButtonType.ScrollPrevious, this.manager.ScrollPreviousRect );
			this.AddButton( ref this.scrollNextButton, TabButtonType.ScrollNext, this.manager.ScrollNextRect );
			this.AddButton( ref this.closeButton, TabButtonType.Close, this.manager.CloseButtonRect );
		}

		private void AddButton( ref TabButtonUIElement button, TabButtonType type, Rectangle rect )
		{
			if ( rect.IsEmpty )
				return;

			if ( null == button )
				button = new TabButtonUIElement( this, type );

			button.Rect = rect;
			this.ChildElements.Add( button );
		}

		// The row lies over its owner's background, which the owner has drawn.
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>A left click on an enabled tab is passed to the manager.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			ITabItem tab = this.manager.TabItemFromPoint( e.Location );
			if ( null == tab || !tab.Enabled )
				return false;

			this.manager.OnTabClick( tab );
			return true;
		}
	}

	/// <summary>
	/// One tab: its text on the tab's look, with raised borders on the three sides away from the
	/// page; the selected tab stands out by two pixels.
	/// </summary>
	public class TabItemUIElement : UIElement
	{
		private readonly ITabItem tab;

		/// <summary>Creates the element of a tab.</summary>
		public TabItemUIElement( TabAreaUIElement parent, ITabItem tab )
			: base( parent )
		{
			this.tab = tab;
		}

		/// <summary>The tab drawn.</summary>
		public ITabItem TabItem
		{
			get { return this.tab; }
		}

		private TabManager Manager
		{
			get { return ( (TabAreaUIElement)this.Parent ).TabManager; }
		}

		private bool IsSelected
		{
			get { return this.Manager.SelectedTabItem == this.tab; }
		}

		/// <summary>The tab itself when it is of the type asked for.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type && type.IsInstanceOfType( this.tab ) )
				return this.tab;

			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>Enabled as the tab is.</summary>
		public override bool Enabled
		{
			get { return this.tab.Enabled && base.Enabled; }
		}

		/// <summary>The mouse came over the tab.</summary>
		protected override void OnMouseEnter()
		{
			this.Manager.HotTrackTabItem = this.tab;
		}

		/// <summary>The mouse left the tab.</summary>
		protected override void OnMouseLeave()
		{
			if ( this.Manager.HotTrackTabItem == this.tab )
				this.Manager.HotTrackTabItem = null;
		}

		/// <summary>The tab's look from its manager, then the look of the tab row.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.Manager.InitTabAppearance( this.tab, ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		// The part of the rectangle the tab takes: the unselected tabs keep two pixels off the
		// outer edge of the row.
		private Rectangle TabRect
		{
			get
			{
				Rectangle rect = this.Rect;
				if ( this.IsSelected || this.Manager.DrawTabsAsButtons )
					return rect;

				switch ( this.Manager.TabLocation )
				{
					case TabLocation.Bottom:
						return new Rectangle( rect.X, rect.Y, rect.Width, rect.Height - 2 );
					case TabLocation.Left:
						return new Rectangle( rect.X + 2, rect.Y, rect.Width - 2, rect.Height );
					case TabLocation.Right:
						return new Rectangle( rect.X, rect.Y, rect.Width - 2, rect.Height );
					default:
						return new Rectangle( rect.X, rect.Y + 2, rect.Width, rect.Height - 2 );
				}
			}
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			drawParams.DrawBackColor( this.TabRect );
		}

		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.TabRect;
			if ( this.Manager.DrawTabsAsButtons )
			{
				ControlPaint.DrawBorder3D( drawParams.Graphics, rect, this.IsSelected ? Border3DStyle.Sunken : Border3DStyle.Raised );
				return;
			}

			Border3DSide sides;
			switch ( this.Manager.TabLocation )
			{
				case TabLocation.Bottom:
					sides = Border3DSide.Left | Border3DSide.Bottom | Border3DSide.Right;
					break;
				case TabLocation.Left:
					sides = Border3DSide.Left | Border3DSide.Top | Border3DSide.Bottom;
					break;
				case TabLocation.Right:
					sides = Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;
					break;
				default:
					sides = Border3DSide.Left | Border3DSide.Top | Border3DSide.Right;
					break;
			}
			ControlPaint.DrawBorder3D( drawParams.Graphics, rect, Border3DStyle.Raised, sides );
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.TabRect;
			rect.Inflate( -3, -2 );
			ImageAndTextUIElement.DrawText( ref drawParams, this.tab.Text, rect, HAlign.Center, VAlign.Middle, false, System.Drawing.Text.HotkeyPrefix.Show );
		}

		/// <summary>The selected tab shows the focus while its control has it.</summary>
		protected override bool DrawsFocusRect
		{
			get { return this.IsSelected; }
		}

		protected override void DrawFocus( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.TabRect;
			rect.Inflate( -3, -3 );
			drawParams.DrawFocusRectangle( rect );
		}
	}

	/// <summary>The buttons a tab row can show after its tabs.</summary>
	public enum TabButtonType
	{
		/// <summary>Scrolls the tabs back by one.</summary>
		ScrollPrevious,
		/// <summary>Scrolls the tabs on by one.</summary>
		ScrollNext,
		/// <summary>Closes the selected tab.</summary>
		Close,
	}

	/// <summary>A scroll or close button of a tab row: an arrow or a cross in a small button.</summary>
	public class TabButtonUIElement : ButtonUIElementBase
	{
		private readonly TabButtonType type;

		/// <summary>Creates a button of the tab row.</summary>
		public TabButtonUIElement( TabAreaUIElement parent, TabButtonType type )
			: base( parent )
		{
			this.type = type;
		}

		/// <summary>What the button does.</summary>
		public TabButtonType TabButtonType
		{
			get { return this.type; }
		}

		private TabManager Manager
		{
			get { return ( (TabAreaUIElement)this.Parent ).TabManager; }
		}

		/// <summary>The manager's button style.</summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				UIElementButtonStyle style = this.Manager.ButtonStyle;
				return style != UIElementButtonStyle.Default ? style : base.ButtonStyle;
			}
			set { base.ButtonStyle = value; }
		}

		/// <summary>A scroll button is enabled while there are tabs to scroll to.</summary>
		public override bool Enabled
		{
			get
			{
				switch ( this.type )
				{
					case TabButtonType.ScrollPrevious:
						return this.Manager.CanScrollPrevious && base.Enabled;
					case TabButtonType.ScrollNext:
						return this.Manager.CanScrollNext && base.Enabled;
					default:
						return base.Enabled;
				}
			}
		}

		protected internal override void OnClick()
		{
			switch ( this.type )
			{
				case TabButtonType.ScrollPrevious:
					this.Manager.Scroll( -1 );
					break;
				case TabButtonType.ScrollNext:
					this.Manager.Scroll( 1 );
					break;
				case TabButtonType.Close:
					this.Manager.OnCloseButtonClick();
					break;
			}
			this.FireClickEvent();
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.RectInsideButtonBorders;
			rect.Inflate( -2, -2 );
			if ( rect.Width <= 0 || rect.Height <= 0 )
				return;

			Color color = this.Enabled ? SystemColors.ControlText : SystemColors.GrayText;
			Graphics g = drawParams.Graphics;
			if ( this.type == TabButtonType.Close )
			{
				using ( Pen pen = new Pen( color, 2 ) )
				{
					g.DrawLine( pen, rect.Left, rect.Top, rect.Right - 1, rect.Bottom - 1 );
					g.DrawLine( pen, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Top );
				}
				return;
			}

			bool vertical = this.Manager.TabLocation == TabLocation.Left || this.Manager.TabLocation == TabLocation.Right;
			bool back = this.type == TabButtonType.ScrollPrevious;
			int cx = rect.X + rect.Width / 2, cy = rect.Y + rect.Height / 2, r = Math.Min( rect.Width, rect.Height ) / 2;
			Point[] arrow = vertical
				? ( back
					? new Point[] { new Point( cx - r, cy + r / 2 ), new Point( cx + r, cy + r / 2 ), new Point( cx, cy - r / 2 ) }
					: new Point[] { new Point( cx - r, cy - r / 2 ), new Point( cx + r, cy - r / 2 ), new Point( cx, cy + r / 2 ) } )
				: ( back
					? new Point[] { new Point( cx + r / 2, cy - r ), new Point( cx + r / 2, cy + r ), new Point( cx - r / 2, cy ) }
					: new Point[] { new Point( cx - r / 2, cy - r ), new Point( cx - r / 2, cy + r ), new Point( cx + r / 2, cy ) } );

			using ( SolidBrush brush = new SolidBrush( color ) )
				g.FillPolygon( brush, arrow );
		}
	}
}
