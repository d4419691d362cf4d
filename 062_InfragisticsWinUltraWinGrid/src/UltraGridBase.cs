using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The base of the grid controls: binds to a <see cref="DataSource"/> and <see cref="DataMember"/>
	/// (a DataTable or DataView, a DataSet's table with its relations as child bands, or any IList),
	/// makes the layout's bands and columns from the list's properties, raises
	/// <see cref="InitializeLayout"/> and <see cref="InitializeRow"/>, and shows the rows through the
	/// UI element layer: a header line over each island of a band's rows, the rows with their row
	/// selectors and cells, and an expansion indicator on rows with child rows.
	/// </summary>
	public abstract partial class UltraGridBase : UltraControlBase, ISupportInitialize, ISelectionManager
	{
		internal const int MaxBandDepth = 100;

		private object dataSource;
		private string dataMember = string.Empty;
		private UltraGridLayout layout;
		private RowsCollection rows;
		private Selected selected;
		private UltraGridRow activeRow;
		private UltraGridCell activeCell;
		private UltraGridUIElement gridElement;
		private BindingContext ownBindingContext;
		private CurrencyManager currencyManager;
		private bool initializing;
		private bool binding;
		private ArrayList rowCollections = new ArrayList();
		private int firstVisibleItem;
		private GridKeyActionMappings keyActionMappings;
		private RowScrollRegion rowScrollRegion;
		private ColScrollRegion colScrollRegion;

		/// <summary>Raised when the grid has made its layout for the data source.</summary>
		public event InitializeLayoutEventHandler InitializeLayout;

		/// <summary>Raised for each row made for a list item, and when its item's values change.</summary>
		public event InitializeRowEventHandler InitializeRow;

		/// <summary>Creates the grid.</summary>
		protected UltraGridBase()
		{
			this.SetStyle( ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true );
			this.BackColor = SystemColors.Window;
		}

		#region Binding

		/// <summary>The data the grid shows.</summary>
		[DefaultValue( null )]
		[AttributeProvider( typeof( IListSource ) )]
		public object DataSource
		{
			get { return this.dataSource; }
			set { this.SetDataBinding( value, this.dataMember ); }
		}

		/// <summary>The list of the data source the grid shows (a table name of a DataSet).</summary>
		[DefaultValue( "" )]
		public string DataMember
		{
			get { return this.dataMember; }
			set { this.SetDataBinding( this.dataSource, value ); }
		}

		/// <summary>Binds the grid to the data source's list.</summary>
		public void SetDataBinding( object dataSource, string dataMember )
		{
			this.dataSource = dataSource;
			this.dataMember = null != dataMember ? dataMember : string.Empty;
			this.Bind();
		}

		/// <summary>The layout: bands, columns and override settings.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public UltraGridLayout DisplayLayout
		{
			get
			{
				if ( null == this.layout )
				{
					this.layout = this.CreateLayout();
					this.layout.InitGrid( this );
				}
				return this.layout;
			}
		}

		/// <summary>Makes the grid's display layout.</summary>
		protected virtual UltraGridLayout CreateLayout()
		{
			return new UltraGridLayout();
		}

		/// <summary>The rows of the root band.</summary>
		[Browsable( false )]
		public RowsCollection Rows
		{
			get
			{
				if ( null == this.rows )
				{
					UltraGridBand band = new UltraGridBand( this.DisplayLayout, null, null, string.Empty );
					this.rows = new RowsCollection( band, null, new ArrayList() );
				}
				return this.rows;
			}
		}

		/// <summary>What is selected.</summary>
		[Browsable( false )]
		public Selected Selected
		{
			get
			{
				if ( null == this.selected )
					this.selected = new Selected();
				return this.selected;
			}
		}

		void ISupportInitialize.BeginInit()
		{
			this.initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			this.initializing = false;
			this.Bind();
		}

		/// <summary>Binds again in the new binding context.</summary>
		protected override void OnBindingContextChanged( EventArgs e )
		{
			base.OnBindingContextChanged( e );
			this.Bind();
		}

		private void Bind()
		{
			// Reading the binding context while binding may raise BindingContextChanged again.
			if ( this.initializing || this.binding )
				return;
			this.binding = true;
			try
			{
				this.BindCore();
			}
			finally
			{
				this.binding = false;
			}
		}

		private void BindCore()
		{

			this.ExitEditMode( false );
			this.activeRow = null;
			this.activeCell = null;
			this.OnActiveRowCleared( false );
			this.firstVisibleItem = 0;
			foreach ( UltraGridRow row in new ArrayList( this.Selected.Rows ) )
				row.Selected = false;

			UltraGridLayout layout = this.DisplayLayout;
			foreach ( RowsCollection old in this.rowCollections )
				old.Detach();
			this.rowCollections.Clear();
			this.rows = null;
			if ( null != this.currencyManager )
				this.currencyManager.PositionChanged -= new EventHandler( this.OnCurrencyManagerPositionChanged );
			this.currencyManager = null;

			// With no data source the layout keeps its bands and columns (no rows show).
			IList list = this.ResolveList();
			if ( null != list )
			{
				layout.Bands.InternalClearBands();
				UltraGridBand band = new UltraGridBand( layout, null, null, this.ResolvedMemberName( list ) );
				layout.Bands.InternalAddBand( band );
				this.BuildBand( band, list, new PropertyDescriptor[ 0 ] );

				// The rows are there for InitializeLayout's handlers (a canvas selects the first row).
				this.rows = new RowsCollection( band, null, list );

				this.FireInitializeLayout( new InitializeLayoutEventArgs( layout ) );
			}
			this.DirtyGridElement();
			this.OnDataSourceInitialized();
		}

		private IList ResolveList()
		{
			if ( null == this.dataSource )
				return null;

			string member = this.dataMember;
			IListSource listSource = this.dataSource as IListSource;
			if ( member.Length == 0 && null != listSource && listSource.ContainsListCollection )
			{
				// A data set without a member shows its first table.
				ITypedList lists = listSource.GetList() as ITypedList;
				PropertyDescriptorCollection props = null != lists ? lists.GetItemProperties( null ) : null;
				if ( null == props || 0 == props.Count )
					return null;
				member = props[ 0 ].Name;
			}

			BindingContext context = this.BindingContext;
			if ( null == context )
			{
				if ( null == this.ownBindingContext )
					this.ownBindingContext = new BindingContext();
				context = this.ownBindingContext;
			}

			this.currencyManager = context[ this.dataSource, member ] as CurrencyManager;
			if ( null == this.currencyManager )
				return null;
			this.currencyManager.PositionChanged += new EventHandler( this.OnCurrencyManagerPositionChanged );
			return this.currencyManager.List;
		}

		/// <summary>The binding's position moved: a grid that syncs with it activates the root row of its item.</summary>
		private void OnCurrencyManagerPositionChanged( object sender, EventArgs e )
		{
			if ( !this.SyncsWithCurrencyManager || null == this.rows )
				return;
			foreach ( UltraGridRow row in this.rows )
			{
				if ( row.ListIndex == this.currencyManager.Position )
				{
					this.ActiveRow = row;
					return;
				}
			}
		}

		private bool SyncsWithCurrencyManager
		{
			get { return this is UltraGrid && ( (UltraGrid)this ).SyncWithCurrencyManager && null != this.currencyManager; }
		}

		private string ResolvedMemberName( IList list )
		{
			if ( this.dataMember.Length > 0 )
				return this.dataMember;
			ITypedList typed = list as ITypedList;
			return null != typed ? typed.GetListName( null ) : list.GetType().Name;
		}

		private void BuildBand( UltraGridBand band, IList rootList, PropertyDescriptor[] accessors )
		{
			foreach ( PropertyDescriptor property in GetItemProperties( rootList, accessors ) )
			{
				if ( IsListProperty( property ) )
				{
					if ( accessors.Length + 1 >= band.Layout.MaxBandDepth )
						continue;

					UltraGridBand child = new UltraGridBand( band.Layout, band, property, property.Name );
					band.Layout.Bands.InternalAddBand( child );
					band.ChildBands.Add( child );

					PropertyDescriptor[] childAccessors = new PropertyDescriptor[ accessors.Length + 1 ];
					accessors.CopyTo( childAccessors, 0 );
					childAccessors[ accessors.Length ] = property;
					this.BuildBand( child, rootList, childAccessors );
				}
				else
					band.Columns.InternalAddColumn( new UltraGridColumn( band, property ) );
			}
		}

		private static bool IsListProperty( PropertyDescriptor property )
		{
			Type type = property.PropertyType;
			return ( typeof( IList ).IsAssignableFrom( type ) || typeof( IListSource ).IsAssignableFrom( type ) ) && !type.IsArray;
		}

		private static PropertyDescriptorCollection GetItemProperties( IList rootList, PropertyDescriptor[] accessors )
		{
			ITypedList typed = rootList as ITypedList;
			if ( null != typed )
				return typed.GetItemProperties( accessors.Length > 0 ? accessors : null );

			if ( 0 == accessors.Length && rootList.Count > 0 && null != rootList[ 0 ] )
				return TypeDescriptor.GetProperties( rootList[ 0 ] );

			Type listType = accessors.Length > 0 ? accessors[ accessors.Length - 1 ].PropertyType : rootList.GetType();
			return TypeDescriptor.GetProperties( GetListItemType( listType ) );
		}

		private static Type GetListItemType( Type listType )
		{
			if ( listType.IsArray )
				return listType.GetElementType();
			foreach ( System.Reflection.PropertyInfo property in listType.GetProperties() )
			{
				System.Reflection.ParameterInfo[] parameters = property.GetIndexParameters();
				if ( property.Name == "Item" && 1 == parameters.Length && parameters[ 0 ].ParameterType == typeof( int ) )
					return property.PropertyType;
			}
			return typeof( object );
		}

		internal void RegisterRows( RowsCollection rows )
		{
			this.rowCollections.Add( rows );
		}

		internal void FireInitializeRow( UltraGridRow row, bool reInitialize )
		{
			this.FireInitializeRow( new InitializeRowEventArgs( row, reInitialize ) );
		}

		/// <summary>Raises <see cref="InitializeLayout"/>.</summary>
		protected internal virtual void FireInitializeLayout( InitializeLayoutEventArgs e )
		{
			InitializeLayoutEventHandler handler = this.InitializeLayout;
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>Raises <see cref="InitializeRow"/>.</summary>
		protected internal virtual void FireInitializeRow( InitializeRowEventArgs e )
		{
			InitializeRowEventHandler handler = this.InitializeRow;
			if ( null != handler )
				handler( this, e );
		}

		internal void OnFiltersChanged( UltraGridBand band )
		{
			if ( null != this.activeRow && this.activeRow.IsFilteredOut )
				this.ClearActiveRow();
			this.firstVisibleItem = 0;
			this.DirtyGridElement();
		}

		internal void OnSortChanged( UltraGridBand band )
		{
			foreach ( RowsCollection rows in this.rowCollections )
			{
				if ( rows.Band == band )
					rows.Dirty();
			}
			this.DirtyGridElement();
		}

		#endregion Binding

		#region Active row and cell

		/// <summary>The active row. Leaving a row ends its cell edit and writes its changes to the data source.</summary>
		[Browsable( false )]
		public UltraGridRow ActiveRow
		{
			get { return this.activeRow; }
			set { this.SetActiveRow( value, true ); }
		}

		/// <summary>Makes the row the active row; OnActiveRowChange is told of it when notify.</summary>
		internal void SetActiveRow( UltraGridRow value, bool notify )
		{
			if ( value == this.activeRow )
				return;
			if ( !this.ExitEditMode( true ) )
				return;

			if ( null != this.activeRow )
				this.activeRow.Update();
			this.activeRow = value;
			if ( null != this.activeCell && this.activeCell.Row != value )
				this.activeCell = null;
			// A root row of a grid that syncs with the binding moves the binding's position to its item.
			if ( null != value && value.ParentCollection == this.rows && value.ListIndex >= 0 && this.SyncsWithCurrencyManager )
				this.currencyManager.Position = value.ListIndex;
			this.Invalidate();
			if ( notify )
				this.OnActiveRowChange( value, true );
			this.OnActiveRowChanged();
			this.OnAfterRowActivate();
		}

		/// <summary>The active cell; setting it activates its row.</summary>
		[Browsable( false )]
		public UltraGridCell ActiveCell
		{
			get { return this.activeCell; }
			set
			{
				if ( value == this.activeCell )
					return;
				if ( !this.ExitEditMode( true ) )
					return;
				this.ActiveRow = null != value ? value.Row : this.activeRow;
				if ( null != value && this.activeRow != value.Row )
					return;
				this.activeCell = value;
				this.Invalidate();
			}
		}

		internal void ClearActiveRow()
		{
			this.ExitEditMode( false );
			this.activeRow = null;
			this.activeCell = null;
			this.OnActiveRowCleared( false );
		}

		#endregion Active row and cell

		#region Keys

		/// <summary>The keys the grid maps to its actions in its states.</summary>
		[Browsable( false )]
		public GridKeyActionMappings KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new GridKeyActionMappings();
				return this.keyActionMappings;
			}
		}

		/// <summary>The grid's state the key mappings are matched against.</summary>
		[Browsable( false )]
		public UltraGridState CurrentState
		{
			get
			{
				UltraGridState state = 0;
				UltraGridRow row = this.activeRow;
				if ( null == row )
					return state;

				state |= UltraGridState.Row;
				if ( row.IsFilterRow )
					state |= UltraGridState.FilterRow;
				if ( row.IsAddRow )
					state |= UltraGridState.AddRow;
				if ( row.HasChild() )
					state |= UltraGridState.RowExpandable;
				if ( row.Expanded )
					state |= UltraGridState.RowExpanded;
				if ( row.DataChanged || ( this.IsInEditMode && this.EditBox.Text != this.activeCell.Text ) )
					state |= UltraGridState.RowDirty;
				if ( null == this.GetAdjacentRow( row, -1 ) )
					state |= UltraGridState.FirstRowInGrid;
				if ( null == this.GetAdjacentRow( row, 1 ) )
					state |= UltraGridState.LastRowInGrid;

				if ( null != this.activeCell )
				{
					state |= UltraGridState.Cell;
					UltraGridColumn[] columns = row.Band.GetOrderedVisibleColumns();
					int index = Array.IndexOf( columns, this.activeCell.Column );
					if ( 0 == index )
						state |= UltraGridState.CellFirst;
					if ( columns.Length - 1 == index )
						state |= UltraGridState.CellLast;
					if ( this.IsInEditMode )
						state |= UltraGridState.InEdit;
				}
				return state;
			}
		}

		/// <summary>Runs the action, as its key would; false when the action does not apply in the current state.</summary>
		public bool PerformAction( UltraGridAction action )
		{
			return this.PerformAction( action, false, false );
		}

		internal bool PerformAction( UltraGridAction action, bool shift, bool control )
		{
			if ( !this.KeyActionMappings.IsActionAllowed( action, (long)this.CurrentState ) || !this.OnBeforePerformAction( action ) )
				return false;

			UltraGridRow row = this.activeRow;
			UltraGridCell cell = this.activeCell;
			switch ( action )
			{
				case UltraGridAction.AboveCell:
				case UltraGridAction.BelowCell:
				case UltraGridAction.AboveRow:
				case UltraGridAction.BelowRow:
				case UltraGridAction.NextRow:
				case UltraGridAction.PrevRow:
				case UltraGridAction.NextRowByTab:
				case UltraGridAction.PrevRowByTab:
				case UltraGridAction.FirstRowInBand:
				case UltraGridAction.LastRowInBand:
				case UltraGridAction.FirstRowInGrid:
				case UltraGridAction.LastRowInGrid:
				case UltraGridAction.PageUpCell:
				case UltraGridAction.PageDownCell:
				case UltraGridAction.PageUpRow:
				case UltraGridAction.PageDownRow:
				{
					int direction = action == UltraGridAction.AboveCell || action == UltraGridAction.AboveRow || action == UltraGridAction.PrevRow || action == UltraGridAction.PrevRowByTab ? -1 : 1;
					UltraGridRow next = this.GetRowForMove( row, action, direction );
					if ( null == next )
						return false;
					if ( null != cell && next.Band == cell.Band )
						this.ActiveCell = next.Cells[ cell.Column ];
					else
						this.ActiveRow = next;
					this.ScrollRowIntoView( next );
					return this.ActiveRow == next;
				}
				case UltraGridAction.NextCell:
				case UltraGridAction.PrevCell:
				case UltraGridAction.NextCellByTab:
				case UltraGridAction.PrevCellByTab:
				case UltraGridAction.NextCellInBand:
				case UltraGridAction.PrevCellInBand:
				{
					bool forward = action == UltraGridAction.NextCell || action == UltraGridAction.NextCellByTab || action == UltraGridAction.NextCellInBand;
					UltraGridColumn[] columns = row.Band.GetOrderedVisibleColumns();
					int index = Array.IndexOf( columns, cell.Column ) + ( forward ? 1 : -1 );
					if ( index < 0 || index >= columns.Length )
						return false;
					// A cell left in edit mode hands edit mode on to the next one.
					bool editing = this.IsInEditMode;
					this.ActiveCell = row.Cells[ columns[ index ] ];
					if ( this.ActiveCell.Column != columns[ index ] )
						return false;
					if ( editing )
						this.EnterEditMode( this.ActiveCell );
					return true;
				}
				case UltraGridAction.FirstCellInRow:
				case UltraGridAction.LastCellInRow:
				case UltraGridAction.FirstCellInBand:
				case UltraGridAction.LastCellInBand:
				case UltraGridAction.FirstCellInGrid:
				case UltraGridAction.LastCellInGrid:
				{
					bool first = action == UltraGridAction.FirstCellInRow || action == UltraGridAction.FirstCellInBand || action == UltraGridAction.FirstCellInGrid;
					UltraGridRow target = action == UltraGridAction.FirstCellInRow || action == UltraGridAction.LastCellInRow ? row : this.GetRowForMove( row, action, 0 );
					if ( null == target )
						return false;
					UltraGridColumn[] columns = target.Band.GetOrderedVisibleColumns();
					if ( 0 == columns.Length )
						return false;
					UltraGridColumn column = columns[ first ? 0 : columns.Length - 1 ];
					this.ActiveCell = target.Cells[ column ];
					this.ScrollRowIntoView( target );
					return this.ActiveRow == target && null != this.ActiveCell && this.ActiveCell.Column == column;
				}
				case UltraGridAction.ExpandRow:
					row.Expanded = true;
					return true;
				case UltraGridAction.CollapseRow:
					row.Expanded = false;
					return true;
				case UltraGridAction.EnterEditMode:
					this.EnterEditMode( cell );
					return this.IsInEditMode;
				case UltraGridAction.ExitEditMode:
					return this.ExitEditMode( true );
				case UltraGridAction.ToggleEditMode:
					if ( this.IsInEditMode )
						return this.ExitEditMode( true );
					this.EnterEditMode( cell );
					return this.IsInEditMode;
				case UltraGridAction.UndoCell:
					return this.ExitEditMode( false );
				case UltraGridAction.UndoRow:
					row.CancelUpdate();
					return true;
				case UltraGridAction.CommitRow:
					if ( !this.ExitEditMode( true ) )
						return false;
					return row.Update();
				case UltraGridAction.DeleteRows:
					return this.DeleteSelectedRows();
			}
			return false;
		}

		/// <summary>The row shown before (-1) or after (1) the row, through expanded rows' children.</summary>
		internal UltraGridRow GetAdjacentRow( UltraGridRow row, int direction )
		{
			ArrayList rows = this.GridElement.GetShownRows();
			int index = rows.IndexOf( row ) + direction;
			return index >= 0 && index < rows.Count ? (UltraGridRow)rows[ index ] : null;
		}

		/// <summary>
		/// The row a move goes to, null when there is none: the first or last shown row of the grid or of
		/// the row's band, a page of rows before or after it, else the row shown before (-1) or after (1) it.
		/// </summary>
		private UltraGridRow GetRowForMove( UltraGridRow row, UltraGridAction action, int direction )
		{
			ArrayList rows = this.GridElement.GetShownRows();
			bool inBand = action == UltraGridAction.FirstRowInBand || action == UltraGridAction.LastRowInBand || action == UltraGridAction.FirstCellInBand || action == UltraGridAction.LastCellInBand;
			if ( inBand )
			{
				ArrayList bandRows = new ArrayList();
				foreach ( UltraGridRow shownRow in rows )
				{
					if ( shownRow.Band == row.Band )
						bandRows.Add( shownRow );
				}
				rows = bandRows;
			}
			if ( 0 == rows.Count )
				return null;

			// A page is the rows the grid shows at once, less the line the top band's headers take.
			int page = Math.Max( 1, this.GridElement.VisibleLineCount - 1 );
			int index = rows.IndexOf( row );
			switch ( action )
			{
				case UltraGridAction.FirstRowInBand:
				case UltraGridAction.FirstRowInGrid:
				case UltraGridAction.FirstCellInBand:
				case UltraGridAction.FirstCellInGrid:
					return (UltraGridRow)rows[ 0 ];
				case UltraGridAction.LastRowInBand:
				case UltraGridAction.LastRowInGrid:
				case UltraGridAction.LastCellInBand:
				case UltraGridAction.LastCellInGrid:
					return (UltraGridRow)rows[ rows.Count - 1 ];
				case UltraGridAction.PageUpCell:
				case UltraGridAction.PageUpRow:
					return (UltraGridRow)rows[ Math.Max( 0, index - page ) ];
				case UltraGridAction.PageDownCell:
				case UltraGridAction.PageDownRow:
					return (UltraGridRow)rows[ Math.Min( rows.Count - 1, index + page ) ];
			}
			return this.GetAdjacentRow( row, direction );
		}

		/// <summary>Scrolls the row's line into the shown lines.</summary>
		internal void ScrollRowIntoView( UltraGridRow row )
		{
			int line = this.GridElement.GetLineIndex( row );
			if ( line < 0 )
				return;
			if ( line < this.firstVisibleItem )
				this.FirstVisibleItem = line;
			else
			{
				// Less the line the top band's headers take when scrolled.
				int shown = Math.Max( 1, this.GridElement.VisibleLineCount - 1 );
				if ( line >= this.firstVisibleItem + shown )
					this.FirstVisibleItem = line - shown + 1;
			}
		}

		/// <summary>Deletes the selected rows from the data source; false when none was deleted.</summary>
		internal virtual bool DeleteSelectedRows()
		{
			return false;
		}

		internal virtual void HandleKeyDownHelper( KeyEventArgs e )
		{
			this.GridElement.ProcessKeyDown( e );
		}

		internal void HandleKeyPressHelper( KeyPressEventArgs e )
		{
			this.OnKeyPress( e );
		}

		internal void HandleKeyUpHelper( KeyEventArgs e )
		{
			this.OnKeyUp( e );
		}

		#endregion Keys

		#region Scroll regions

		/// <summary>The region the columns scroll in.</summary>
		[Browsable( false )]
		public ColScrollRegion ActiveColScrollRegion
		{
			get
			{
				if ( null == this.colScrollRegion )
					this.colScrollRegion = new ColScrollRegion( this );
				return this.colScrollRegion;
			}
			set
			{
				if ( null != value )
					this.colScrollRegion = value;
			}
		}

		/// <summary>The region the rows scroll in.</summary>
		[Browsable( false )]
		public RowScrollRegion ActiveRowScrollRegion
		{
			get
			{
				if ( null == this.rowScrollRegion )
					this.rowScrollRegion = new RowScrollRegion( this );
				return this.rowScrollRegion;
			}
			set
			{
				if ( null != value )
					this.rowScrollRegion = value;
			}
		}

		#endregion Scroll regions

		#region Editing

		/// <summary>Puts the cell into edit mode.</summary>
		internal virtual void EnterEditMode( UltraGridCell cell )
		{
		}

		/// <summary>The editor of the active cell while it is in edit mode, else null.</summary>
		internal virtual TextBox EditBox
		{
			get { return null; }
		}

		/// <summary>Whether the active cell is in edit mode.</summary>
		[Browsable( false )]
		public bool IsInEditMode
		{
			get { return null != this.EditBox && this.EditBox.Visible; }
		}

		/// <summary>Ends the active cell's edit, writing the text to the cell when asked; false if the value was refused and the cell stays in edit mode.</summary>
		internal virtual bool ExitEditMode( bool commit )
		{
			return true;
		}

		/// <summary>A click on a cell.</summary>
		internal virtual void OnCellClick( UltraGridCell cell )
		{
			this.ActiveCell = cell;
			if ( this.DisplayLayout.Override.CellClickAction == CellClickAction.RowSelect )
				this.SelectOnly( cell.Row );
		}

		/// <summary>How far the cell's text is indented (a Gantt view's name cells show the task's nesting).</summary>
		internal virtual int GetCellTextIndent( UltraGridCell cell )
		{
			return 0;
		}

		internal void SelectOnly( UltraGridRow row )
		{
			if ( this is UltraGrid && !((UltraGrid)this).FireBeforeSelectChange() )
				return;
			foreach ( UltraGridRow selectedRow in new ArrayList( this.Selected.Rows ) )
			{
				if ( selectedRow != row )
					selectedRow.Selected = false;
			}
			row.Selected = true;
			if ( this is UltraGrid )
				((UltraGrid)this).FireAfterSelectChange();
		}

		#endregion Editing

		#region Elements

		/// <summary>The control's element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.GridElement; }
		}

		/// <summary>The grid's main element.</summary>
		[Browsable( false )]
		public UltraGridUIElement DisplayLayoutUIElement
		{
			get { return this.GridElement; }
		}

		internal UltraGridUIElement GridElement
		{
			get
			{
				if ( null == this.gridElement )
					this.gridElement = new UltraGridUIElement( this );
				return this.gridElement;
			}
		}

		internal void DirtyGridElement()
		{
			if ( null != this.layout )
				this.layout.DirtyScrollableRowCounts();
			if ( null != this.gridElement )
				this.gridElement.DirtyChildElements( true );
			this.Invalidate();
			if ( this.ControlForGridDisplay != this )
				this.ControlForGridDisplay.Invalidate();
		}

		/// <summary>The index of the first shown line (headers and rows) of the flattened rows.</summary>
		internal int FirstVisibleItem
		{
			get { return this.firstVisibleItem; }
			set
			{
				// Scrolled, the top band's headers take a line, so the last line shows one further on.
				int max = Math.Max( 0, this.GridElement.ItemCount - this.GridElement.VisibleLineCount + 1 );
				value = Math.Max( 0, Math.Min( value, max ) );
				if ( value == this.firstVisibleItem )
					return;
				this.ExitEditMode( true );
				this.firstVisibleItem = value;
				this.ActiveRowScrollRegion.ScrollBarInfo.Value = value;
				this.DirtyGridElement();
			}
		}

		/// <summary>The wheel scrolls the rows three lines at a time.</summary>
		protected override void OnMouseWheel( MouseEventArgs e )
		{
			base.OnMouseWheel( e );
			this.FirstVisibleItem -= 3 * Math.Sign( e.Delta );
		}

		/// <summary>The mouse goes down: the grid takes the focus.</summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			if ( this.CanFocus && !this.Focused && !this.IsInEditMode )
				this.Focus();
			base.OnMouseDown( e );
		}

		/// <summary>The arrow keys reach the key mappings.</summary>
		protected override bool IsInputKey( Keys keyData )
		{
			switch ( keyData & Keys.KeyCode )
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
					return true;
			}
			return base.IsInputKey( keyData );
		}

		#endregion Elements
	}
}
