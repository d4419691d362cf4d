using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// The element of the list view: its back colour and border; in the details view a header for
	/// each visible column; then, group by group when groups are shown, an element for each item,
	/// laid out as the view says.
	/// </summary>
	public class UltraListViewUIElement : ControlUIElementBase
	{
		private const int GroupHeaderPadding = 8;

		/// <summary>Creates the element of the list view.</summary>
		public UltraListViewUIElement( UltraListView listView )
			: base( listView, listView )
		{
		}

		private UltraListView ListView { get { return (UltraListView)this.Control; } }

		/// <summary>The list view's border style.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UIElementBorderStyle style = this.ListView.BorderStyle;
				return style == UIElementBorderStyle.Default ? UIElementBorderStyle.Solid : style;
			}
		}

		/// <summary>The list view's appearance, on the window colour.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraListView listView = this.ListView;
			if ( listView.HasAppearance )
				listView.Appearance.MergeData( ref appearance, ref requestedProps );

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				appearance.ForeColor = listView.Enabled ? listView.ForeColor : SystemColors.GrayText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The column headers, the group headers and the items, as the view lays them out.</summary>
		protected override void PositionChildElements()
		{
			UltraListView listView = this.ListView;
			ArrayList existing = new ArrayList( this.ChildElements.ToArray() );
			this.ChildElements.Clear();

			Rectangle area = this.RectInsideBorders;
			Point scroll = listView.ScrollManager.ScrollPosition;
			UltraListViewStyle view = listView.View;
			VisibleColumnsCollection visibleColumns = listView.VisibleColumns;
			visibleColumns.Clear();

			Size cellSize = this.GetCellSize( area );
			int top = area.Top;

			if ( view == UltraListViewStyle.Details )
			{
				visibleColumns.Add( listView.MainColumn, listView.MainColumn.Width );
				foreach ( UltraListViewSubItemColumn column in listView.SubItemColumns )
					if ( column.VisibleInDetailsView )
						visibleColumns.Add( column, column.Width );

				int headerHeight = listView.Font.Height + 6;
				int x = area.Left - scroll.X;
				for ( int i = 0; i < visibleColumns.Count; i++ )
				{
					UltraListViewColumnHeaderUIElement header = (UltraListViewColumnHeaderUIElement)UIElement.ExtractExistingElement( existing, typeof( UltraListViewColumnHeaderUIElement ), true )
						?? new UltraListViewColumnHeaderUIElement( this );
					header.Initialize( visibleColumns[ i ] );
					header.Rect = new Rectangle( x, top, visibleColumns.ColumnWidths[ i ], headerHeight );
					this.ChildElements.Add( header );
					x += visibleColumns.ColumnWidths[ i ];
				}
				top += headerHeight;
			}
			else
				visibleColumns.Add( listView.MainColumn, cellSize.Width );

			// The items in sections: one per group with items (after its header) and the items
			// of no shown group last; a single section when groups are not shown.
			List<UltraListViewGroup> sectionGroups = new List<UltraListViewGroup>();
			List<List<UltraListViewItem>> sections = new List<List<UltraListViewItem>>();
			bool grouped = listView.ShowGroups && listView.Groups.Count > 0;
			List<UltraListViewItem> rest = new List<UltraListViewItem>();
			if ( grouped )
			{
				foreach ( UltraListViewGroup group in listView.Groups )
				{
					List<UltraListViewItem> groupItems = new List<UltraListViewItem>( group.Items );
					if ( groupItems.Count == 0 )
						continue;
					sectionGroups.Add( group );
					sections.Add( groupItems );
				}
			}
			foreach ( UltraListViewItem item in listView.Items )
				if ( !grouped || null == item.Group || item.Group.Control != listView )
					rest.Add( item );
			if ( rest.Count > 0 )
			{
				sectionGroups.Add( null );
				sections.Add( rest );
			}

			int y = top - ( view == UltraListViewStyle.List ? 0 : scroll.Y );
			for ( int s = 0; s < sections.Count; s++ )
			{
				if ( y >= area.Bottom )
					break;

				UltraListViewGroup group = sectionGroups[ s ];
				if ( null != group )
				{
					UltraListViewGroupHeaderUIElement header = (UltraListViewGroupHeaderUIElement)UIElement.ExtractExistingElement( existing, typeof( UltraListViewGroupHeaderUIElement ), true )
						?? new UltraListViewGroupHeaderUIElement( this );
					header.Initialize( group );
					int height = listView.Font.Height + GroupHeaderPadding;
					header.Rect = new Rectangle( area.Left, y, area.Width, height );
					this.ChildElements.Add( header );
					y += height;
				}

				y = this.LayoutItems( sections[ s ], existing, area, y, cellSize, !grouped );
			}

			foreach ( UIElement unused in existing )
				unused.Dispose();
		}

		/// <summary>
		/// The size of an item's element: a row as wide as the columns (details), as the widest
		/// text (list), or the view's item size (the iconic views: from the image and the font when
		/// it is not set).
		/// </summary>
		private Size GetCellSize( Rectangle area )
		{
			UltraListView listView = this.ListView;
			Size imageSize = listView.ViewSettings.ImageSize;
			int fontHeight = listView.Font.Height;

			switch ( listView.View )
			{
				case UltraListViewStyle.Details:
				{
					int width = listView.MainColumn.Width;
					foreach ( UltraListViewSubItemColumn column in listView.SubItemColumns )
						if ( column.VisibleInDetailsView )
							width += column.Width;
					return new Size( width, listView.ItemHeight );
				}
				case UltraListViewStyle.List:
				{
					int width = 0;
					foreach ( UltraListViewItem item in listView.Items )
						width = Math.Max( width, item.TextSizeList.Width );
					width += imageSize.Width + 4;
					return new Size( Math.Min( width, Math.Max( area.Width, 1 ) ), listView.ItemHeight );
				}
				default:
				{
					Size itemSize = ( (UltraListViewIconicViewSettings)listView.ViewSettings ).ItemSize;
					if ( !itemSize.IsEmpty )
						return itemSize;
					if ( listView.TextBelowImage )
						return new Size( Math.Max( imageSize.Width + 8, 76 ), imageSize.Height + fontHeight * 2 + 6 );
					return new Size( imageSize.Width + 150, Math.Max( imageSize.Height, fontHeight * 2 ) + 8 );
				}
			}
		}

		/// <summary>Lays out the items from y down as the view flows them; returns the y below them.</summary>
		private int LayoutItems( List<UltraListViewItem> items, ArrayList existing, Rectangle area, int y, Size cellSize, bool mayWrapColumns )
		{
			UltraListView listView = this.ListView;
			UltraListViewStyle view = listView.View;
			Size spacing = listView.IsViewIconic ? ( (UltraListViewIconicViewSettings)listView.ViewSettings ).Spacing : Size.Empty;
			bool multiColumn = view == UltraListViewStyle.List && listView.ViewSettingsList.MultiColumn && mayWrapColumns;
			// Iconic items aligned left go down in columns, the others across in rows.
			bool iconicColumns = listView.IsViewIconic && mayWrapColumns && ( (UltraListViewIconicViewSettings)listView.ViewSettings ).Alignment == ItemAlignment.Left;
			int left = area.Left - ( view == UltraListViewStyle.Details || view == UltraListViewStyle.List ? listView.ScrollManager.ScrollPosition.X : 0 );
			int sectionTop = y;
			int x = left + spacing.Width;
			int bottom = y;

			if ( listView.IsViewIconic )
				y += spacing.Height;

			foreach ( UltraListViewItem item in items )
			{
				if ( iconicColumns )
				{
					if ( y + cellSize.Height > area.Bottom && y > sectionTop + spacing.Height )
					{
						y = sectionTop + spacing.Height;
						x += cellSize.Width + spacing.Width;
					}
				}
				else if ( listView.IsViewIconic )
				{
					if ( x + cellSize.Width > area.Right && x > left + spacing.Width )
					{
						x = left + spacing.Width;
						y += cellSize.Height + spacing.Height;
					}
				}
				else if ( multiColumn && y + cellSize.Height > area.Bottom && y > sectionTop )
				{
					x += cellSize.Width;
					y = sectionTop;
				}

				if ( y < area.Bottom && x < area.Right )
				{
					UltraListViewItemUIElement element = (UltraListViewItemUIElement)UIElement.ExtractExistingElement( existing, typeof( UltraListViewItemUIElement ), true )
						?? new UltraListViewItemUIElement( this );
					element.Initialize( item );
					element.Rect = new Rectangle( x, y, cellSize.Width, cellSize.Height );
					this.ChildElements.Add( element );
				}

				bottom = Math.Max( bottom, y + cellSize.Height );
				if ( iconicColumns )
					y += cellSize.Height + spacing.Height;
				else if ( listView.IsViewIconic )
					x += cellSize.Width + spacing.Width;
				else
					y += cellSize.Height;
			}
			return bottom;
		}

		/// <summary>
		/// A left click selects the item of the element under the mouse: the first element, from
		/// there out, that stands for an item. A click on the text of the item that was already
		/// active starts editing it; a click anywhere ends an edit in progress.
		/// </summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			UltraListView listView = this.ListView;
			UIElement hit = this.ElementFromPoint( e.Location );
			if ( null != listView.ItemInEditMode )
				listView.ExitEditMode( false );
			if ( !listView.Focused && listView.CanFocus )
				listView.Focus();

			for ( UIElement element = hit; null != element; element = element.Parent )
			{
				UltraListViewItem item = element.SelectableItem as UltraListViewItem;
				if ( null != item )
				{
					bool onText = null != hit && null != hit.GetAncestor( typeof( UltraListViewMainItemTextAreaUIElement ) ) || hit is UltraListViewMainItemTextAreaUIElement;
					if ( onText && item.IsActive && item.IsSelected && null == listView.ItemInEditMode
						&& listView.ItemSettings.AllowEdit == Infragistics.Win.DefaultableBoolean.True )
						item.BeginEdit();
					else
						listView.SelectItem( item, true );
					return true;
				}
			}

			// A press beside the items starts a lasso when the items' settings ask for one.
			if ( listView.LassoSelectEnabled )
			{
				this.lassoStart = e.Location;
				this.lassoRect = new Rectangle( e.Location, Size.Empty );
				this.lassoActive = true;
				listView.SelectItemsInRect( this.lassoRect );
				captureMouseForElement = this;
				return true;
			}
			return false;
		}

		private bool lassoActive;
		private Point lassoStart;
		private Rectangle lassoRect;

		/// <summary>While a lasso is dragged: the items it touches are selected, the others not.</summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( !this.lassoActive )
			{
				base.OnMouseMove( e );
				return;
			}

			this.lassoRect = Rectangle.FromLTRB( Math.Min( this.lassoStart.X, e.X ), Math.Min( this.lassoStart.Y, e.Y ),
				Math.Max( this.lassoStart.X, e.X ), Math.Max( this.lassoStart.Y, e.Y ) );
			this.ListView.SelectItemsInRect( this.lassoRect );
			this.Invalidate();
		}

		/// <summary>Ends the lasso.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			if ( !this.lassoActive )
				return base.OnMouseUp( e );

			this.lassoActive = false;
			this.Invalidate();
			return true;
		}

		/// <summary>The items, then the lasso's rectangle over them while it is dragged.</summary>
		protected override void DrawChildElements( ref UIElementDrawParams drawParams )
		{
			base.DrawChildElements( ref drawParams );

			if ( this.lassoActive && ( this.lassoRect.Width > 0 && this.lassoRect.Height > 0 || this.ListView.ForceShowLassoSelectionRectangle ) )
			{
				using ( Pen pen = new Pen( SystemColors.Highlight ) )
					drawParams.Graphics.DrawRectangle( pen, this.lassoRect );
			}
		}

		/// <summary>The rectangle of the item's element, empty when the item is not in view.</summary>
		internal Rectangle GetItemRect( UltraListViewItem item )
		{
			foreach ( UIElement element in this.ChildElements )
			{
				UltraListViewItemUIElement itemElement = element as UltraListViewItemUIElement;
				if ( null != itemElement && itemElement.Item == item )
					return itemElement.Rect;
			}
			return Rectangle.Empty;
		}
	}

	/// <summary>The header of a column in the details view: its text; a click sorts the items by the column.</summary>
	public class UltraListViewColumnHeaderUIElement : UIElement
	{
		private UltraListViewColumnBase column;

		/// <summary>Creates a column header element.</summary>
		public UltraListViewColumnHeaderUIElement( UIElement parent )
			: base( parent )
		{
		}

		internal void Initialize( UltraListViewColumnBase column )
		{
			this.column = column;
			this.DirtyChildElements( false );
		}

		/// <summary>The column.</summary>
		public UltraListViewColumnBase Column { get { return this.column; } }

		/// <summary>The column is the element's context.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type && type.IsInstanceOfType( this.column ) )
				return this.column;
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>A raised button's border.</summary>
		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.RaisedSoft; } }

		/// <summary>The control colour.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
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
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The column's text, with an arrow while the items are sorted by it.</summary>
		protected override void PositionChildElements()
		{
			ArrayList existing = new ArrayList( this.ChildElements.ToArray() );
			this.ChildElements.Clear();

			string text = this.column.Text;
			UltraListView listView = this.column.Control;
			if ( null != listView && listView.SortColumn == this.column && this.column.Sorting != Sorting.None )
				text += this.column.Sorting == Sorting.Ascending ? " \u25B2" : " \u25BC";

			Rectangle rect = this.RectInsideBorders;
			TextUIElement textElement = (TextUIElement)UIElement.ExtractExistingElement( existing, typeof( TextUIElement ), true )
				?? new TextUIElement( this, string.Empty );
			textElement.Text = text;
			textElement.TextHAlign = HAlign.Left;
			textElement.TextVAlign = VAlign.Middle;
			textElement.Rect = new Rectangle( rect.Left + 3, rect.Top, Math.Max( 0, rect.Width - 3 ), rect.Height );
			this.ChildElements.Add( textElement );

			foreach ( UIElement unused in existing )
				unused.Dispose();
		}

		/// <summary>A left click sorts the items by the column.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left || null == this.column.Control )
				return false;

			this.column.Control.OnColumnHeaderClicked( this.column );
			return true;
		}
	}

	/// <summary>The header of a group: its text over a line across the list view.</summary>
	public class UltraListViewGroupHeaderUIElement : UIElement
	{
		private UltraListViewGroup group;

		/// <summary>Creates a group header element.</summary>
		public UltraListViewGroupHeaderUIElement( UIElement parent )
			: base( parent )
		{
		}

		internal void Initialize( UltraListViewGroup group )
		{
			this.group = group;
			this.DirtyChildElements( false );
		}

		/// <summary>The group.</summary>
		public UltraListViewGroup Group { get { return this.group; } }

		/// <summary>The group is the element's context.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type && type.IsInstanceOfType( this.group ) )
				return this.group;
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>The group's appearance, in the highlight colour.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.group.HasAppearance )
				this.group.Appearance.MergeData( ref appearance, ref requestedProps );
			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				appearance.ForeColor = SystemColors.HotTrack;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The group's text.</summary>
		protected override void PositionChildElements()
		{
			ArrayList existing = new ArrayList( this.ChildElements.ToArray() );
			this.ChildElements.Clear();

			Rectangle rect = this.RectInsideBorders;
			TextUIElement textElement = (TextUIElement)UIElement.ExtractExistingElement( existing, typeof( TextUIElement ), true )
				?? new TextUIElement( this, string.Empty );
			textElement.Text = this.group.Text;
			textElement.TextHAlign = HAlign.Left;
			textElement.TextVAlign = VAlign.Middle;
			textElement.Rect = new Rectangle( rect.Left + 4, rect.Top, Math.Max( 0, rect.Width - 4 ), rect.Height - 2 );
			this.ChildElements.Add( textElement );
			Infragistics.Win.Notifications.NotificationBadgeUIElement.AddBadge( this, existing, this.group.NotificationBadgeText, rect, this.group.Control.Font );

			foreach ( UIElement unused in existing )
				unused.Dispose();
		}

		/// <summary>A line under the text.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.RectInsideBorders;
			using ( Pen pen = new Pen( SystemColors.ControlDark ) )
				drawParams.Graphics.DrawLine( pen, rect.Left + 4, rect.Bottom - 2, rect.Right - 4, rect.Bottom - 2 );
		}
	}
}
