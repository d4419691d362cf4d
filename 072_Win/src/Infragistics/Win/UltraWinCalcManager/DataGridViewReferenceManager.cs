#region Using directives
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

using Infragistics.Win.CalcEngine;
using Infragistics.Shared;
#endregion // Using directives

namespace Infragistics.Win.UltraWinCalcManager
{
    /// <summary>
    /// Manages the <see cref="GridReference"/> objects for <see cref="UltraCalcManager"/>
    /// </summary>
    internal class DataGridViewReferenceManager: IDisposable
    {
        /// <summary>
        /// Owns one GridReference per DataGridView that takes part in calculations. Entries are
        /// created on demand by GetGridReference and leave the table only through
        /// RemoveGridReference(GridReference), which GridReference.Dispose calls.
        /// </summary>
        private UltraCalcManager calcManager;
        // key is the "Grid" (which actually is a System.Windows.Forms.DataGridView)
        // value is the a GridReference object
        private Hashtable gridReferencesHashtable;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridViewReferenceManager"/> class.
        /// </summary>
        /// <param name="calcManager">The calc manager.</param>
        internal DataGridViewReferenceManager(UltraCalcManager calcManager)
        {
            if (calcManager == null)
                throw new ArgumentNullException("calcManager");
            this.calcManager = calcManager;
        }

        internal UltraCalcManager CalcManager
        {
            get { return this.calcManager; }
        }

        internal IUltraCalcManager iUltraCalcManager
        {
            get { return this.calcManager; }
        }

        /// <summary>
        /// Created lazily, so a manager that never saw a grid holds no table and the remove methods
        /// can return early.
        /// </summary>
        internal Hashtable GridReferencesHashtable
        {
            get
            {
                if (this.gridReferencesHashtable == null)
                {
                    this.gridReferencesHashtable = new Hashtable();
                }
                return this.gridReferencesHashtable;
            }
        }

        /// <summary>
        /// Gets a GridReference object for the passed-in grid.
        /// </summary>
        internal GridReference GetGridReference(DataGridView grid)
        {
            if (grid == null)
                return null;

            // If the DataGridView is not to be used in our CalcManager, return null
            if (!this.CalcManager.GetUseInCalcManager(grid))
                return null;


            GridReference gridReference = this.GridReferencesHashtable[grid] as GridReference;
            if (gridReference == null)
            {
                // If we didn't find an existing one then create one now.
                gridReference = new GridReference(this.calcManager, grid);
                // The new reference is stored before it is registered with the engine, so a lookup
                // during AddReference finds this instance instead of building a second one.
                this.GridReferencesHashtable[grid] = gridReference;
                this.iUltraCalcManager.AddReference(gridReference);
            }

            return gridReference;
        }

        /// <summary>
        /// Removes the GridReference object for the passed-in grid.
        /// </summary>
        internal void RemoveGridReference(DataGridView grid)
        {
            if (grid == null)
                return;

            // Disposing the reference does the actual removal: GridReference.Dispose unhooks its
            // events, drops its columns and then calls back into
            // RemoveGridReference(GridReference).
            if (this.gridReferencesHashtable != null)
            {
                GridReference gridReference = this.gridReferencesHashtable[grid] as GridReference;
                if (gridReference != null)
                    gridReference.Dispose();
            }
        }

        /// <summary>
        /// Removes the GridReference object for the passed in GridReference.
        /// </summary>
        internal void RemoveGridReference(GridReference gridReference)
        {
            if (gridReference == null)
                return;

            // The ContainsValue check makes a second call harmless, for example when the grid's
            // Disposed event and this manager's Dispose both dispose the same reference.
            if (this.gridReferencesHashtable != null &&
                this.gridReferencesHashtable.ContainsValue(gridReference))
            {
                this.iUltraCalcManager.RemoveReference(gridReference);

                this.GridReferencesHashtable.Remove(gridReference.Grid);
            }
        }

        private void RemoveAllGridReferences()
        {
            if (this.gridReferencesHashtable == null)
                return;

            // The values are copied first because each Dispose removes its own entry from the
            // table, and changing a Hashtable while enumerating it throws.
            GridReference[] gridReferences = new GridReference[this.gridReferencesHashtable.Count];

            this.gridReferencesHashtable.Values.CopyTo(gridReferences, 0);
            foreach (GridReference gridReference in gridReferences)
            {
                gridReference.Dispose();
            }
        }

        /// <summary>
        /// Returns the ColumnReference for the passed-in column. If there isn't an existing one,
        /// a new one is created.
        /// </summary>
        internal ColumnReference GetColumnReference(DataGridViewColumn column)
        {
            if (column == null || column.DataGridView == null)
                return null;

            GridReference gridReference = this.GetGridReference(column.DataGridView);

            if (gridReference == null)
                return null;

            return gridReference.GetColumnReference(column);
        }

        /// <summary>
        /// Returns the CellReference of the passed in column and non-UnBound rowIndex.
        /// </summary>
        /// <param name="column">The specified column.</param>
        /// <param name="rowIndex">The zero-based index of the row.</param>
        internal IUltraCalcReference GetCellReference(DataGridViewColumn column, int rowIndex)
        {
            // When column is null or has no grid, this call returns null and the next line
            // dereferences column, so callers must pass a column that is already in a grid.
            ColumnReference columnReference = this.GetColumnReference(column);

            DataGridView grid = column.DataGridView;

            // An index outside the grid's rows returns an error reference instead of throwing.
            // With 5 rows, valid indexes are 0 to 4.
            if (rowIndex < 0 || rowIndex >= grid.Rows.Count)
                return new UltraCalcReferenceError(column.Name, "Invalid reference.");

            DataGridViewCell dataGridViewCell = grid.Rows[rowIndex].Cells[column.Name];
            return columnReference.GetCellReference(dataGridViewCell);
        }

        /// <summary>
        /// Returns true or false depending on whether the row meets the passed in criteria
        /// </summary>
        /// <param name="row">Row that needs to meet the criteria</param>
        /// <param name="nameValuePairs">Criteria</param>
        /// <returns>True or false depending on whether the row meets the passed in criteria</returns>
        internal static bool DoesRowMatchCriteria(DataGridViewRow row,
                                                  RefParser.NameValuePair[] nameValuePairs)
        {
            
            // Every pair must match. An empty criteria array matches any row.
            for (int i = 0; i < nameValuePairs.Length; ++i)
            {
                RefParser.NameValuePair nameValuePair = nameValuePairs[i];
                DataGridViewColumn column = row.DataGridView.Columns[nameValuePair.Name];
                if (column == null || !EqualValue(row, column, nameValuePair.Value))
                    return false;
            }
            return true;
        }

        internal static bool EqualValue(DataGridViewRow row,
                                        DataGridViewColumn column,
                                        string testVal)
        {
            // The cell text is compared to the criterion ignoring case, so "ABC" matches "abc". A
            // null cell value does not match.
            object cellValue = row.Cells[column.Name].Value;
            if (cellValue == null)
                return false;
            string normalizedValue = cellValue.ToString();
            return (0 == String.Compare(normalizedValue, testVal, true));
        }

        /// <summary>
        /// Returns the source column from a Reference. 
        /// </summary>
        internal static DataGridViewColumn GetColumnContext(DataGridViewRefBase reference)
        {
            ColumnReference columnRef = reference as ColumnReference;
            if (columnRef != null)
                return columnRef.Column;

            CellReference cellRef = reference as CellReference;
            if (cellRef != null)
                return cellRef.Column;

            return null;
        }

        internal static IUltraCalcReference GetUnderlyingReference(IUltraCalcReference reference)
        {
            // An unanchored reference is unwrapped one level. Any other reference is returned
            // unchanged.
            RefUnAnchored refUnAnchored = reference as RefUnAnchored;
            if (refUnAnchored == null)
                return reference;
            IUltraCalcReference childReference = refUnAnchored.WrappedReference;
            return childReference;
        }

        /// <summary>
        /// Returns a UltraCalcValue for the passed-in value/column combination.
        /// The passed-in val is of the type from the data source, and the column's
        /// formula value converter, if any, performs the conversion.
        /// </summary>
        /// 
        internal UltraCalcValue GetCalcValue(object val, DataGridViewColumn column)
        {
            // Without settings or a converter the raw data-source value is wrapped as it is.
            DataGridViewColumnCalcSettings settings = this.CalcManager.GetColumnCalcSettingsHelper(column, false);
            if (settings == null)
                return new UltraCalcValue(val);

            // If the column has a converter...
            IFormulaValueConverter converter = settings.FormulaValueConverter;
            if (converter != null)
                return converter.ConvertToUltraCalcValue(val, column);

            // Otherwise, we just create a normal UltraCalcValue.
            return new UltraCalcValue(val);
        }

        /// <summary>
        /// Returns the UltraCalcValue.Value for the given UltraCalcValue.
        /// </summary>
        internal object GetValueFormCalcValue(UltraCalcValue ultraCalcValue,
                                              IFormatProvider formatProvider,
                                              out bool isErrorValue, DataGridViewColumn column)
        {
            isErrorValue = false;
            // If the result is an error, we can't do nothing, so just return 
            // back the string value.
            if (ultraCalcValue.IsError)
            {
                isErrorValue = true;
                return ultraCalcValue.ToString(formatProvider);
            }

            DataGridViewColumnCalcSettings settings = this.CalcManager.GetColumnCalcSettingsHelper(column, false);
            if (settings != null)
            {
                IFormulaValueConverter converter = settings.FormulaValueConverter;
                if (converter != null)
                    return converter.ConvertFromUltraCalcValue(ultraCalcValue, column);
            }

            // The converter check runs before the null check, so a converter also decides what a
            // null result becomes. Without one, null becomes DBNull.
            if (ultraCalcValue.IsNull)
                return DBNull.Value;

            // A result may be a reference to a reference. The loop follows the chain until it
            // reaches a plain value.
            while (ultraCalcValue.IsReference)
            {
                IUltraCalcReference calcReference = ultraCalcValue.ToReference();

                // If we got a string then return that, it's probably a
                // result oa ToString
                if (calcReference == null)
                    return ultraCalcValue.ToString(formatProvider);
                ultraCalcValue = calcReference.Value;
            }

            object val = ultraCalcValue.Value;
            // Only types that data binding knows are returned as they are. Anything else,
            // including null, goes back as its formatted text.
            if (val != null &&
                DataBindingUtils.IsKnownType(val.GetType()))
                return val;

            return ultraCalcValue.ToString(formatProvider);
        }

        #region IDisposable Members

        /// <summary>
        ///  Disposes this instance of DataGridViewReferenceManager
        /// </summary>
        public void Dispose()
        {
            this.RemoveAllGridReferences();
        }

        #endregion
    }
}
