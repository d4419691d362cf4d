using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The tabs of one group's unpinned panes in an unpinned tab area: lays them out along the
	/// area (on the tab model of <see cref="TabManager"/>); a click on a tab slides its pane out.
	/// </summary>
	internal class UnpinnedTabManager : TabManager, IDisposable
	{
		private DockableGroupPane group;
		private ArrayList tabs = new ArrayList();
		private Size availableSize;
		private int tabHeight = -1;
		private bool disposed;

		/// <summary>Raised when the tabs change, so that the area showing them is drawn again.</summary>
		internal event SubObjectPropChangeEventHandler SubObjectPropChanged;

		internal UnpinnedTabManager( DockableGroupPane group )
		{
			this.group = group;

			switch ( group.DockedLocation )
			{
				case DockedLocation.DockedLeft: this.TabOrientation = TabOrientation.LeftTop; break;
				case DockedLocation.DockedRight: this.TabOrientation = TabOrientation.RightTop; break;
				case DockedLocation.DockedTop: this.TabOrientation = TabOrientation.TopLeft; break;
				default: this.TabOrientation = TabOrientation.BottomLeft; break;
			}
		}

		/// <summary>The group whose unpinned panes these tabs are.</summary>
		internal DockableGroupPane Group
		{
			get { return this.group; }
		}

		/// <summary>The tabs (the unpinned panes) in order.</summary>
		internal ArrayList Tabs
		{
			get { return this.tabs; }
		}

		protected override IList TabItems
		{
			get { return this.tabs; }
		}

		public override Font Font
		{
			get
			{
				UltraDockManager manager = this.group.Manager;
				if ( null != manager && null != manager.HostControl )
					return manager.HostControl.Font;

				return Control.DefaultFont;
			}
		}

		/// <summary>The tabs look like buttons, the slid out one pressed.</summary>
		public override bool DrawTabsAsButtons
		{
			get { return true; }
		}

		/// <summary>The first tab that is shown, or null.</summary>
		internal ITabItem FirstVisibleTabItem
		{
			get
			{
				foreach ( ITabItem tab in this.tabs )
				{
					if ( tab.Visible )
						return tab;
				}

				return null;
			}
		}

		/// <summary>Scrolls the tab given to the start of the shown ones.</summary>
		internal ITabItem FirstDisplayedTabItem
		{
			set
			{
				if ( null != value )
					this.EnsureTabItemInView( value );
			}
		}

		/// <summary>The room the tabs may take, along the area and across it.</summary>
		internal Size AvailableSize
		{
			get { return this.availableSize; }
			set { this.availableSize = value; }
		}

		/// <summary>The height of the tabs across the area; -1 while it is measured from the text.</summary>
		internal int TabHeight
		{
			get { return this.tabHeight; }
			set { this.tabHeight = value; }
		}

		/// <summary>The extent the tabs need across the area.</summary>
		internal int GetRequiredExtent()
		{
			return this.TabRowExtent;
		}

		/// <summary>The size the tabs need: along the area (the sum of the tabs), and across it (the tab height).</summary>
		internal Size GetRequiredSize()
		{
			bool vertical = this.TabLocation == TabLocation.Left || this.TabLocation == TabLocation.Right;
			int across = this.tabHeight > 0 ? this.tabHeight : this.GetRequiredExtent();
			int along = 0;

			foreach ( ITabItem tab in this.tabs )
			{
				if ( !tab.Visible )
					continue;

				if ( vertical )
					along += this.Font.Height + 9;
				else
					along += Math.Max( this.MinTabWidth, TextRenderer.MeasureText( tab.Text, this.Font ).Width + 12 );
			}

			return vertical ? new Size( across, along ) : new Size( along, across );
		}

		/// <summary>Marks the layout of the tabs stale and draws them again.</summary>
		internal void Dirty( bool metrics, bool removed, bool added )
		{
			this.Invalidate();
		}

		public override void Invalidate()
		{
			if ( !this.disposed && null != this.SubObjectPropChanged )
				this.SubObjectPropChanged( new PropChangeInfo( this, PropertyIds.Appearance, null ) );
		}

		/// <summary>A click on a tab slides its pane out (or back in when it is out already).</summary>
		protected internal override void OnTabClick( ITabItem tab )
		{
			DockableControlPane pane = tab as DockableControlPane;
			UltraDockManager manager = this.group.Manager;

			if ( null != pane && null != manager )
				manager.OnUnpinnedTabClick( pane );
		}

		public void Dispose()
		{
			this.disposed = true;
			this.SubObjectPropChanged = null;
		}
	}

	/// <summary>
	/// Orders the tabs of a group as a saved layout had them.
	/// </summary>
	internal class UnpinnedTabItemSortComparer : IComparer
	{
		private UnpinnedTabGroupInfo groupInfo;

		internal UnpinnedTabItemSortComparer( UnpinnedTabGroupInfo groupInfo )
		{
			this.groupInfo = groupInfo;
		}

		int IComparer.Compare( object x, object y )
		{
			return this.groupInfo.GetPaneIndex( (DockablePaneBase)x ).CompareTo( this.groupInfo.GetPaneIndex( (DockablePaneBase)y ) );
		}
	}

	/// <summary>
	/// The main element of an <see cref="UnpinnedTabArea"/>: the tabs of each group one after the
	/// other along the area, a little apart.
	/// </summary>
	public class UnpinnedTabAreaUIElement : ControlUIElementBase
	{
		private UnpinnedTabArea area;
		private UltraDockManager manager;

		internal UnpinnedTabAreaUIElement( UnpinnedTabArea area, UltraDockManager manager )
			: base( area, manager, ProcessEvent.MouseDown | ProcessEvent.MouseMove | ProcessEvent.MouseUp | ProcessEvent.MouseLeave | ProcessEvent.Click | ProcessEvent.MouseHover )
		{
			this.area = area;
			this.manager = manager;
		}

		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			Rectangle rect = this.Rect;
			bool vertical = this.area.IsVertical;
			int offset = 0;

			foreach ( UnpinnedTabManager tabManager in this.area.TabGroups )
			{
				Size size = tabManager.GetRequiredSize();
				int along = vertical ? size.Height : size.Width;

				Rectangle groupRect = vertical
					? new Rectangle( rect.X, rect.Y + offset, rect.Width, along )
					: new Rectangle( rect.X + offset, rect.Y, along, rect.Height );

				TabAreaUIElement element = new TabAreaUIElement( this, tabManager );
				element.Rect = groupRect;
				this.ChildElements.Add( element );

				offset += along + UnpinnedTabArea.InterGroupSpace;
			}
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The manager's unpinned tab area appearance comes first.
			if ( null != this.area.Manager )
				this.area.Manager.MergeUnpinnedTabAreaAppearance( ref appearance, ref requestedProps );

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}
	}
}
