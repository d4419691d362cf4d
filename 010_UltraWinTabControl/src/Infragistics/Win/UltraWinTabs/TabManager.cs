using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Lays out the tabs of its owner in a row along one side of an area (a column on the left and
	/// right sides), scrolls them when they don't all fit and finds the tab at a point. The owner
	/// gives the tabs and is told when a tab or one of the buttons beside the tabs is clicked.
	/// </summary>
	public abstract class TabManager
	{
		private const int ButtonExtent = 16;
		private const int TextPadding = 6;

		private ITabItem selectedTabItem;
		private ITabItem hotTrackTabItem;
		private TabOrientation tabOrientation = TabOrientation.Default;
		private int minTabWidth;
		private int firstDisplayedTabIndex;
		private bool canScrollNext;
		private Rectangle tabRowRect;
		private Rectangle scrollPreviousRect;
		private Rectangle scrollNextRect;
		private Rectangle closeButtonRect;
		private readonly List<ITabItem> displayedTabs = new List<ITabItem>();
		private readonly List<Rectangle> displayedRects = new List<Rectangle>();

		/// <summary>The owner's tabs (<see cref="ITabItem"/> objects) in order.</summary>
		protected abstract IList TabItems { get; }

		/// <summary>The font the tab texts are measured and drawn in.</summary>
		public abstract Font Font { get; }

		/// <summary>Repaints the owner's tabs after a change of the layout or selection.</summary>
		public abstract void Invalidate();

		/// <summary>A tab was clicked.</summary>
		protected internal abstract void OnTabClick( ITabItem tab );

		/// <summary>True when a close button is shown after the tabs.</summary>
		public virtual bool ShowCloseButton
		{
			get { return false; }
		}

		/// <summary>True when the tabs are drawn as buttons, the selected one pressed.</summary>
		public virtual bool DrawTabsAsButtons
		{
			get { return false; }
		}

		/// <summary>The close button after the tabs was clicked.</summary>
		protected internal virtual void OnCloseButtonClick()
		{
		}

		/// <summary>Resolves the look of a tab; by default the look of the area the tabs are in.</summary>
		protected internal virtual void InitTabAppearance( ITabItem tab, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

		#region Properties

		/// <summary>
		/// The tab shown as selected. Setting it selects the tab without asking the owner (the
		/// owner's own selection goes through its events first) and scrolls it into view.
		/// </summary>
		public ITabItem SelectedTabItem
		{
			get { return this.selectedTabItem; }
			set
			{
				if ( this.selectedTabItem == value )
					return;

				this.selectedTabItem = value;
				if ( null != value )
					this.EnsureTabItemInView( value );
				this.Invalidate();
			}
		}

		/// <summary>The tab the mouse is over, or null.</summary>
		public ITabItem HotTrackTabItem
		{
			get { return this.hotTrackTabItem; }
			set
			{
				if ( this.hotTrackTabItem == value )
					return;

				this.hotTrackTabItem = value;
				this.Invalidate();
			}
		}

		/// <summary>The style of the scroll and close buttons.</summary>
		public virtual UIElementButtonStyle ButtonStyle
		{
			get { return UIElementButtonStyle.Default; }
		}

		/// <summary>Where the tabs are: the side, and the end of it they start from.</summary>
		public TabOrientation TabOrientation
		{
			get { return this.tabOrientation; }
			set
			{
				if ( this.tabOrientation == value )
					return;

				this.tabOrientation = value;
				this.Invalidate();
			}
		}

		/// <summary>The side of the area the tabs are on.</summary>
		public TabLocation TabLocation
		{
			get
			{
				switch ( this.tabOrientation )
				{
					case TabOrientation.BottomLeft:
					case TabOrientation.BottomRight:
						return TabLocation.Bottom;
					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:
						return TabLocation.Left;
					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:
						return TabLocation.Right;
					default:
						return TabLocation.Top;
				}
			}
		}

		private bool IsVertical
		{
			get { return this.TabLocation == TabLocation.Left || this.TabLocation == TabLocation.Right; }
		}

		// True when the tabs start from the far end of their side (right or bottom).
		private bool StartsFromFarEnd
		{
			get
			{
				return this.tabOrientation == TabOrientation.TopRight || this.tabOrientation == TabOrientation.BottomRight
					|| this.tabOrientation == TabOrientation.LeftBottom || this.tabOrientation == TabOrientation.RightBottom;
			}
		}

		/// <summary>The least width of a tab.</summary>
		public int MinTabWidth
		{
			get { return this.minTabWidth; }
			set
			{
				this.minTabWidth = Math.Max( 0, value );
				this.Invalidate();
			}
		}

		/// <summary>The index, among the visible tabs, of the first tab shown.</summary>
		public int FirstDisplayedTabIndex
		{
			get { return this.firstDisplayedTabIndex; }
		}

		/// <summary>True when tabs before the first shown one are scrolled out of view.</summary>
		public bool CanScrollPrevious
		{
			get { return this.firstDisplayedTabIndex > 0; }
		}

		/// <summary>True when tabs after the last shown one don't fit.</summary>
		public bool CanScrollNext
		{
			get { return this.canScrollNext; }
		}

		/// <summary>The height of a row of tabs (the width of a column of them).</summary>
		public int TabRowExtent
		{
			get
			{
				if ( !this.IsVertical )
					return this.Font.Height + 9;

				int extent = this.minTabWidth;
				foreach ( ITabItem tab in this.VisibleTabs )
					extent = Math.Max( extent, this.MeasureTab( tab ) );
				return extent + 2;
			}
		}

		/// <summary>The rectangle of the tab row laid out last.</summary>
		public Rectangle TabRowRect
		{
			get { return this.tabRowRect; }
		}

		internal Rectangle ScrollPreviousRect { get { return this.scrollPreviousRect; } }
		internal Rectangle ScrollNextRect { get { return this.scrollNextRect; } }
		internal Rectangle CloseButtonRect { get { return this.closeButtonRect; } }

		/// <summary>The tabs shown by the last layout, in order.</summary>
		public ITabItem[] DisplayedTabItems
		{
			get { return this.displayedTabs.ToArray(); }
		}

		private List<ITabItem> VisibleTabs
		{
			get
			{
				List<ITabItem> visible = new List<ITabItem>();
				foreach ( ITabItem tab in this.TabItems )
				{
					if ( tab.Visible )
						visible.Add( tab );
				}
				return visible;
			}
		}

		#endregion Properties

		#region Layout

		/// <summary>
		/// The part of the area left for the owner's page once the tab row is taken off the side
		/// the tabs are on.
		/// </summary>
		public Rectangle GetPageRect( Rectangle area )
		{
			int extent = this.TabRowExtent;
			switch ( this.TabLocation )
			{
				case TabLocation.Bottom:
					return new Rectangle( area.X, area.Y, area.Width, Math.Max( 0, area.Height - extent ) );
				case TabLocation.Left:
					return new Rectangle( area.X + extent, area.Y, Math.Max( 0, area.Width - extent ), area.Height );
				case TabLocation.Right:
					return new Rectangle( area.X, area.Y, Math.Max( 0, area.Width - extent ), area.Height );
				default:
					return new Rectangle( area.X, area.Y + extent, area.Width, Math.Max( 0, area.Height - extent ) );
			}
		}

		/// <summary>The width a tab needs for its text (at least <see cref="MinTabWidth"/>).</summary>
		private int MeasureTab( ITabItem tab )
		{
			string text = tab.Text;
			int width = string.IsNullOrEmpty( text ) ? 0 : TextRenderer.MeasureText( text, this.Font ).Width;
			return Math.Max( this.minTabWidth, width + 2 * TabManager.TextPadding );
		}

		/// <summary>
		/// Lays the tabs out in the row along the tab side of the area, from the first displayed
		/// one while they fit; the buttons (scroll buttons when not all tabs fit, then the close
		/// button) take the end of the row.
		/// </summary>
		public void Layout( Rectangle area )
		{
			Rectangle row;
			int extent = this.TabRowExtent;
			switch ( this.TabLocation )
			{
				case TabLocation.Bottom:
					row = new Rectangle( area.X, area.Bottom - extent, area.Width, extent );
					break;
				case TabLocation.Left:
					row = new Rectangle( area.X, area.Y, extent, area.Height );
					break;
				case TabLocation.Right:
					row = new Rectangle( area.Right - extent, area.Y, extent, area.Height );
					break;
				default:
					row = new Rectangle( area.X, area.Y, area.Width, extent );
					break;
			}
			this.tabRowRect = row;

			List<ITabItem> visible = this.VisibleTabs;
			if ( this.firstDisplayedTabIndex >= visible.Count )
				this.firstDisplayedTabIndex = Math.Max( 0, visible.Count - 1 );

			// First without scroll buttons; when the tabs don't all fit, again with them.
			if ( !this.LayoutTabs( visible, row, false ) )
				this.LayoutTabs( visible, row, true );
		}

		// Returns false when scroll buttons are needed but were not reserved.
		private bool LayoutTabs( List<ITabItem> visible, Rectangle row, bool withScrollButtons )
		{
			bool vertical = this.IsVertical;
			int length = vertical ? row.Height : row.Width;
			int reserved = ( this.ShowCloseButton ? TabManager.ButtonExtent : 0 ) + ( withScrollButtons ? 2 * TabManager.ButtonExtent : 0 );
			int available = Math.Max( 0, length - reserved );

			this.displayedTabs.Clear();
			this.displayedRects.Clear();
			this.canScrollNext = false;

			int offset = 0;
			for ( int i = this.firstDisplayedTabIndex; i < visible.Count; i++ )
			{
				ITabItem tab = visible[i];
				int size = vertical ? this.Font.Height + 9 : this.MeasureTab( tab );

				// The first displayed tab is always shown, clipped if the row is too short for it.
				if ( offset + size > available && this.displayedTabs.Count > 0 )
				{
					this.canScrollNext = true;
					break;
				}

				int start = this.StartsFromFarEnd ? available - offset - size : offset;
				Rectangle rect = vertical
					? new Rectangle( row.X, row.Y + start, row.Width, size )
					: new Rectangle( row.X + start, row.Y, size, row.Height );

				this.displayedTabs.Add( tab );
				this.displayedRects.Add( rect );
				offset += size;
			}

			if ( !withScrollButtons && ( this.canScrollNext || this.firstDisplayedTabIndex > 0 ) )
				return false;

			// The buttons follow the tabs' area at the end of the row.
			int buttonStart = available;
			if ( withScrollButtons )
			{
				this.scrollPreviousRect = this.ButtonRect( row, buttonStart );
				this.scrollNextRect = this.ButtonRect( row, buttonStart + TabManager.ButtonExtent );
				buttonStart += 2 * TabManager.ButtonExtent;
			}
			else
			{
				this.scrollPreviousRect = Rectangle.Empty;
				this.scrollNextRect = Rectangle.Empty;
			}

			this.closeButtonRect = this.ShowCloseButton ? this.ButtonRect( row, buttonStart ) : Rectangle.Empty;
			return true;
		}

		private Rectangle ButtonRect( Rectangle row, int start )
		{
			if ( this.IsVertical )
				return new Rectangle( row.X + ( row.Width - TabManager.ButtonExtent ) / 2, row.Y + start, TabManager.ButtonExtent, TabManager.ButtonExtent );

			return new Rectangle( row.X + start, row.Y + ( row.Height - TabManager.ButtonExtent ) / 2, TabManager.ButtonExtent, TabManager.ButtonExtent );
		}

		/// <summary>The rectangle of a shown tab; empty when the tab is not shown.</summary>
		public Rectangle GetTabItemRect( ITabItem tab )
		{
			int index = this.displayedTabs.IndexOf( tab );
			return index < 0 ? Rectangle.Empty : this.displayedRects[index];
		}

		/// <summary>The shown tab at the point, or null.</summary>
		public ITabItem TabItemFromPoint( Point point )
		{
			for ( int i = 0; i < this.displayedTabs.Count; i++ )
			{
				if ( this.displayedRects[i].Contains( point ) )
					return this.displayedTabs[i];
			}
			return null;
		}

		#endregion Layout

		#region Scrolling and navigation

		/// <summary>Scrolls the tabs by the given number of tabs (back when negative).</summary>
		public void Scroll( int count )
		{
			int first = this.firstDisplayedTabIndex;
			if ( count > 0 && !this.canScrollNext )
				return;

			first = Math.Max( 0, Math.Min( this.VisibleTabs.Count - 1, first + count ) );
			if ( first == this.firstDisplayedTabIndex )
				return;

			this.firstDisplayedTabIndex = first;
			this.Relayout();
			this.Invalidate();
		}

		/// <summary>Scrolls so that the tab is shown.</summary>
		public void EnsureTabItemInView( ITabItem tab )
		{
			int index = this.VisibleTabs.IndexOf( tab );
			if ( index < 0 )
				return;

			if ( index < this.firstDisplayedTabIndex )
			{
				this.firstDisplayedTabIndex = index;
				this.Relayout();
				return;
			}

			// Only a laid out row tells what fits; before the first layout there is nothing to scroll.
			if ( this.tabRowRect.IsEmpty )
				return;

			this.Relayout();
			while ( !this.displayedTabs.Contains( tab ) && this.firstDisplayedTabIndex < index )
			{
				this.firstDisplayedTabIndex++;
				this.Relayout();
			}
		}

		private void Relayout()
		{
			if ( !this.tabRowRect.IsEmpty )
			{
				List<ITabItem> visible = this.VisibleTabs;
				if ( !this.LayoutTabs( visible, this.tabRowRect, false ) )
					this.LayoutTabs( visible, this.tabRowRect, true );
			}
		}

		/// <summary>
		/// The visible, enabled tab after (or before) the given one, going round from the last to
		/// the first; null when there is no other.
		/// </summary>
		public ITabItem GetNextTabItem( ITabItem tab, bool forward )
		{
			List<ITabItem> visible = this.VisibleTabs;
			int count = visible.Count;
			int index = visible.IndexOf( tab );
			if ( index < 0 )
				index = forward ? -1 : count;

			for ( int step = 1; step <= count; step++ )
			{
				ITabItem candidate = visible[( ( index + ( forward ? step : -step ) ) % count + count ) % count];
				if ( candidate != tab && candidate.Enabled )
					return candidate;
			}
			return null;
		}

		#endregion Scrolling and navigation
	}
}
