using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.SupportDialogs.FilterUIProvider;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridLayout
	{
		private AddNewBox addNewBox;
		private GroupByBox groupByBox;
		private EmptyRowSettings emptyRowSettings;
		private ColScrollRegionsCollection colScrollRegions;
		private bool useFixedHeaders;
		private DefaultableBoolean noDataSourceMessageEnabled = DefaultableBoolean.Default;

		/// <summary>The box with a button per band that adds a row to it (hidden by default).</summary>
		public AddNewBox AddNewBox
		{
			get
			{
				if ( null == this.addNewBox )
					this.addNewBox = new AddNewBox( this );
				return this.addNewBox;
			}
		}

		/// <summary>The box over the rows that the columns the rows are grouped by show in.</summary>
		public GroupByBox GroupByBox
		{
			get
			{
				if ( null == this.groupByBox )
					this.groupByBox = new GroupByBox( this );
				return this.groupByBox;
			}
		}

		/// <summary>Whether empty rows fill the grid under its last row.</summary>
		public EmptyRowSettings EmptyRowSettings
		{
			get
			{
				if ( null == this.emptyRowSettings )
					this.emptyRowSettings = new EmptyRowSettings( this );
				return this.emptyRowSettings;
			}
		}

		/// <summary>The column scroll regions the grid is split into.</summary>
		public ColScrollRegionsCollection ColScrollRegions
		{
			get
			{
				if ( null == this.colScrollRegions )
					this.colScrollRegions = new ColScrollRegionsCollection( this );
				return this.colScrollRegions;
			}
		}

		/// <summary>Whether the column headers show a pin button that fixes the column on the left.</summary>
		public bool UseFixedHeaders
		{
			get { return this.useFixedHeaders; }
			set
			{
				this.useFixedHeaders = value;
				this.DirtyGridElement();
			}
		}

		/// <summary>Whether a message shows in the grid when it has no data source.</summary>
		public DefaultableBoolean NoDataSourceMessageEnabled
		{
			get { return this.noDataSourceMessageEnabled; }
			set
			{
				this.noDataSourceMessageEnabled = value;
				this.DirtyGridElement();
			}
		}
	}

	public partial class UltraGridOverride
	{
		private HeaderCheckBoxVisibility headerCheckBoxVisibility = HeaderCheckBoxVisibility.Default;
		private UltraGridFilterUIProvider filterUIProvider;
		private SupportDataErrorInfo supportDataErrorInfo = SupportDataErrorInfo.Default;
		private DefaultableBoolean noVisibleRowsMessageEnabled = DefaultableBoolean.Default;
		private DefaultableBoolean noRowsInDataSourceMessageEnabled = DefaultableBoolean.Default;

		/// <summary>When the column headers show a check box that checks every cell of the column.</summary>
		public HeaderCheckBoxVisibility HeaderCheckBoxVisibility
		{
			get { return this.headerCheckBoxVisibility; }
			set
			{
				this.headerCheckBoxVisibility = value;
				this.layout.DirtyGridElement();
			}
		}

		/// <summary>The component the filter drop-downs show through; null for the grid's own.</summary>
		public UltraGridFilterUIProvider FilterUIProvider
		{
			get { return this.filterUIProvider; }
			set { this.filterUIProvider = value; }
		}

		/// <summary>Whether the errors the rows' items give through IDataErrorInfo are shown.</summary>
		public SupportDataErrorInfo SupportDataErrorInfo
		{
			get { return this.supportDataErrorInfo; }
			set
			{
				this.supportDataErrorInfo = value;
				this.layout.DirtyGridElement();
			}
		}

		/// <summary>Whether a message shows when every row is filtered out or hidden.</summary>
		public DefaultableBoolean NoVisibleRowsMessageEnabled
		{
			get { return this.noVisibleRowsMessageEnabled; }
			set
			{
				this.noVisibleRowsMessageEnabled = value;
				this.layout.DirtyGridElement();
			}
		}

		/// <summary>Whether a message shows when the data source has no rows.</summary>
		public DefaultableBoolean NoRowsInDataSourceMessageEnabled
		{
			get { return this.noRowsInDataSourceMessageEnabled; }
			set
			{
				this.noRowsInDataSourceMessageEnabled = value;
				this.layout.DirtyGridElement();
			}
		}
	}

	/// <summary>Whether the errors that the rows' items report through IDataErrorInfo show.</summary>
	public enum SupportDataErrorInfo
	{
		/// <summary>The default: none.</summary>
		Default = 0,

		/// <summary>No errors show.</summary>
		None = 1,

		/// <summary>The rows' errors show.</summary>
		RowsOnly = 2,

		/// <summary>The cells' errors show.</summary>
		CellsOnly = 3,

		/// <summary>The rows' and the cells' errors show.</summary>
		RowsAndCells = 4,
	}

	/// <summary>The add-new box of a layout.</summary>
	public class AddNewBox
	{
		private UltraGridLayout layout;
		private bool hidden = true;

		internal AddNewBox( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		/// <summary>Whether the box is hidden (the default: yes).</summary>
		public bool Hidden
		{
			get { return this.hidden; }
			set
			{
				this.hidden = value;
				this.layout.DirtyGridElement();
			}
		}
	}

	/// <summary>The group-by box of a layout.</summary>
	public class GroupByBox
	{
		private UltraGridLayout layout;
		private bool hidden;

		internal GroupByBox( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		/// <summary>Whether the box is hidden.</summary>
		public bool Hidden
		{
			get { return this.hidden; }
			set
			{
				this.hidden = value;
				this.layout.DirtyGridElement();
			}
		}
	}

	/// <summary>The empty rows of a layout.</summary>
	public class EmptyRowSettings
	{
		private UltraGridLayout layout;
		private bool showEmptyRows;

		internal EmptyRowSettings( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		/// <summary>Whether empty rows fill the space under the last row.</summary>
		public bool ShowEmptyRows
		{
			get { return this.showEmptyRows; }
			set
			{
				this.showEmptyRows = value;
				this.layout.DirtyGridElement();
			}
		}
	}

	/// <summary>The column scroll regions of a layout: the grid's region and those split from it.</summary>
	public partial class ColScrollRegionsCollection
	{
		private UltraGridLayout layout;
		private int splits;

		internal ColScrollRegionsCollection( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		/// <summary>The number of regions.</summary>
		public int Count
		{
			get { return null != this.layout.Grid ? 1 + this.splits : 0; }
		}

		/// <summary>The region at the index.</summary>
		public ColScrollRegion this[ int index ]
		{
			get
			{
				if ( index < 0 || index >= this.Count )
					throw new ArgumentOutOfRangeException( "index" );
				return new ColScrollRegion( this.layout.Grid );
			}
		}

		/// <summary>Joins the regions back into one.</summary>
		public void Clear()
		{
			this.splits = 0;
			this.layout.DirtyGridElement();
		}

		/// <summary>Adds a region split from another, within the layout's MaxColScrollRegions.</summary>
		internal void Split()
		{
			int max = this.layout.MaxColScrollRegions;
			if ( max > 0 && this.Count >= max )
				throw new InvalidOperationException( "The grid has its most column scroll regions." );
			this.splits++;
			this.layout.DirtyGridElement();
		}
	}

	public partial class ColScrollRegion
	{
		/// <summary>Splits the region in two.</summary>
		public void Split()
		{
			this.grid.DisplayLayout.ColScrollRegions.Split();
		}
	}

	public partial class RowScrollRegion
	{
		/// <summary>Splits the region in two.</summary>
		public void Split()
		{
			this.grid.DisplayLayout.RowScrollRegions.Split();
		}
	}

	public partial class RowScrollRegionsCollection
	{
		private int splits;

		/// <summary>Joins the regions back into one.</summary>
		public void Clear()
		{
			this.splits = 0;
			this.layout.DirtyGridElement();
		}

		internal void Split()
		{
			int max = this.layout.MaxRowScrollRegions;
			if ( max > 0 && 1 + this.splits >= max )
				throw new InvalidOperationException( "The grid has its most row scroll regions." );
			this.splits++;
			this.layout.DirtyGridElement();
		}
	}

	public partial class UltraGridBand
	{
		private bool cardView;
		private GroupsCollection groups;
		private UltraGridRowEditTemplate rowEditTemplate;

		/// <summary>Whether the band's rows show as cards.</summary>
		public bool CardView
		{
			get { return this.cardView; }
			set
			{
				this.cardView = value;
				this.layout.DirtyGridElement();
			}
		}

		/// <summary>The groups the band's columns are put under.</summary>
		public GroupsCollection Groups
		{
			get
			{
				if ( null == this.groups )
					this.groups = new GroupsCollection( this );
				return this.groups;
			}
		}

		/// <summary>The template the band's rows are edited in; null for none.</summary>
		public UltraGridRowEditTemplate RowEditTemplate
		{
			get { return this.rowEditTemplate; }
			set { this.rowEditTemplate = value; }
		}
	}

	/// <summary>The groups of a band.</summary>
	public partial class GroupsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase
	{
		private UltraGridBand band;

		internal GroupsCollection( UltraGridBand band )
		{
			this.band = band;
		}

		/// <summary>False: groups are added and cleared.</summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity { get { return 2; } }

		/// <summary>The group at the index.</summary>
		public UltraGridGroup this[ int index ] { get { return (UltraGridGroup)this.GetItem( index ); } }

		/// <summary>Adds a group with the key.</summary>
		public UltraGridGroup Add( string key )
		{
			UltraGridGroup group = new UltraGridGroup( this.band, key );
			this.InternalAdd( group );
			this.band.Layout.DirtyGridElement();
			return group;
		}

		/// <summary>Removes every group; their columns belong to none.</summary>
		public void Clear()
		{
			foreach ( UltraGridColumn column in this.band.Columns )
				column.Group = null;
			this.InternalClear();
			this.band.Layout.DirtyGridElement();
		}
	}

	public partial class UltraGridColumn
	{
		private UltraGridGroup group;

		/// <summary>The group the column is under; null for none.</summary>
		public UltraGridGroup Group
		{
			get { return this.group; }
			set
			{
				this.group = value;
				this.band.Layout.DirtyGridElement();
			}
		}

		/// <summary>Whether the column's values are lists of child rows (it gives a child band).</summary>
		public bool IsChaptered
		{
			get { return typeof( IList ).IsAssignableFrom( this.DataType ) || typeof( IListSource ).IsAssignableFrom( this.DataType ); }
		}
	}

	public partial class ColumnsCollection
	{
		/// <summary>Removes the unbound columns; the bound ones stay.</summary>
		public void ClearUnbound()
		{
			for ( int i = this.Count - 1; i >= 0; i-- )
			{
				if ( !this[ i ].IsBound )
					this.InternalRemove( i );
			}
			this.band.Layout.DirtyGridElement();
		}
	}

	public partial class RowsCollection
	{
		/// <summary>Syncs the rows with the list again and repaints them.</summary>
		public void Refresh( RefreshRow action )
		{
			this.Refresh( action, false );
		}
	}

	public partial class UltraGridRow
	{
		/// <summary>The template the row is edited in: its band's; null for none.</summary>
		public UltraGridRowEditTemplate RowEditTemplateResolved
		{
			get { return this.Band.RowEditTemplate; }
		}
	}

	/// <summary>A panel a row is edited in, shown for the row in place of its cells.</summary>
	public class UltraGridRowEditTemplate : UserControl
	{
		private bool isShown;

		/// <summary>Whether the template is shown for a row.</summary>
		public bool IsShown { get { return this.isShown; } }

		/// <summary>Closes the template, keeping the row's edits.</summary>
		public void Close()
		{
			this.Close( true );
		}

		/// <summary>Closes the template; its row's edits are kept when saveChanges.</summary>
		public void Close( bool saveChanges )
		{
			if ( !this.isShown )
				return;
			if ( !saveChanges && null != this.Parent )
			{
				UltraGridBase grid = this.Parent as UltraGridBase;
				if ( null != grid && null != grid.ActiveRow )
					grid.ActiveRow.CancelUpdate();
			}
			this.isShown = false;
			this.Visible = false;
		}
	}
}
