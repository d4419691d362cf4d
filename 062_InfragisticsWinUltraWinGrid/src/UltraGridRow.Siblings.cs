using System;
using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridRow
	{
		/// <summary>The row's child bands, each with the row's rows of it.</summary>
		public ChildBandsCollection ChildBands
		{
			get { return new ChildBandsCollection( this ); }
		}

		/// <summary>Whether the row is a child row (has a parent row).</summary>
		public bool HasParent()
		{
			return null != this.ParentRow;
		}

		/// <summary>Whether a row comes before this one in its collection.</summary>
		public bool HasPrevSibling( bool spanBands, bool excludeHidden )
		{
			return this.Index > 0;
		}

		/// <summary>Whether a row comes after this one in its collection.</summary>
		public bool HasNextSibling( bool spanBands, bool excludeHidden )
		{
			int index = this.Index;
			return index >= 0 && index < this.parentCollection.Count - 1;
		}

		/// <summary>The first, last, next or previous row of the row's collection; null when there is none.</summary>
		public UltraGridRow GetSibling( SiblingRow sibling, bool spanBands, bool excludeHidden, bool excludeSpecialRows )
		{
			int count = this.parentCollection.Count;
			int index = this.Index;
			switch ( sibling )
			{
				case SiblingRow.First:
					index = 0;
					break;
				case SiblingRow.Last:
					index = count - 1;
					break;
				case SiblingRow.Next:
					index++;
					break;
				default:
					index--;
					break;
			}
			return index >= 0 && index < count ? this.parentCollection[ index ] : null;
		}

		/// <summary>Removes the row's item from its list; false when the list takes no removals.</summary>
		public bool Delete( bool displayPrompt )
		{
			IList list = this.parentCollection.List;
			if ( null == this.listObject || list.IsReadOnly || list.IsFixedSize )
				return false;
			UltraGridBase grid = this.Layout.Grid;
			if ( null != grid && grid.ActiveRow == this )
				grid.ClearActiveRow();
			list.Remove( this.listObject );
			this.parentCollection.Dirty();
			this.Layout.DirtyGridElement();
			return true;
		}

		/// <summary>Lays the row out again for its content.</summary>
		public void PerformAutoSize()
		{
			this.Layout.DirtyGridElement();
		}

		/// <summary>The row's colours: the active row's and the rows' appearances of the override, then the defaults.</summary>
		public void ResolveAppearance( ref AppearanceData appearance, AppearancePropFlags requestedProps )
		{
			this.GetStyleShared( null, ref appearance, requestedProps, false, false );
		}
	}

	/// <summary>The child bands of a row.</summary>
	public class ChildBandsCollection
	{
		private UltraGridRow row;

		internal ChildBandsCollection( UltraGridRow row )
		{
			this.row = row;
		}

		/// <summary>The number of child bands.</summary>
		public int Count { get { return this.row.Band.ChildBands.Count; } }

		/// <summary>The child band at the index.</summary>
		public UltraGridChildBand this[ int index ]
		{
			get { return this.row.GetChildBand( (UltraGridBand)this.row.Band.ChildBands[ index ] ); }
		}
	}

	/// <summary>A child band of a row, with the row's rows of it.</summary>
	public partial class UltraGridChildBand
	{
		private UltraGridRow parentRow;
		private UltraGridBand band;

		internal UltraGridChildBand( UltraGridRow parentRow, UltraGridBand band )
		{
			this.parentRow = parentRow;
			this.band = band;
		}

		/// <summary>The band.</summary>
		public UltraGridBand Band { get { return this.band; } }

		/// <summary>The parent row.</summary>
		public UltraGridRow ParentRow { get { return this.parentRow; } }

		/// <summary>The parent row's rows of the band.</summary>
		public RowsCollection Rows { get { return this.parentRow.GetChildRows( this.band ); } }
	}

	public partial class RowsCollection
	{
		/// <summary>Expands the rows that have child rows, and with recursive their child rows too.</summary>
		public void ExpandAll( bool recursive )
		{
			foreach ( UltraGridRow row in this )
			{
				if ( !row.HasChild() )
					continue;
				row.Expanded = true;
				if ( !recursive )
					continue;
				foreach ( UltraGridBand childBand in row.Band.ChildBands )
					row.GetChildRows( childBand ).ExpandAll( true );
			}
		}
	}

	public partial class PreRowAreaUIElement
	{
		private UltraGridRow row;

		/// <summary>The row the area is before.</summary>
		public UltraGridRow Row
		{
			get { return null != this.row ? this.row : (UltraGridRow)this.GetContext( typeof( UltraGridRow ) ); }
		}

		/// <summary>Sets the row the area is before.</summary>
		public void Initialize( UltraGridRow row )
		{
			this.row = row;
		}
	}

	public partial class RowCellAreaUIElementBase
	{
		/// <summary>The row of the cells.</summary>
		public UltraGridRow Row
		{
			get { return (UltraGridRow)this.GetContext( typeof( UltraGridRow ) ); }
		}
	}

	/// <summary>The area where a row scroll region and a column scroll region meet: the rows shown.</summary>
	public partial class RowColRegionIntersectionUIElement : UIElement
	{
		/// <summary>Creates the element.</summary>
		public RowColRegionIntersectionUIElement( UIElement parent ) : base( parent )
		{
		}
	}
}
