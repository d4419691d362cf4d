using System;
using System.Collections;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A band: the rows of one list of the data source (the root list, or the list a relation of a
	/// parent band's rows leads to), with a column for each property of its items.
	/// </summary>
	public partial class UltraGridBand : KeyedSubObjectBase
	{
		private UltraGridLayout layout;
		private UltraGridBand parentBand;
		private PropertyDescriptor relation;
		private ColumnsCollection columns;
		private ArrayList childBands = new ArrayList();
		private bool hidden;
		private ColumnFiltersCollection columnFilters;
		private SummarySettingsCollection summaries;
		private BandHeader header;
		private GroupBySummaryDisplayStyle groupBySummaryDisplayStyle;
		private RowLayoutStyle rowLayoutStyle;
		private RowLayoutLabelStyle rowLayoutLabelStyle;

		internal UltraGridBand( UltraGridLayout layout, UltraGridBand parentBand, PropertyDescriptor relation, string key ) : base( key )
		{
			this.layout = layout;
			this.parentBand = parentBand;
			this.relation = relation;
		}

		/// <summary>The layout the band is in.</summary>
		public UltraGridLayout Layout { get { return this.layout; } }

		/// <summary>The band whose rows this band's rows belong to; null for the root band.</summary>
		public UltraGridBand ParentBand { get { return this.parentBand; } }

		/// <summary>The band's position in the layout's bands.</summary>
		public int Index { get { return this.layout.Bands.IndexOf( this ); } }

		/// <summary>How many bands are above this one.</summary>
		public int HierarchicalLevel
		{
			get { return null == this.parentBand ? 0 : this.parentBand.HierarchicalLevel + 1; }
		}

		/// <summary>The columns, in the order of the list's properties.</summary>
		public ColumnsCollection Columns
		{
			get
			{
				if ( null == this.columns )
					this.columns = new ColumnsCollection( this );
				return this.columns;
			}
		}

		/// <summary>Whether the band's rows are hidden.</summary>
		public bool Hidden
		{
			get { return this.hidden; }
			set
			{
				this.hidden = value;
				this.layout.DirtyGridElement();
			}
		}

		/// <summary>The filters of the columns; rows that fail them are hidden.</summary>
		public ColumnFiltersCollection ColumnFilters
		{
			get
			{
				if ( null == this.columnFilters )
					this.columnFilters = new ColumnFiltersCollection( this );
				return this.columnFilters;
			}
		}

		/// <summary>The summaries shown in the footers of the band's rows.</summary>
		public SummarySettingsCollection Summaries
		{
			get
			{
				if ( null == this.summaries )
					this.summaries = new SummarySettingsCollection( this );
				return this.summaries;
			}
		}

		/// <summary>The band's header (shown above its column headers).</summary>
		public BandHeader Header
		{
			get
			{
				if ( null == this.header )
					this.header = new BandHeader( this );
				return this.header;
			}
		}

		/// <summary>How the summaries of a group-by row are shown.</summary>
		public GroupBySummaryDisplayStyle GroupBySummaryDisplayStyle
		{
			get { return this.groupBySummaryDisplayStyle; }
			set { this.groupBySummaryDisplayStyle = value; }
		}

		/// <summary>GroupBySummaryDisplayStyle, with Default as Text.</summary>
		public GroupBySummaryDisplayStyle GroupBySummaryDisplayStyleResolved
		{
			get { return GroupBySummaryDisplayStyle.Default == this.groupBySummaryDisplayStyle ? GroupBySummaryDisplayStyle.Text : this.groupBySummaryDisplayStyle; }
		}

		/// <summary>How the band's cells are laid out (None: one line of columns).</summary>
		public RowLayoutStyle RowLayoutStyle
		{
			get { return this.rowLayoutStyle; }
			set { this.rowLayoutStyle = value; }
		}

		/// <summary>Where the column labels go in a row layout.</summary>
		public RowLayoutLabelStyle RowLayoutLabelStyle
		{
			get { return this.rowLayoutLabelStyle; }
			set { this.rowLayoutLabelStyle = value; }
		}

		/// <summary>
		/// The width of the band's rows from the origin on: the cells, with the row selector from
		/// RowSelector, and with the indent left of it too from PreRowArea.
		/// </summary>
		public int GetExtent( BandOrigin origin )
		{
			int extent = 0;
			foreach ( UltraGridColumn column in this.GetOrderedVisibleColumns() )
				extent += column.Width;
			if ( BandOrigin.RowCellArea == origin )
				return extent;

			if ( this.layout.Override.RowSelectors != DefaultableBoolean.False )
				extent += UltraGridUIElement.RowSelectorWidth;
			if ( BandOrigin.RowSelector == origin )
				return extent;

			extent += this.HierarchicalLevel * UltraGridUIElement.Indent;
			if ( this.layout.Bands.Count > 1 )
				extent += UltraGridUIElement.Indent;
			return extent;
		}

		internal PropertyDescriptor Relation { get { return this.relation; } }

		internal IList ChildBands { get { return this.childBands; } }

		/// <summary>The visible columns in their header positions.</summary>
		internal UltraGridColumn[] GetOrderedVisibleColumns()
		{
			ArrayList list = new ArrayList();
			foreach ( UltraGridColumn column in this.Columns )
			{
				if ( !column.Hidden )
					list.Add( column );
			}
			list.Sort( new VisiblePositionComparer() );
			return (UltraGridColumn[])list.ToArray( typeof( UltraGridColumn ) );
		}

		/// <summary>The column the rows are sorted by, else null.</summary>
		internal UltraGridColumn SortedColumn
		{
			get
			{
				foreach ( UltraGridColumn column in this.Columns )
				{
					if ( column.SortIndicator != SortIndicator.None )
						return column;
				}
				return null;
			}
		}

		private class VisiblePositionComparer : IComparer
		{
			public int Compare( object x, object y )
			{
				UltraGridColumn a = (UltraGridColumn)x;
				UltraGridColumn b = (UltraGridColumn)y;
				// Columns of groups follow their groups' order.
				int result = ( null != a.Group ? a.Group.Header.VisiblePosition : -1 ).CompareTo( null != b.Group ? b.Group.Header.VisiblePosition : -1 );
				if ( 0 == result )
					result = a.Header.VisiblePosition.CompareTo( b.Header.VisiblePosition );
				return 0 != result ? result : a.Index.CompareTo( b.Index );
			}
		}
	}
}
