using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Olap;
using Infragistics.Shared;
using Infragistics.Win.UltraWinPivotGrid.Data;
using Infragistics.Win.UltraWinPivotGrid.Internal;
using Infragistics.Win.UltraWinPivotGrid.UIElements;

namespace Infragistics.Win.UltraWinPivotGrid
{
	/// <summary>
	/// A pivot table over an OLAP data source: the drop areas of the filters, measures, columns
	/// and rows, the column and row headers of the result's axes (an expandable member shows an
	/// expansion indicator that drills it down or up) and the result cells. A click on a column
	/// header sorts the rows by its values when ColumnHeaderClickAction says so.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraPivotGrid : UltraControlBase
	{
		private UltraPivotGridUIElement controlElement;
		private OlapDataSource olapData;
		private OlapDataView dataView;
		private Metrics metrics;
		private ScrollManager scrollManager;
		private AppearanceManager appearanceManager;
		private PivotGridRowsCollection rows;
		private PivotGridColumnsCollection columns = new PivotGridColumnsCollection();
		private SortedColumnsCollection sortedColumns = new SortedColumnsCollection();
		private PivotGridSelection selection = new PivotGridSelection();
		private AppearanceHolder appearanceHolder;
		private ColumnHeaderClickAction columnHeaderClickAction = ColumnHeaderClickAction.SortColumn;
		private IFormatProvider formatProvider;
		private FilterSelector.FilterSelector filterSelector;
		private AppearanceBase filterSelectorAppearance;
		private bool showBusyIndicator = true;
		private FilterDropArea filterDropArea;

		/// <summary>Occurs after the data source ended a change and the grid shows its new result.</summary>
		public event EventHandler<DataSourceChangedEventArgs> DataSourceChanged;

		/// <summary>Occurs when the data source failed a change.</summary>
		public event EventHandler<DataSourceErrorEventArgs> DataSourceError;

		/// <summary>Creates an empty pivot grid.</summary>
		public UltraPivotGrid()
		{
			this.SetStyle( ControlStyles.ResizeRedraw | ControlStyles.Selectable, true );
			this.rows = new PivotGridRowsCollection( this );
			this.metrics = new Metrics( this );
			this.scrollManager = new ScrollManager( this );
			this.appearanceManager = new AppearanceManager( this );
			this.UseServerFormat = true;
			this.filterDropArea = new FilterDropArea( this );
		}

		#region Data source

		/// <summary>
		/// Shows the data source (initializing it and querying its first result unless that was
		/// asked for already); null shows nothing.
		/// </summary>
		public void SetDataSource( OlapDataSource dataSource )
		{
			if ( this.dataView != null )
				this.dataView.Dispose();

			this.olapData = dataSource;
			this.dataView = dataSource == null ? null : new OlapDataView( this, dataSource );
			this.metrics.Dirty();
			this.filterDropArea.SyncWithDataSource( dataSource );
			if ( this.dataView != null )
				this.dataView.Initialize();
			this.DirtyChildElements();
		}

		/// <summary>The data source shown.</summary>
		[Browsable( false )]
		public OlapDataSource DataSource { get { return this.olapData; } }

		internal OlapDataSource OlapData { get { return this.olapData; } }

		internal OlapDataView DataView { get { return this.dataView; } }

		internal void OnDataSourceChanging( object sender, DataSourceChangeType changeType )
		{
		}

		internal void OnDataSourceChanged( DataSourceChangeType changeType )
		{
			this.rows.Locked = false;
			this.columns.Locked = false;
			if ( this.dataView == null )
				return;

			this.dataView.ResetSizeAndPositionInfo();
			this.metrics.OnDataSourceChanged( changeType );
			this.filterDropArea.SyncWithDataSource( this.olapData );
			this.DirtyChildElements();

			var handler = this.DataSourceChanged;
			if ( handler != null )
				handler( this, new DataSourceChangedEventArgs( changeType ) );
		}

		internal void OnDataSourceError( string reason, Exception exception )
		{
			this.rows.Locked = false;
			this.columns.Locked = false;
			this.DirtyChildElements();

			var handler = this.DataSourceError;
			if ( handler != null )
				handler( this, new DataSourceErrorEventArgs( reason, exception ) );
		}

		/// <summary>
		/// Rows and columns follow the new table view; the metrics are measured again.
		/// </summary>
		internal void CacheProperties()
		{
			this.metrics.DirtyIdealColumnWidth( null );
		}

		#endregion Data source

		#region Layout helpers

		internal Metrics Metrics { get { return this.metrics; } }

		internal ScrollManager ScrollManager { get { return this.scrollManager; } }

		internal AppearanceManager AppearanceManager { get { return this.appearanceManager; } }

		internal bool IsDesignMode { get { return this.DesignMode; } }

		internal bool AreTouchMetricsEnabled { get { return false; } }

		internal int AdjustForTouchMode( int value )
		{
			return value;
		}

		#endregion Layout helpers

		#region Rows and columns

		/// <summary>The rows shown, one per leaf row header.</summary>
		[Browsable( false )]
		public PivotGridRowsCollection Rows
		{
			get { return this.dataView != null && this.dataView.TempRows != null ? this.dataView.TempRows : this.rows; }
		}

		/// <summary>The columns shown, one per leaf column header.</summary>
		[Browsable( false )]
		public PivotGridColumnsCollection Columns
		{
			get { return this.dataView != null && this.dataView.TempColumns != null ? this.dataView.TempColumns : this.columns; }
		}

		/// <summary>The columns the rows are sorted by.</summary>
		[Browsable( false )]
		public SortedColumnsCollection SortedColumns { get { return this.sortedColumns; } }

		/// <summary>The selected cells, columns and rows.</summary>
		[Browsable( false )]
		public PivotGridSelection Selection { get { return this.selection; } }

		/// <summary>The active cell; null for none.</summary>
		[Browsable( false )]
		[DefaultValue( null )]
		public object ActiveCell { get; set; }

		/// <summary>What a click on a column header does.</summary>
		[DefaultValue( ColumnHeaderClickAction.SortColumn )]
		public ColumnHeaderClickAction ColumnHeaderClickAction
		{
			get { return this.columnHeaderClickAction; }
			set { this.columnHeaderClickAction = value; }
		}

		/// <summary>The format of the cell values when the server's format is not used.</summary>
		[DefaultValue( null )]
		public IFormatProvider FormatProvider
		{
			get { return this.formatProvider; }
			set { this.formatProvider = value; this.metrics.Dirty(); this.DirtyChildElements(); }
		}

		/// <summary>Shows the formatted values the data source gives.</summary>
		[DefaultValue( true )]
		public bool UseServerFormat { get; set; }

		/// <summary>Kept for the designer code; the grid always caches its measures.</summary>
		[DefaultValue( false )]
		public bool PropertyCachingEnabled { get; set; }

		/// <summary>
		/// A click on the column's header: sorts the rows by the column, ascending first, then the
		/// other way on each further click.
		/// </summary>
		internal void OnColumnHeaderClicked( int columnIndex )
		{
			if ( this.columnHeaderClickAction != ColumnHeaderClickAction.SortColumn || this.dataView == null || columnIndex >= this.Columns.Count )
				return;

			string key = this.Columns[ columnIndex ].Key;
			ListSortDirection direction;
			bool sorted = this.sortedColumns.TryGetDirection( key, out direction );
			this.sortedColumns.SetSort( key, sorted && direction == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending );
			this.dataView.DirtySort();
			this.dataView.ResetSizeAndPositionInfo();
			this.DirtyChildElements();
		}

		#endregion Rows and columns

		#region Drop areas

		/// <summary>The images of the grid's pieces.</summary>
		internal enum StockImages
		{
			Filter,
		}

		/// <summary>The drop area of the filter hierarchies.</summary>
		[Browsable( false )]
		public FilterDropArea FilterDropArea { get { return this.filterDropArea; } }

		#endregion Drop areas

		#region Filter selector

		/// <summary>
		/// Drops the filter selector of the item's hierarchy down under the item (bounds in the
		/// grid's coordinates): its members, checked when the filter keeps them.
		/// </summary>
		internal void ShowFilterSelector( PivotGridDropAreaFilterableItem item, Rectangle itemBounds )
		{
			if ( item == null || this.olapData == null || this.IsUILocked )
				return;

			if ( this.filterSelector == null )
				this.filterSelector = new FilterSelector.FilterSelector();

			Size size = PivotGridDropAreaFilterableItem.DROP_DOWN_SIZE;
			if ( !this.filterSelector.Initialize( this, this.olapData, item, size ) )
				return;

			Rectangle screenBounds = this.RectangleToScreen( itemBounds );
			DropDownManager.DropDown( this, this.filterSelector, this, delegate { this.filterSelector.Dereference(); }, screenBounds, size, new Point( screenBounds.Left, screenBounds.Bottom ), true );
		}

		/// <summary>The filter selector last dropped down; null before the first.</summary>
		internal FilterSelector.FilterSelector FilterSelector { get { return this.filterSelector; } }

		/// <summary>The appearance of the filter selector's panel and tree.</summary>
		public AppearanceBase FilterSelectorAppearance
		{
			get
			{
				if ( this.filterSelectorAppearance == null )
					this.filterSelectorAppearance = new Appearance();
				return this.filterSelectorAppearance;
			}
			set { this.filterSelectorAppearance = value; }
		}

		internal bool ShouldSerializeFilterSelectorAppearance()
		{
			return this.filterSelectorAppearance != null && this.filterSelectorAppearance.ShouldSerialize();
		}

		/// <summary>Shows a busy indicator while the filter selector loads its members.</summary>
		[DefaultValue( true )]
		public bool ShowBusyIndicator
		{
			get { return this.showBusyIndicator; }
			set { this.showBusyIndicator = value; }
		}

		/// <summary>True while the data source initializes or a change of it is pending.</summary>
		internal bool IsUILocked
		{
			get { return this.dataView != null && this.dataView.IsLocked; }
		}

		internal void RaiseKeyDown( KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Escape )
				DropDownManager.CloseDropDown( this );
			this.OnKeyDown( e );
		}

		internal static Form FindForm( Control control )
		{
			return control == null ? null : control.FindForm();
		}

		#endregion Filter selector

		#region Appearance

		/// <summary>The appearance of the grid (headers and cells take its font and colours).</summary>
		public AppearanceBase Appearance
		{
			get { return this.GetAppearanceHolder().Appearance; }
			set { this.GetAppearanceHolder().Appearance = value; this.metrics.Dirty(); this.DirtyChildElements(); }
		}

		/// <summary>True when the grid has an appearance.</summary>
		[Browsable( false )]
		public bool HasAppearance { get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; } }

		private AppearanceHolder GetAppearanceHolder()
		{
			if ( null == this.appearanceHolder )
			{
				this.appearanceHolder = new AppearanceHolder();
				this.appearanceHolder.SubObjectPropChanged += delegate( PropChangeInfo propChange ) { this.metrics.Dirty(); this.DirtyChildElements(); };
			}
			return this.appearanceHolder;
		}

		#endregion Appearance

		#region UI element

		/// <summary>The element of the control.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.UIElement; }
		}

		/// <summary>The element that draws the pivot grid.</summary>
		[Browsable( false )]
		public UltraPivotGridUIElement UIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new UltraPivotGridUIElement( this );
				return this.controlElement;
			}
		}

		internal UltraPivotGridUIElement ControlElement { get { return this.UIElement; } }

		internal void DirtyChildElements()
		{
			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements( true );
			this.Invalidate();
		}

		/// <summary>Lays the headers and cells out again at the new size.</summary>
		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );
			this.scrollManager.Dirty();
			this.DirtyChildElements();
		}

		/// <summary>Measures again in the new font.</summary>
		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );
			this.metrics.Dirty();
			this.DirtyChildElements();
		}

		/// <summary>The wheel scrolls the rows (or the columns when the rows all show).</summary>
		protected override void OnMouseWheel( MouseEventArgs e )
		{
			base.OnMouseWheel( e );
			this.scrollManager.OnMouseWheel( new HandledMouseEventArgs( e.Button, e.Clicks, e.X, e.Y, e.Delta ) );
		}

		/// <summary>Lets go of the data view.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && this.dataView != null )
			{
				this.dataView.Dispose();
				this.dataView = null;
			}
			base.Dispose( disposing );
		}

		#endregion UI element
	}
}
