/*
 * Turns an OLAP data source's current result into the table view the pivot grid draws, and caches
 * the header grids, header and cell positions and area sizes built from it. The table view and
 * every layout cache are built lazily on first read and dropped together by
 * ResetSizeAndPositionInfo. Data source events bracket each change: Changing locks the grid's row
 * and column collections and marks sorting dirty, while Changed or Error clears that state before
 * the control is told. Column sorting is rebuilt from the control's sorted-column list whenever a
 * table view is created while sorting is dirty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Olap;
using Infragistics.Olap.Core;
using Infragistics.Win.UltraWinPivotGrid.Internal;
using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinPivotGrid.Data
{
    using Core = Infragistics.Olap.Core;

    /// <summary>
    /// Links one pivot grid control to one data source. Cached layout data must be dropped with
    /// ResetSizeAndPositionInfo whenever the result or the sort order changes.
    /// </summary>
    internal class OlapDataView
    {
        #region Member Variables

        OlapDataSource dataSource;
        UltraPivotGrid control;
        Core.TableView tableView;
        TableViewSettings settings;
        /// <summary>
        /// Header-to-position maps for each axis, filled through the ref argument of GetHeaderInfo.
        /// </summary>
        Dictionary<TableViewHeaderCell, Internal.CellPosition> columnPositions;
        Dictionary<TableViewHeaderCell, Internal.CellPosition> rowPositions;
        List<Tuple<TableViewResultCell, Internal.CellPosition>> cellPositions;

        /// <summary>
        /// While a change is pending, these hold the grid's row and column collections, which
        /// StartChange locks. EndChange sets them back to null.
        /// </summary>
        PivotGridRowsCollection tempRows;
        PivotGridColumnsCollection tempColumns;

        /// <summary>
        /// Null means not yet measured. Each is filled together with the matching position map.
        /// </summary>
        Size? columnHeaderAreaSize = null;
        Size? rowHeaderAreaSize = null;

        /// <summary>
        /// Grids indexed [row, column]. Each leaf header sits in the last row of the column grid or
        /// the last column of the row grid. The ancestor lookups treat repeated references along a
        /// column or row as a single header.
        /// </summary>
        TableViewHeaderCell[,] columnHeaderGrid;
        TableViewHeaderCell[,] rowHeaderGrid;

        /// <summary>
        /// Set when a change starts or ends and by DirtySort. It is cleared only when
        /// SyncSortPositions actually rebuilds the sort directions.
        /// </summary>
        bool sortDirty;
        
        /// <summary>
        /// Non-null from DataSourceChanging until DataSourceChanged or DataSourceError.
        /// </summary>
        DataSourceChangeType? pendingChange = null;
        CellValueComparer cellValueComparer;
        #endregion //Member Variables

        #region Constructor

        internal OlapDataView(UltraPivotGrid control, OlapDataSource dataSource)
        {
            this.control = control;
            this.dataSource = dataSource;

            // Handlers are attached only when there is a source. Dispose detaches the same three
            // handlers.
            if (this.dataSource != null)
            {
                this.dataSource.DataSourceChanging += this.OnDataSourceChanging;
                this.dataSource.DataSourceChanged += this.OnDataSourceChanged;
                this.dataSource.DataSourceError += this.OnDataSourceError;
            }
        }

        private void OnDataSourceError(object sender, DataSourceErrorEventArgs e)
        {
            // The pending state is cleared before the control is notified, so the control's error
            // handling already sees IsDataSourceChangePending as false.
            EndChange();
            control.OnDataSourceError(e.Reason, e.Exception);
        }

        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Always false. The row header layout below therefore never takes its compact path.
        /// </summary>
        internal bool Compact
        {
            get { return false; }
        }

        internal UltraPivotGrid PivotGrid
        {
            get { return this.control; }
        }

        internal OlapDataSource DataSource
        {
            get { return this.dataSource; }
        }


        /// <summary>
        /// Returns the result for the current DataSource
        /// </summary>
        internal Core.Data.Result Result
        {
            get { return this.dataSource == null ? null : this.dataSource.Result; }
        }

        /// <summary>
        /// Returns true if the result is empty (and thus, the TableView will be empty)
        /// </summary>
        internal bool IsEmpty
        {
            get
            {
                var result = this.Result;
                return result == null || result.IsEmpty;
            }
        }

        /// <summary>
        /// Returns true is the DataSource has row hierarchies
        /// </summary>
        internal bool HasRows
        {
            get { return this.dataSource != null && this.dataSource.DataSourceInternal.RowAxis.Count > 0; }
        }

        /// <summary>
        /// Returns true is the DataSource has column hierarchies
        /// </summary>
        internal bool HasColumns
        {
            get { return this.dataSource != null && this.dataSource.DataSourceInternal.ColumnAxis.Count > 0; }
        }

        /// <summary>
        /// Returns true if the DataSource has measures
        /// </summary>
        bool HasMeasures
        {
            get { return this.dataSource != null && this.dataSource.DataSourceInternal.Measures.Count > 0; }
        }

        /// <summary>
        /// The TableView which the PivotGrid will display
        /// </summary>
        internal Core.TableView TableView
        {
            get
            {
                if (tableView == null)
                {
                    // The field is assigned before the sort sync and the RowHeaderGrid read. Those
                    // reads go back through this getter and must find this instance rather than
                    // start building another one.
                    Core.Data.Result result = dataSource.Result;
                    
                    tableView = new Core.TableView(result, this.HasColumns, this.HasRows, this.Settings);
                        
                    // We need to set the sort directions on the tableview right when we create it, so SortInfo->RowSortDepth and 
                    // Row Sorting work.
                    SyncSortPositions(tableView);

                    tableView.Initialize();
                    tableView.ViewSettings.CompactRowHeaders = this.Compact;
                    // Runs after Initialize, so the row header grid it reads is built from the
                    // initialized table view.
                    control.Rows.FixupSort(RowHeaderGrid);
                }

                return tableView;
            }
        }

        internal bool HasTableView
        {
            get { return this.tableView != null; }
        }

        internal Core.TableViewSettings Settings
        {
            get
            {
                if (settings == null)
                    settings = new Core.TableViewSettings();
                return settings;
            }
        }

        internal Size ColumnHeaderAreaSize
        {
            get
            {
                // With an empty result, no table view or grid is touched, and the size is zero.
                if (this.IsEmpty)
                    return Size.Empty;

                if (columnHeaderAreaSize == null)
                {
                    Size size;
                    TableViewHeaderCell[,] grid = ColumnHeaderGrid;
                    Metrics metrics = control.Metrics;

                    // GetHeaderInfo fills columnPositions at the same time, so the later
                    // ColumnCellPositions read finds it cached.
                    GetHeaderInfo(AxisType.Columns, metrics, this.TableView.ColumnHeaders, ref columnPositions, grid, out size);
                    columnHeaderAreaSize = size;
                }

                return columnHeaderAreaSize.Value;
            }
        }

        /// <summary>
        /// The cell area is the part of TableView containing only the result cells, excluding headers.
        /// </summary>
        internal Size CellAreaSize
        {
            get
            {
                if (this.IsEmpty)
                    return Size.Empty;

                Size columnSize = this.ColumnHeaderAreaSize;
                Size rowSize = this.RowHeaderAreaSize;

                // Result cells line up under the column headers and beside the row headers. For
                // example, a column header area of 400×60 and a row header area of 150×300 give a
                // cell area of 400×300.
                Size size = new Size(columnSize.Width, rowSize.Height);
                return size;
            }
        }

        /// <summary>
        /// The column grid contains all the cells in the column axis, EXCEPT the root cell, which is counted seperately.
        /// It consists of cells for each tuple on the column axis, as well as child cells.
        /// </summary>
        internal Size ColumnGridSize
        {
            get
            {
                if (this.IsEmpty)
                    return Size.Empty;

                TableViewHeaderCell[,] grid = this.ColumnHeaderGrid;
                // Width is the number of grid columns (GetLength(1)) and height the number of grid
                // rows (GetLength(0)).
                Size size = new Size(grid.GetLength(1), grid.GetLength(0));
                return size;
            }
        }

        internal IDictionary<TableViewHeaderCell, Internal.CellPosition> ColumnCellPositions
        {
            get
            {
                // Takes the same path as ColumnHeaderAreaSize, so both caches are filled together
                // whichever one is read first.
                if (this.columnPositions == null)
                {
                    Size size;
                    TableViewHeaderCell[,] grid = ColumnHeaderGrid;
                    Metrics metrics = control.Metrics;

                    GetHeaderInfo(AxisType.Columns, metrics, this.TableView.ColumnHeaders, ref columnPositions, grid, out size);
                    columnHeaderAreaSize = size;
                }

                return this.columnPositions;
            }
        }

        internal Size RowHeaderAreaSize
        {
            get
            {
                if (this.IsEmpty)
                    return Size.Empty;

                if (this.rowHeaderAreaSize == null)
                {
                    Size size;
                    TableViewHeaderCell[,] grid = this.RowHeaderGrid;
                    Metrics metrics = this.control.Metrics;

                    // Compact is false here, so GetHeaderInfo uses the general layout for rows as
                    // well.
                    GetHeaderInfo(AxisType.Rows, metrics, this.TableView.RowHeaders, ref this.rowPositions, grid, out size, this.Compact);
                    this.rowHeaderAreaSize = size;

                    // Stores the same grid instance that RowHeaderGrid cached. GetRowAncestors
                    // reads this field directly.
                    this.rowHeaderGrid = grid;
                }

                return this.rowHeaderAreaSize.Value;
            }
        }

        /// <summary>
        /// The row grid contains all the cells in the row axis, EXCEPT the root cell, which is counted seperately.
        /// It consists of cells for each tuple on the row axis, as well as child cells.
        /// </summary>
        internal Size RowGridSize
        {
            get
            {
                if (this.IsEmpty)
                    return Size.Empty;

                TableViewHeaderCell[,] grid = this.RowHeaderGrid;
                Size size = new Size(grid.GetLength(1), grid.GetLength(0));
                return size;
            }
        }

        internal IDictionary<TableViewHeaderCell, Internal.CellPosition> RowCellPositions
        {
            get
            {
                if (this.rowPositions == null)
                {
                    Size size;
                    TableViewHeaderCell[,] grid = RowHeaderGrid;
                    Metrics metrics = control.Metrics;

                    GetHeaderInfo(AxisType.Rows, metrics, this.TableView.RowHeaders, ref rowPositions, grid, out size, this.Compact);

                    this.rowHeaderAreaSize = size;
                    this.rowHeaderGrid = grid;
                }

                return this.rowPositions;
            }
        }

        internal List<Tuple<TableViewResultCell, Internal.CellPosition>> CellPositions
        {
            get
            {
                if (this.cellPositions == null)
                {
                    int columnCount, rowCount;

                    // The column count is the number of leaf columns and the row count is the
                    // number of leaf rows. These give the dimensions of the result cell block.
                    Size colSize = this.ColumnGridSize;
                    columnCount = colSize.Width;
                    rowCount = this.RowGridSize.Height;

                    // With no headers on either axis, an empty list is cached and no cell layout
                    // is run.
                    if (rowCount == 0 && columnCount == 0)
                    {
                        this.cellPositions = new List<Tuple<TableViewResultCell, Internal.CellPosition>>(0);
                        return this.cellPositions;
                    }

                    this.cellPositions = CellLayout.CalculatePositions(this.TableView.ResultCells, control.Metrics, columnCount, rowCount);
                }

                return this.cellPositions;
            }
        }

        /// <summary>
        /// Lays out one axis's headers against its grid. It outputs the header position map and the
        /// total extent. The axis name comes from the control's current data source, or is empty
        /// without one.
        /// </summary>
        private static void GetHeaderInfo(AxisType axisType, Metrics metrics, IList<TableViewHeaderCell> headers, ref Dictionary<TableViewHeaderCell, CellPosition> positions, TableViewHeaderCell[,] grid, out Size extent, bool compact = true)
        {
            OlapDataSource dataSource = metrics.Control.OlapData;
            string axisName = dataSource == null ? string.Empty : dataSource.AxisNameFromType(axisType);
            // Only rows with compact set take the compact layout. Inside this branch axisType is
            // Rows, so the conditional always picks CalculateRowHeaderPositionsCompact.
            if (axisType == AxisType.Rows && compact)
            {
                
#pragma warning disable 0618
                positions = axisType == AxisType.Rows ? HeaderLayout.CalculateRowHeaderPositionsCompact(axisName, metrics, headers, grid, out extent)
                                                      : HeaderLayout.CalculatePositions(axisType, axisName, metrics, headers, grid, out extent);
#pragma warning restore 0618
            }
            else
            {
                positions = HeaderLayout.CalculatePositions(axisType, axisName, metrics, headers, grid, out extent);
            }
        }

        internal PivotGridRowsCollection TempRows
        {
            get { return this.tempRows; }
        }

        internal PivotGridColumnsCollection TempColumns
        {
            get { return this.tempColumns; }
        }

        /// <summary>
        /// Returns true iff the DataSource change process is incomplete from the UI perspective.
        /// This does not include asynchronous queries.
        /// </summary>
        internal bool IsDataSourceChangePending
        {
            get { return this.pendingChange != null; }
        }

        /// <summary>
        /// Returns true if the DataSource is initializing (NOT changing)
        /// </summary>
        internal bool IsDataSourceInitializing
        {
            get
            {
                if (this.dataSource == null)
                    return false;

                return this.dataSource.IsInitializing;
            }
        }

        internal bool IsLocked
        {
            // True while the source initializes or a change is pending. Expand and Collapse refuse
            // to act in that state.
            get { return this.IsDataSourceInitializing || this.IsDataSourceChangePending; }
        }
        #endregion //Properties

        #region Methods

        #region Change

        /// <summary>
        /// Called when a change is detected in the DataSource
        /// </summary>
        /// <remarks>This does not include asynchronous queries, but rather any synchronous calls made to the TOM. Those calls can result in DataSourceChanging being called on the next await, which will set things back to their normal state; thus, the awaited saves (this is called before that happens) what we consider the new state of of the PivotGrid.</remarks>
        private void StartChange(DataSourceChangeType changeType)
        {
            // Marks sorting dirty so the next table view built for the new result re-applies the
            // sorted columns.
            this.sortDirty = true;
            this.pendingChange = changeType;

            // Keeps the grid's current collections and locks them so they stay as they are until
            // EndChange.
            this.tempRows = this.PivotGrid.Rows;
            this.tempRows.Locked = true;

            this.tempColumns = this.PivotGrid.Columns;
            this.tempColumns.Locked = true;

            var uiElement = this.control.UIElement;
            // Child UI elements are marked dirty before the refresh so they are rebuilt rather
            // than drawn from the old layout.
            uiElement.DirtyChildElements(false);

            // A full refresh is needed here; a plain invalidate leaves some queries and the GoTo arrow not working.
            ((Control)this.control).Refresh();
        }

        private void EndChange()
        {
            // Releases the saved collections and the pending flag. Sorting is marked dirty again
            // so that the result that has just arrived gets its sort re-synced.
            this.tempRows = null;
            this.tempColumns = null;
            this.pendingChange = null;

            this.sortDirty = true;
        }

        /// <summary>
        /// A true result only means the asynchronous expand was started, not that it finished.
        /// Completion comes back through the data source change events.
        /// </summary>
        public bool Expand(AxisType axisType, int tupleIndex, int memberIndex, UIAction action)
        {
            if (this.IsLocked || this.dataSource == null)
                return false;

            this.dataSource.ExpandAxisTupleMemberAsync(axisType, tupleIndex, memberIndex, true, this.PivotGrid);
            return true;
        }

        public bool Collapse(AxisType axisType, int tupleIndex, int memberIndex, UIAction action)
        {
            if (this.IsLocked || this.dataSource == null)
                return false;

            this.dataSource.CollapseAxisTupleMemberAsync(axisType, tupleIndex, memberIndex, true, this.PivotGrid);
            return true;
        }

        /// <summary>
        /// Returns false when nothing can be initialized: design mode or no source. Returns true
        /// when initialization is already under way, without starting it a second time, or after
        /// starting it.
        /// </summary>
        internal bool Initialize()
        {
            if (this.control.IsDesignMode)
                return false;

            if (this.dataSource == null)
                return false;

            if (this.dataSource.IsInitializing)
                return true;

            this.dataSource.InitializeAsync(control);
            return true;
        }

        #endregion //Change

        #region API

        /// <summary>
        /// Matches axis names case-insensitively with the invariant culture and returns the first
        /// axis that matches. Returns null when there is no source, no result or no axes.
        /// </summary>
        public Core.Data.Axis AxisFromName(string axisName)
        {
            if (this.dataSource == null)
                return null;

            if (this.dataSource.Result == null)
                return null;

            var axes = this.dataSource.Result.Axes;

            if (axes == null || axes.Count == 0)
                return null;

            foreach (var axis in axes)
            {
                if (string.Equals(axis.Name, axisName, StringComparison.InvariantCultureIgnoreCase))
                    return axis;
            }

            return null;
        }
        #endregion //API

        #region Sorting

        /// <summary>
        /// Rebuilds the table view's column sort directions from the control's sorted-column list.
        /// It does nothing unless sorting is dirty and both axes have hierarchies. In that case the
        /// dirty flag stays set, so a later call can still apply the sort.
        /// </summary>
        internal void SyncSortPositions(TableView tableView)
        {
            if (this.sortDirty == false)
                return;

            if (this.HasColumns == false || this.HasRows == false)
                return;

            this.sortDirty = false;

            // Existing directions are cleared first, so the list ends up holding only the sorted
            // columns that still exist.
            tableView.ColumnSortDirections.Clear();

            int[] tupleIndices = this.ColumnTupleIndices;
            var sortList = this.control.SortedColumns.GetSortedList();

            foreach (var tuple in sortList)
            {
                TupleSortDirection sortDirection = new TupleSortDirection();

                // The column is looked up by its key among the leaf columns of the current result
                // (the grid's columns may still be those of the result before); a sorted column
                // that is no longer there is dropped.
                int index = Array.FindIndex(tupleIndices, i => this.GetAxisMemberKey(AxisType.Columns, i) == tuple.Item1);
                if (index < 0)
                    this.control.SortedColumns.Remove(tuple.Item1);
                else
                {
                    sortDirection.TupleIndex = tupleIndices[index];
                    sortDirection.SortDirection = tuple.Item2;

                    // One comparer instance is created lazily and shared by all sort directions.
                    if (this.cellValueComparer == null)
                        this.cellValueComparer = new CellValueComparer();

                    sortDirection.Comparer = this.cellValueComparer;
                    tableView.ColumnSortDirections.Add(sortDirection);
                }
            }

            // Runs after the sorted-column list may have lost entries that no longer exist in the
            // result.
            this.control.CacheProperties();
        }

        /// <summary>
        /// Orders cell values. Null sorts before any value, and two nulls are equal. Two doubles or
        /// two decimals compare numerically.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        internal class CellValueComparer : IComparer<object>
        {
            int IComparer<object>.Compare(object x, object y)
            {
                return this.Compare(x, y);
            }

            int Compare(object x, object y)
            {
                if (x == null && y == null)
                    return 0;

                if (x == null)
                    return -1;

                if (y == null)
                    return 1;

                double xDouble = 0.0;
                double yDouble = 0.0;
                decimal xDecimal = 0;
                decimal yDecimal = 0;

                if (x is double && y is double)
                {
                    xDouble = (double)x;
                    yDouble = (double)y;

                    return xDouble.CompareTo(yDouble);
                }

                
                if (x is decimal && y is decimal)
                {
                    xDecimal = (decimal)x;
                    yDecimal = (decimal)y;

                    return xDecimal.CompareTo(yDecimal);
                }
                

                // For other pairs, such as a double and a decimal or two strings, the text forms
                // are compared. If both parse as doubles under the current culture, the recursive
                // call takes the double branch; for example "10" versus "9" gives 1, where a text
                // comparison would put "10" first. Otherwise a culture-sensitive string comparison
                // decides.
                string xString = x.ToString();
                string yString = y.ToString();

                if (Double.TryParse(xString, out xDouble) && Double.TryParse(yString, out yDouble))
                {
                    return this.Compare(xDouble, yDouble);
                }

                return xString.CompareTo(yString);
            }
        }

        /// <summary>
        /// The table view itself is kept, and only the layout caches are dropped. The dirty flag
        /// makes the next SyncSortPositions call rebuild the directions.
        /// </summary>
        internal void DirtySort()
        {
            this.sortDirty = true;
            this.ResetSizeAndPositionInfo(false);
        }
        #endregion //Sorting

        #region Helpers

        internal Core.Data.AxisMember GetAxisMember(Core.TableViewHeaderCell header)
        {
            if (this.dataSource == null)
                return null;

            var result = this.dataSource.Result;
            if (result == null || result.Axes == null || result.Axes.Count == 0)
                return null;

            // The axis is found by the header's axis name. Tuple and member indices are then used
            // directly as list indexes.
            Core.Data.Axis axis = this.AxisFromName(header.AxisName);

            if (axis == null)
                return null;

            var tuple = axis.Tuples[header.TupleIndex];
            return tuple.Members[header.MemberIndex];
        }

        internal Core.Data.Member GetMember(Core.TableViewHeaderCell header)
        {
            var axisMember = this.GetAxisMember(header);

            if (axisMember == null)
                return null;

            return this.GetMember(axisMember);
        }

        /// <summary>
        /// Looks the member up by unique name and returns whatever TryGetMember outputs, which is
        /// null when nothing is found.
        /// </summary>
        internal Core.Data.Member GetMember(Core.Data.AxisMember axisMember)
        {
            if (this.dataSource == null)
                return null;

            Core.Data.Member member = null;
            this.dataSource.TryGetMember(axisMember.UniqueName, out member);
            return member;
        }

        /// <summary>
        /// Every layout cache is dropped together so none of them is left computed from an older
        /// table view. Passing false keeps the table view but still forces headers and cells to be
        /// re-laid out.
        /// </summary>
        internal void ResetSizeAndPositionInfo(bool resetTableView = true)
        {
            if (resetTableView)
                this.tableView = null;

            this.columnPositions = null;
            this.rowPositions = null;

            this.columnHeaderAreaSize = null;
            this.rowHeaderAreaSize = null;

            this.cellPositions = null;

            this.columnHeaderGrid = null;
            this.rowHeaderGrid = null;
        }

        internal Core.Data.PositionResolver GetPositionInfo(Core.Data.Axis axis)
        {
            var info = axis.PositionResolver;

            // Position registration is completed before the resolver is handed out.
            info.CompleteRegisterPositions();
            
            return info;
        }

        internal void Dispose()
        {
            // Detaches the handlers attached in the constructor, so the data source no longer
            // calls into this view.
            if (this.dataSource != null)
            {
                this.dataSource.DataSourceChanging -= this.OnDataSourceChanging;
                this.dataSource.DataSourceChanged -= this.OnDataSourceChanged;
                this.dataSource.DataSourceError -= this.OnDataSourceError;
            }

            this.control = null;
            this.dataSource = null;
        }

        /// <summary>
        /// Returns the bottom-most non-null header in the given grid column, scanning upward from
        /// the last row. This is the leaf header when one is present. Returns null past the last
        /// column.
        /// </summary>
        internal TableViewHeaderCell GetPrimaryColumnHeader(int index)
        {
            int height = this.ColumnGridSize.Height;

            if (index >= this.ColumnGridSize.Width)
                return null;

            for (int i = height - 1; i >= 0; i--)
            {
                var header = this.ColumnHeaderGrid[i, index];
                if (header != null)
                    return header;
            }

            return null;
        }

        /// <summary>
        /// Returns the right-most non-null header in the given grid row, scanning leftward from the
        /// last column. Returns null past the last row.
        /// </summary>
        internal TableViewHeaderCell GetPrimaryRowHeader(int index)
        {
            int width = this.RowGridSize.Width;

            if (index >= this.RowGridSize.Height)
                return null;

            for (int i = width - 1; i >= 0; i--)
            {
                var header = this.RowHeaderGrid[index, i];
                if (header != null)
                    return header;
            }

            return null;
        }

        /// <summary>
        /// Returns the header cells from the top row down to the given header in its column,
        /// outermost first, including the header itself. A header that fills several grid rows
        /// appears in several slots, so consecutive repeats are collapsed. For example, [A, A, B]
        /// becomes [A, B].
        /// </summary>
        internal TableViewHeaderCell[] GetColumnAncestors(TableViewHeaderCell header)
        {
            Size areaSize = this.ColumnHeaderAreaSize;
            int row = header.RowIndex;
            int column = header.ColumnIndex;
            TableViewHeaderCell[,] grid = this.ColumnHeaderGrid;

            // Cells are inserted at the front while walking upward, so the list ends up ordered
            // top to bottom.
            List<TableViewHeaderCell> ancestorsWithDuplicates = new List<TableViewHeaderCell>();

            for (int i = row; i >= 0; i--)
            {
                TableViewHeaderCell ancestor = grid[i, column];
                ancestorsWithDuplicates.Insert(0, ancestor);
            }

            TableViewHeaderCell previous = null;
            for (int i = ancestorsWithDuplicates.Count - 1; i >= 0; i--)
            {
                TableViewHeaderCell cell = ancestorsWithDuplicates[i];
                if (object.ReferenceEquals(cell, previous))
                    ancestorsWithDuplicates.RemoveAt(i);

                previous = cell;
            }

            return ancestorsWithDuplicates.ToArray();
        }

        internal TableViewHeaderCell[] GetRowAncestors(TableViewHeaderCell header)
        {
            // Reading RowHeaderAreaSize fills the rowHeaderGrid field when the result is not
            // empty. The loop below reads that field directly.
            Size areaSize = this.RowHeaderAreaSize;
            int row = header.RowIndex;
            int column = header.ColumnIndex;
            TableViewHeaderCell[,] grid = this.rowHeaderGrid;

            List<TableViewHeaderCell> ancestors = new List<TableViewHeaderCell>();

            // Walks leftward from the header's column along its row, inserting at the front, so
            // the list runs outermost to innermost.
            for (int i = column; i >= 0; i--)
            {
                TableViewHeaderCell ancestor = grid[row, i];
                ancestors.Insert(0, ancestor);
            }

            // Remove any duplicate ancestors

            TableViewHeaderCell previous = null;
            // Walks backward and removes each cell that is the same reference as the one after it.
            // Only adjacent repeats are removed.
            for (int i = ancestors.Count - 1; i >= 0; i--)
            {
                TableViewHeaderCell cell = ancestors[i];
                if (object.ReferenceEquals(cell, previous))
                    ancestors.RemoveAt(i);

                previous = cell;
            }

            return ancestors.ToArray();
        }

        private TableViewHeaderCell[,] ColumnHeaderGrid
        {
            get
            {
                if (this.columnHeaderGrid == null)
                {
                    // Both grids are built from the lazily created table view, so reading either
                    // one may create it.
                    string axisName = this.dataSource.AxisNameFromType(AxisType.Columns);
                    this.columnHeaderGrid = HeaderLayout.GetHeaderGrid(axisName, this.TableView.ColumnHeaders);
                }

                return this.columnHeaderGrid;
            }
        }

        private TableViewHeaderCell[,] RowHeaderGrid
        {
            get
            {
                if (this.rowHeaderGrid == null)
                {
                    string axisName = this.dataSource.AxisNameFromType(AxisType.Rows);
                    this.rowHeaderGrid = HeaderLayout.GetHeaderGrid(axisName, this.TableView.RowHeaders);
                }

                return this.rowHeaderGrid;
            }
        }

        /// <summary>
        /// Returns the tuple indices of the column axis (indicies into Result.Axes[0].Tuples)
        /// </summary>
        internal int[] ColumnTupleIndices
        {
            get
            {
                // Reads the leaf header in the last grid row for each column. For example, a grid
                // with 3 rows and 5 columns yields 5 indices taken from row 2.
                TableViewHeaderCell[,] columnGrid = this.ColumnHeaderGrid;
                int numRows = columnGrid.GetLength(0);
                int numColumns = columnGrid.GetLength(1);
                int[] tupleIndices = new int[numColumns];

                for (int i = 0; i < numColumns; i++)
                {
                    var header = columnGrid[numRows - 1, i];
                    tupleIndices[i] = header.TupleIndex;
                }

                return tupleIndices;
            }
        }


        /// <summary>
        /// Returns the tuple indices of the row axis (indicies into Result.Axes[1].Tuples)
        /// </summary>
        internal int[] RowTupleIndices
        {
            get
            {
                // Reads the leaf header in the last grid column for each row, so there is one
                // index per leaf row.
                TableViewHeaderCell[,] rowGrid = this.RowHeaderGrid;
                int numRows = rowGrid.GetLength(0);
                int numColumns = rowGrid.GetLength(1);
                int[] tupleIndices = new int[numRows];

                for (int i = 0; i < numRows; i++)
                {
                    var header = rowGrid[i, numColumns - 1];
                    tupleIndices[i] = header.TupleIndex;
                }

                return tupleIndices;
            }
        }

        /// <summary>
        /// Returns the key for the axis tuple at the given tupleIndex for the axis with the given name.
        /// </summary>
        /// <param name="tupleIndex"></param>
        /// <returns></returns>
        internal string GetAxisMemberKey(AxisType axisType, int tupleIndex)
        {
            // Returns an empty string when there is no source. Otherwise the axis type is turned
            // into the source's axis name.
            if (this.dataSource == null)
                return string.Empty;

            string axisName = this.dataSource.AxisNameFromType(axisType);
            return this.GetAxisMemberKey(axisName, tupleIndex);
        }

        /// <summary>
        /// Returns the key for the axis tuple at the given tupleIndex for the axis with the given name.
        /// </summary>This is the same key returned by PivotGridAxisItemBase
        /// <param name="tupleIndex"></param>
        /// <returns></returns>
        internal string GetAxisMemberKey(string axisName, int tupleIndex)
        {
            if (this.dataSource == null)
                return string.Empty;

            var axis = this.AxisFromName(axisName);
            // A missing axis or an index past the tuple count passes a null tuple to GetKey.
            var tuple = axis == null || tupleIndex >= axis.Tuples.Count ? null : axis.Tuples[tupleIndex];
            string key = PivotGridAxisItemBase.GetKey(tuple);
            return key;
        }


        /// <summary>
        /// Maps each leaf key to the position of its first leaf on the axis. Duplicate keys keep
        /// the earliest position.
        /// </summary>
        internal Dictionary<string, int> GetKeysAndIndices(AxisType axisType)
        {
            TableViewHeaderCell[,] columnGrid = axisType == AxisType.Columns ? this.ColumnHeaderGrid : this.RowHeaderGrid;
            int numRows = columnGrid.GetLength(0);
            int numColumns = columnGrid.GetLength(1);
            int count = axisType == AxisType.Columns ? numColumns : numRows;

            Dictionary<string, int> keysAndIndices = new Dictionary<string, int>();

            for (int i = 0; i < count; i++)
            {
                // The grid of the requested axis is read; the loop runs over its leaf count.
                var header = axisType == AxisType.Columns ? columnGrid[numRows - 1, i]
                                                          : columnGrid[i, numColumns - 1];
                var tupleIndex = header.TupleIndex;
                var key = this.GetAxisMemberKey(axisType, tupleIndex);

                if (!keysAndIndices.ContainsKey(key))
                    keysAndIndices.Add(key, i);
            }

            // Non-intersection cells are all at (-1, -1), so in this they will all map to the same key with the first index they have.
            Debug.Assert(keysAndIndices.Count == count, "Count mismatch!");

            return keysAndIndices;
        }

        private void OnDataSourceChanged(object sender, DataSourceChangedEventArgs e)
        {
            EndChange();
            control.OnDataSourceChanged(e.ChangeType);
        }

        private void OnDataSourceChanging(object sender, DataSourceChangingEventArgs e)
        {
            // The control is told before StartChange locks the collections and refreshes the view.
            this.control.OnDataSourceChanging(sender, e.ChangeType);

            StartChange(e.ChangeType);
        }

        #endregion //Helpers

        #region Unused

        /// <summary>
        /// Applies pending sort changes to the current table view, creating the table view first if
        /// needed.
        /// </summary>
        internal void VerifySort()
        {
            this.SyncSortPositions(this.TableView);
        }

        /// <summary>
        /// Returns 0 unless both values are strings that parse as decimals; two such strings
        /// compare numerically. Nulls, other types and mixed pairs all compare as equal.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        internal class ColumnSorter : IComparer<object>
        {
            int IComparer<object>.Compare(object x, object y)
            {
                if (x == null && y == null)
                    return 0;

                string xString = x as string;
                string yString = y as string;

                if (xString != null && yString != null)
                {
                    decimal xDecimal = 0;
                    decimal yDecimal = 0;

                    if (Decimal.TryParse(xString, out xDecimal) && Decimal.TryParse(yString, out yDecimal))
                    {
                        return xDecimal.CompareTo(yDecimal);
                    }
                }

                return 0;
            }
        }

        #endregion //Unused
        #endregion //Methods
    }
}
