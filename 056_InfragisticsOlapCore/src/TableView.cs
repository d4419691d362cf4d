/*
 * Builds a tabular view of an OLAP Result: row headers, column headers and result cells. They are
 * built on the first read of RowHeaders, ColumnHeaders or ResultCells, and rebuilt on any read
 * after the sort collections change. Each rebuild starts again from OriginalResult. It applies the
 * level sorts first, then the column-value sorts, and has factories build the header cells. Each
 * cell's ordinal is then remapped to the row and column where its tuples now appear.
 * TableViewSettings chooses compact or regular header factories and parent-in-front placement for
 * each axis.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Collections.Generic;
using Infragistics.Olap.Core.Data;
using System.ComponentModel;


namespace Infragistics.Olap.Core
{
    /// <summary>
    /// This class represents a view for the result in a tabular form.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class TableView
    {
        
        /// <summary>
        /// Backing fields written only by Initialize (through the protected setters) and read
        /// through the lazily rebuilding properties below.
        /// </summary>
        IList<TableViewHeaderCell> _rowHeaders;
        IList<TableViewHeaderCell> _columnHeaders;
        IList<TableViewResultCell> _resultCells;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public TableView(Result result, bool hasColumns, bool hasRows, TableViewSettings viewSettings)
        {
            // Initialize dereferences Result and OriginalResult on every rebuild, so a null result
            // is rejected here rather than failing later inside a getter.
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }

            // Both start as the same object; Initialize later replaces Result with sorted copies
            // but always restarts from OriginalResult, so sorts never compound across rebuilds.
            this.Result = result;
            this.OriginalResult = result;

            // A null settings object becomes a default one with every flag false: regular
            // (non-compact) header factories and parent not in front on either axis.
            if (viewSettings == null)
            {
                this.ViewSettings = new TableViewSettings();
                
            }
            else
            {
                this.ViewSettings = viewSettings;
            }
            
            this.HasColumns = hasColumns;
            this.HasRows = hasRows;
            // The sort collections are created as ArrayListCollection so their CollectionChanged
            // event can set IsModified; the next read of headers or cells then rebuilds the view.
            // The casts rely on the private setters keeping these instances.
            this.ColumnSortDirections = new ArrayListCollection<TupleSortDirection>();
            ((ArrayListCollection<TupleSortDirection>)this.ColumnSortDirections).CollectionChanged += (sender, e) =>
            {
                IsModified = true;
            };

            this.LevelSortDirections = new ArrayListCollection<LevelSortDirection>();
            ((ArrayListCollection<LevelSortDirection>)this.LevelSortDirections).CollectionChanged += (sender, e) =>
            {
                IsModified = true;
            };

            // The applied lists and the map start empty and are replaced wholesale by each
            // non-empty Initialize.
            this.AppliedColumnSortDirections = new List<TupleSortDirection>();
            this.AppliedLevelSortDirections = new List<LevelSortDirection>();
            this.AppliedSortDirectionsMap = new Dictionary<string, IDictionary<int, IDictionary<int, ListSortDirection>>>();
        }

        public TableViewSettings ViewSettings
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the <see cref="Result"/> object used as data source for this view.
        /// </summary>
        public Result Result
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the original <see cref="Infragistics.Olap.Core.Data.Result"/>.
        /// </summary>
        public Result OriginalResult
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a Boolean value indicating whether the data has rows.
        /// </summary>
        public bool HasRows
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a Boolean value indicating whether the data has columns.
        /// </summary>
        public bool HasColumns
        {
            get;
            private set;
        }

        
        /// <summary>
        /// Reset to null at the start of every Initialize and set again only for an axis that
        /// exists, so a view without rows has no row factory.
        /// </summary>
        internal ITableViewHeadersFactory RowHeadersFactory { get; set; }
        internal ITableViewHeadersFactory ColumnHeadersFactory { get; set; }

        
        /// <summary>
        /// Together with IsModified this drives the lazy rebuild: the getters call Initialize while
        /// either flag says the built state is missing or stale.
        /// </summary>
        protected bool IsInitialized { get; set; }


        protected bool IsModified { get; set; }

        /// <summary>
        /// Gets a collection of <see cref="TableViewHeaderCell"/> objects that represent the row headers of this view. 
        /// </summary>
        public IList<TableViewHeaderCell> RowHeaders
        {
            get
            {
                // Initialize clears IsModified and sets IsInitialized only at its end, so later
                // reads return the cached list without rebuilding.
                if (!IsInitialized || IsModified)
                {
                    Initialize();
                }

                return _rowHeaders;
            }

            protected set
            {
                _rowHeaders = value;
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="TableViewHeaderCell"/> objects that represent the column headers of this view. 
        /// </summary>
        public IList<TableViewHeaderCell> ColumnHeaders
        {
            get
            {
                if (!IsInitialized || IsModified)
                {
                    Initialize();
                }

                return _columnHeaders;
            }

            protected set
            {
                _columnHeaders = value;
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="TableViewResultCell"/> objects that represent the result part of this view.
        /// </summary>
        public IList<TableViewResultCell> ResultCells
        {
            get
            {
                if (!IsInitialized || IsModified)
                {
                    Initialize();
                }

                return _resultCells;
            }

            protected set
            {
                _resultCells = value;
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="TupleSortDirection"/> objects that represent the sort conditions used to sort the <see cref="Result.Axes"/> columns. 
        /// </summary>
        public IList<TupleSortDirection> ColumnSortDirections
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a collection of <see cref="LevelSortDirection"/> objects that represent the sort conditions used to sort <see cref="Result.Axes"/> hierarchies 
        /// </summary>
        public IList<LevelSortDirection> LevelSortDirections
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a collection of the applied <see cref="TupleSortDirection"/> objects that were used to perform column sorting. 
        /// </summary>
        public IList<TupleSortDirection> AppliedColumnSortDirections 
        { 
            get;   
            private set;   
        }

        /// <summary>
        /// Gets a collection of the applied <see cref="LevelSortDirection"/> objects that were used to perform level sorting. 
        /// </summary>
        public IList<LevelSortDirection> AppliedLevelSortDirections { get; private set; }

        /// <summary>
        /// Gets a collection of all applied sort directions keyed by tuple combination keys. 
        /// </summary>
        public IDictionary<string, IDictionary<int, IDictionary<int, ListSortDirection>>> AppliedSortDirectionsMap { get; private set; } 


        /// <summary>
        /// Initializes this view.
        /// </summary>
        public virtual void Initialize()
        {
            this.RowHeadersFactory = null;
            this.ColumnHeadersFactory = null;

            // Cleared before the empty check, so for an empty result all three getters return null
            // rather than empty lists.
            this.RowHeaders = null;
            this.ColumnHeaders = null;
            this.ResultCells = null;

            this.Result = this.OriginalResult;

            // For an empty result no sorting or header work is done; the applied sort lists and
            // map keep whatever an earlier rebuild left in them.
            if (this.Result.IsEmpty)
            {
                this.IsModified = false;
                this.IsInitialized = true;
                return;
            }

            // Level sorting runs first so that any column-value sort below works on the
            // hierarchy-ordered result.
            if (this.LevelSortDirections.Count > 0)
            {
                var resultHeaderSorter = new ResultHeaderSorter(this.Result, this.HasRows, this.HasColumns, this.LevelSortDirections);

                this.Result = resultHeaderSorter.Sort();
                this.AppliedLevelSortDirections = resultHeaderSorter.AppliedSortDirections;
                this.AppliedSortDirectionsMap = resultHeaderSorter.AppliedSortDirectionsMap;
            }
            else
            {
                this.AppliedLevelSortDirections = new List<LevelSortDirection>();
                this.AppliedSortDirectionsMap = new Dictionary<string, IDictionary<int, IDictionary<int, ListSortDirection>>>();
            }


            // Column-value sorting runs only when there is a row axis. Each TupleIndex in
            // ColumnSortDirections refers to a tuple on axis 0 of OriginalResult.
            if (this.HasRows && this.ColumnSortDirections.Count > 0)
            {
                // When level sorting changed Result, axis 0 may be in a different order, so the
                // caller's tuple indexes must be translated to positions in the sorted axis.
                if (this.AppliedLevelSortDirections.Count > 0)
                {
                    // Pending positions are registered on both resolvers before GetPositionIndex
                    // is used for the lookup below.
                    if (this.OriginalResult.Axes[0].PositionResolver.HasUnregisterdPositions)
                    {
                        this.OriginalResult.Axes[0].PositionResolver.CompleteRegisterPositions();
                    }

                    if (this.Result.Axes[0].PositionResolver.HasUnregisterdPositions)
                    {
                        this.Result.Axes[0].PositionResolver.CompleteRegisterPositions();
                    }

                    // New TupleSortDirection objects are built so the caller's entries in
                    // ColumnSortDirections keep their original indexes.
                    var tupleSortDirections = new List<TupleSortDirection>(this.ColumnSortDirections.Count);
                    var indicesMap = new Dictionary<int, int>(this.AppliedColumnSortDirections.Count);

                    foreach (var colSortDirection in this.ColumnSortDirections)
                    {
                        var oldTuple = this.OriginalResult.Axes[0].Tuples[colSortDirection.TupleIndex];
                        var tupleIndex = this.Result.Axes[0].PositionResolver.GetPositionIndex(oldTuple);

                        var tupleSortDirection = new TupleSortDirection();
                        tupleSortDirection.SortDirection = colSortDirection.SortDirection;
                        tupleSortDirection.TupleIndex = tupleIndex;
                        tupleSortDirection.Comparer = colSortDirection.Comparer;
                        tupleSortDirections.Add(tupleSortDirection);

                        // Maps sorted-axis index back to the original index. If original tuple 2
                        // now sits at position 5, indicesMap[5] = 2.
                        indicesMap[tupleIndex] = colSortDirection.TupleIndex;
                    }

                    var columnValueSorter = new ResultColumnValueSorter(this.Result, this.HasRows, this.HasColumns, tupleSortDirections);

                    this.Result = columnValueSorter.Sort();

                    foreach (var appliedTupleSortDirection in columnValueSorter.AppliedSortDirections)
                    {
                        // Rewrites each applied direction into original indexes, so
                        // AppliedColumnSortDirections uses the same numbering as
                        // ColumnSortDirections whether or not level sorting ran.
                        appliedTupleSortDirection.TupleIndex = indicesMap[appliedTupleSortDirection.TupleIndex];
                    }

                    this.AppliedColumnSortDirections = columnValueSorter.AppliedSortDirections;
                }
                else
                {
                    // With no level sort applied, Result's axis 0 has the original order, so the
                    // caller's indexes are used directly.
                    var columnValueSorter = new ResultColumnValueSorter(this.Result, this.HasRows, this.HasColumns, this.ColumnSortDirections);
                    this.Result = columnValueSorter.Sort();
                    this.AppliedColumnSortDirections = columnValueSorter.AppliedSortDirections;
                }
            }
            else
            {
                this.AppliedColumnSortDirections = new List<TupleSortDirection>();
            }
     


            // Axis 0 holds columns when HasColumns is true; otherwise the row axis is axis 0,
            // which is why the index is advanced only after the columns are handled.
            int resultAxisIndex = 0;
            IDictionary<int, int> oldColumnPositionToNewPositionMap = new Dictionary<int, int>();
            // With no column axis, columnCount stays 1, so ordinal / columnCount is the row and
            // ordinal % columnCount is always 0.
            int columnCount = 1;
            
            //init the column headers
            if (this.HasColumns)
            {
                var columnAxis = this.Result.Axes[resultAxisIndex];
                var originalColumnAxis = this.OriginalResult.Axes[resultAxisIndex];

                //Pass the array list indices:
                var indices = this.InitializeColumnHeaders(columnAxis, originalColumnAxis);

                for (int i = 0; i < indices.Count; i++)
                {
                    int oldPos = indices[i];
                    oldColumnPositionToNewPositionMap.Add(oldPos, i);
                }

                resultAxisIndex++;
                
                // Taken from the sorted axis; the cell arithmetic below treats it as the width of
                // the original cell grid as well.
                columnCount = columnAxis.Tuples.Count;
            }

            
            IDictionary<int, int> oldRowPositionToNewPositionMap = new Dictionary<int, int>();
            //init the row headers
            if (this.HasRows)
            {
                var rowAxis = this.Result.Axes[resultAxisIndex];
                var originalRowAxis = this.OriginalResult.Axes[resultAxisIndex];

                var indices = this.InitializeRowHeaders(rowAxis, originalRowAxis);
                
                for (int i = 0; i < indices.Count; i++)
                {
                    int oldPos = indices[i];
                    oldRowPositionToNewPositionMap.Add(oldPos, i);
                }
            }

            
            // A fresh list is built on every rebuild, so earlier ResultCells lists are not
            // changed.
            var resCells = new ArrayListCollection<TableViewResultCell>();
            //init the result cells
            for (int i = 0; i < this.Result.Cells.Count; i++)
            {
                var cell = this.Result.Cells[i];
                object value;
                // A missing property leaves the value null; the cast to string below throws if
                // FmtValue holds any other type.
                cell.Properties.TryGetValue("Value", out value);
                object fmtValue;
                cell.Properties.TryGetValue("FmtValue", out fmtValue);
                int ordinal = cell.CellOrdinal;
                var type = cell.DataType;


                // Example with columnCount 4: ordinal 6 is row 1, column 2. If old column 2 now
                // sits at 0, the ordinal becomes 1*4+0 = 4. If old row 1 now sits at 3, the row
                // step then gives 3*4+0 = 12. The column step keeps the row, so the row step reads
                // it unchanged.
                if (this.HasColumns)
                {
                    // An original column with no entry in the map throws KeyNotFoundException, as
                    // does an unmapped row below.
                    var column = ordinal % columnCount;
                    var newPosition = oldColumnPositionToNewPositionMap[column];
                    if (column != newPosition)
                    {
                        var row = ordinal / columnCount;
                        ordinal = row * columnCount + newPosition;
                    }
                }
                if (this.HasRows)
                {
                    var row = ordinal / columnCount;
                    var newPosition = oldRowPositionToNewPositionMap[row];
                    if (row != newPosition)
                    {
                        var column = ordinal % columnCount;
                        ordinal = newPosition * columnCount + column;
                    }
                }
                
                // CellOrdinal is the cell's position in the view grid, while ResultCellIndex keeps
                // its index into Result.Cells.
                resCells.Add(new TableViewResultCell 
                { 
                    Value = value, 
                    FormattedValue = (string)fmtValue, 
                    CellOrdinal = ordinal, 
                    ResultCellIndex = i, 
                    DataType = type 
                });

                // Assigned inside the loop, so when Result has no cells ResultCells stays null
                // from the reset above.
                this.ResultCells = resCells;
            }
            
            // Flags are set last, so an exception during the rebuild leaves the view stale and the
            // next read retries Initialize.
            this.IsModified = false;
            this.IsInitialized = true;
        }


        /// <summary>
        /// Initializes the column headers with the provided column axes.
        /// </summary>
        /// <param name="columnAxis">The sorted column axis.</param>
        /// <param name="originalColumnAxis">The original column axis.</param>
        /// <returns>The sorted positions.</returns>
        protected virtual IList<int> InitializeColumnHeaders(Axis columnAxis, Axis originalColumnAxis)
        {
            // The same list object goes to the factory and is returned after CreateHeaderCells.
            // Whatever the factory writes into it becomes the column position map in Initialize.
            IList<int> indices = new List<int>();
            // CompactColumnHeaders selects the compact factory; both factories lay column headers
            // out horizontally and take the column parent-in-front flag.
            if (this.ViewSettings.CompactColumnHeaders)
            {
                this.ColumnHeadersFactory = new TableCompactViewHeadersFactory(
                    columnAxis,
                    originalColumnAxis,
                    HeaderCellsLayoutOrientation.Horizontal,
                    this.ViewSettings.IsParentInFrontForColumns,
                    indices);
            }
            else
            {
                this.ColumnHeadersFactory = new TableViewHeadersFactory(
                    columnAxis,
                    originalColumnAxis,
                    HeaderCellsLayoutOrientation.Horizontal,
                    this.ViewSettings.IsParentInFrontForColumns,
                    indices);
            }
            this.ColumnHeaders = this.ColumnHeadersFactory.CreateHeaderCells();

            return indices;

           
        }

        /// <summary>
        /// Initializes the row headers with the provided row axes.
        /// </summary>
        /// <param name="rowAxis">The sorted row axis.</param>
        /// <param name="originalRowAxis">The original row axis.</param>
        /// <returns>The sorted positions.</returns>
        protected virtual IList<int> InitializeRowHeaders(Axis rowAxis, Axis originalRowAxis)
        {
            // Same contract as for columns: the factory fills this list, and Initialize turns it
            // into the row position map.
            IList<int> indices = new List<int>();

            // CompactRowHeaders selects the compact factory; row headers are laid out vertically
            // with the row parent-in-front flag.
            if (this.ViewSettings.CompactRowHeaders)
            {
                this.RowHeadersFactory = new TableCompactViewHeadersFactory(rowAxis, originalRowAxis, HeaderCellsLayoutOrientation.Vertical, this.ViewSettings.IsParentInFrontForRows, indices);
            }
            else
            {
                this.RowHeadersFactory = new TableViewHeadersFactory(rowAxis, originalRowAxis, HeaderCellsLayoutOrientation.Vertical, this.ViewSettings.IsParentInFrontForRows, indices);
            }
            this.RowHeaders = this.RowHeadersFactory.CreateHeaderCells();

            return indices;
        }


    }


    /// <summary>
    /// Represents the table view settings.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class TableViewSettings
    {
        /// <summary>
        /// All flags default to false, and Initialize reads them on every rebuild. Changing them
        /// does not set IsModified, so a change shows only after another rebuild is triggered or
        /// Initialize is called.
        /// </summary>
        public bool IsParentInFrontForColumns { get; set; }
        public bool IsParentInFrontForRows { get; set; }
        public bool CompactRowHeaders { get; set; }
        public bool CompactColumnHeaders { get; set; }
    }

}
