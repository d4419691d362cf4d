using System;
using System.Collections;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The kind of item whose selection or position changes.</summary>
	public enum SelectChange
	{
		/// <summary>Rows.</summary>
		Row = 0,
		/// <summary>Cells.</summary>
		Cell = 1,
		/// <summary>Columns (their headers).</summary>
		Column = 2,
		/// <summary>Groups (their headers).</summary>
		Group = 3,
	}

	/// <summary>Where a dragged item goes relative to the item it is dropped on.</summary>
	public enum DropLocation
	{
		/// <summary>Nowhere yet.</summary>
		None = 0,
		/// <summary>Before the item.</summary>
		Before = 1,
		/// <summary>After the item.</summary>
		After = 2,
	}

	/// <summary>An item of the grid that can be selected and dragged: a header, a row or a cell.</summary>
	public abstract class GridItemBase : SubObjectBase
	{
		/// <summary>The kind of item, as selection changes name it.</summary>
		internal abstract SelectChange SelectChangeType { get; }
	}

	public abstract partial class HeaderBase
	{
		/// <summary>Whether this is a group's header.</summary>
		internal bool IsGroup { get { return null != this.Group && null == this.Column; } }

		/// <summary>A group header's kind is Group, every other header's Column.</summary>
		internal override SelectChange SelectChangeType
		{
			get { return this.IsGroup ? SelectChange.Group : SelectChange.Column; }
		}
	}

	/// <summary>A position of a header among its band's headers.</summary>
	internal class PositionInfo
	{
		/// <summary>The visible position.</summary>
		internal short VisiblePos;
	}

	/// <summary>The headers of a band in their visible order.</summary>
	public class HeadersCollection : SubObjectsCollectionBase
	{
		internal HeadersCollection( ICollection headers )
		{
			foreach ( HeaderBase header in headers )
				this.InternalAdd( header );
		}

		/// <summary>True: the headers follow the band's columns and groups.</summary>
		public override bool IsReadOnly { get { return true; } }

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity { get { return 10; } }

		/// <summary>The header at the index.</summary>
		public HeaderBase this[ int index ] { get { return (HeaderBase)this.GetItem( index ); } }
	}

	/// <summary>The item a dragged header is over and which side of it the header would go.</summary>
	internal class DropLocationInfo
	{
		private GridItemBase gridItem;
		private DropLocation dropLocation = DropLocation.None;

		internal DropLocationInfo( GridItemBase gridItem )
		{
			this.gridItem = gridItem;
		}

		/// <summary>The item under the mouse.</summary>
		internal GridItemBase GridItem { get { return this.gridItem; } }

		/// <summary>Before or after the item.</summary>
		internal DropLocation DropLocation
		{
			get { return this.dropLocation; }
			set { this.dropLocation = value; }
		}

		/// <summary>Whether the item is a column header.</summary>
		internal bool IsDropTargetColumn { get { return this.gridItem is ColumnHeader; } }

		/// <summary>Whether the item is a group header.</summary>
		internal bool IsDropTargetGroup { get { return this.gridItem is GroupHeader; } }

		/// <summary>The group header of the item: the group header itself, or the header of a column's group.</summary>
		internal GroupHeader GroupHeader
		{
			get
			{
				if ( this.gridItem is GroupHeader )
					return (GroupHeader)this.gridItem;
				ColumnHeader columnHeader = this.gridItem as ColumnHeader;
				if ( null != columnHeader && null != columnHeader.Column.Group )
					return columnHeader.Column.Group.Header;
				return null;
			}
		}
	}

	/// <summary>
	/// What a header drag does: which headers are dragged (BeginDrag), whether a drop target takes
	/// them (IsDropValid) and the move itself (Drop).
	/// </summary>
	internal abstract class DragStrategy
	{
		protected UltraGridBand band;
		protected UltraGrid grid;
		protected Selected selected;
		protected ArrayList dragItems = new ArrayList();
		protected ColScrollRegion csr;
		protected bool sameCSR;

		protected DragStrategy( UltraGridBand band, UltraGrid grid, Selected selected )
		{
			this.band = band;
			this.grid = grid;
			this.selected = selected;
		}

		internal abstract bool BeginDrag( HeaderBase headerItem );

		internal abstract bool IsDropValid( Point mouseLoc, DropLocationInfo dropLocationInfo, Rectangle itemBounds );

		internal abstract bool Drop( Point point, DropLocationInfo dropLocationInfo, Rectangle itemBounds );

		internal abstract bool CreateDragItemsList( HeaderBase headerItem );

		protected abstract bool IsGridItemValid( GridItemBase gridItem );

		/// <summary>The number of dragged headers.</summary>
		internal int GetItemCount()
		{
			return this.dragItems.Count;
		}

		/// <summary>Sets the drop location: before the item when the point is on its left half, else after it.</summary>
		internal void GetDropLocation( DropLocationInfo dropLocationInfo, Point mouseLoc, Rectangle itemBounds )
		{
			dropLocationInfo.DropLocation = mouseLoc.X < itemBounds.Left + itemBounds.Width / 2 ? DropLocation.Before : DropLocation.After;
		}

		/// <summary>Whether every dragged header keeps its visible position in the new order.</summary>
		internal bool CompareVisiblePositions( ArrayList orderedHeaders, ArrayList draggedHeaders )
		{
			ArrayList current = this.band.GetOrderedGroupHeadersClone();
			foreach ( object header in draggedHeaders )
			{
				if ( orderedHeaders.IndexOf( header ) != current.IndexOf( header ) )
					return false;
			}
			return true;
		}

		/// <summary>The visible position the header takes in the new order.</summary>
		internal int GetNewVisiblePos( HeaderBase header, ArrayList orderedHeaders )
		{
			return orderedHeaders.IndexOf( header );
		}

		/// <summary>Marks the band's layout as making the prototypes of a move (their changes don't repaint the grid).</summary>
		internal void SetInBeforePosChanged( bool value )
		{
			this.band.Layout.InBeforePosChanged = value;
		}

		/// <summary>The headers of the groups.</summary>
		internal static GroupHeader[] ToGroupHeaderArray( object[] groups )
		{
			if ( null == groups )
				return null;
			GroupHeader[] headers = new GroupHeader[ groups.Length ];
			for ( int i = 0; i < groups.Length; i++ )
				headers[ i ] = ( (UltraGridGroup)groups[ i ] ).Header;
			return headers;
		}

		/// <summary>The headers of the groups.</summary>
		internal static HeaderBase[] ToHeaderArray( GroupsCollection groups )
		{
			return ToGroupHeaderArray( groups.All );
		}
	}
}
