#region Using directives
using System;
using System.Collections;
using System.Windows.Forms;

using Infragistics.Win.CalcEngine;
using Infragistics.Shared;
#endregion // Using directives

namespace Infragistics.Win.UltraWinCalcManager
{
    /// <summary>
    /// Calculation reference for one DataGridView. It is the root of its own reference tree, keeps
    /// one ColumnReference per column, and turns grid events into engine notifications.
    /// </summary>
    internal class GridReference : DataGridViewRefBase,
                                  IDisposable
    {
        string gridName;
        private UltraCalcManager calcManager;
        // key is the "Column" (which actually is a System.Windows.Forms.DataGridViewColumn)
        // value is the a ColumnReference object
        private Hashtable columnReferencesHashtable;
        
        /// <summary>
        /// When this is set, Grid_CellValueChanged skips engine notification. It is meant for
        /// writes made while results are stored.
        /// </summary>
        internal bool inCellValueSet;

        internal GridReference(UltraCalcManager calcManager,
                               System.Windows.Forms.DataGridView grid)
            : base(grid)
        {
            if (calcManager == null)
                throw new ArgumentNullException("calcManager");
            this.calcManager = calcManager;

            System.ComponentModel.ISite site = grid.Site;
            // A sited grid uses its designer site name, so formulas refer to the name shown in the
            // designer. The name is escaped so it parses as a reference element.
            this.gridName = site == null ? grid.Name : site.Name;
            this.gridName = RefParser.EscapeString(this.gridName, false);

            this.HookGridEvents();
        }

        #region AbsoluteName
        /// <summary>
        /// Gets the fully qualified name of the reference which is parsable by this <see cref="IUltraCalcManager"/>.
        /// </summary>
        /// <value>The fully qualified name of this reference or an empty string.</value>
        /// <remarks>
        /// <para class="body">This is particularly useful when passing a formula to <see cref="IUltraCalcReference.AddFormula(string)"/> or <see cref="IUltraCalcReference.AddDependent(IUltraCalcReference)"/> on a wrapped reference and you want to retrieve it back at a later point.</para>
        /// </remarks>
        public override string AbsoluteName
        {
            // Example: a grid named grid1 has the absolute name "//grid1".
            get { return "//" + this.ElementName; }
        }
        #endregion // AbsoluteName

        #region BaseParent
        /// <summary>
        /// Gets the base parent of the reference
        /// </summary>
        public override RefBase BaseParent
        {
            get { return null; }
        }
        #endregion

        #region BuildReference

        /// <summary>
        /// Creates a calc reference from a <see cref="RefParser"/>.
        /// </summary>
        /// <param name="buildRP">Build string parser for the reference</param>
        /// <param name="forceDataRef"></param>
        protected override IUltraCalcReference BuildReference(RefParser buildRP, bool forceDataRef)
        {
            bool shouldReturnRelativeRef;
            return this.BuildReferenceHelper(buildRP, forceDataRef, out shouldReturnRelativeRef);
        }
        #endregion //BuildReference

        #region CreateReference

        /// <summary>
        /// Creates a reference from the <paramref name="inReference"/> string.
        /// </summary>
        /// <param name="inReference">A string reference in the correct syntax</param>
        public override IUltraCalcReference CreateReference(string inReference)
        {
            // Just like in base.CreateReference, we want to be able to return an error instead of throwing exceptions
            try
            {
                RefParser rp = new RefParser(inReference);
                if (rp.TupleCount == 0)
                    return new UltraCalcReferenceError(inReference, SR.GetString("LER_Calc_InvalidReference", inReference));

                bool shouldReturnRelativeRef;
                IUltraCalcReference calcReference = this.BuildReferenceHelper(rp, false, out shouldReturnRelativeRef);

                // if we created a new ref rather than used an existing one then we'll want to unanchor it
                // if it is relative
                if (!shouldReturnRelativeRef || calcReference is UltraCalcReferenceError || !(calcReference is RefBase))
                    return calcReference; 

                RefBase refBase = (RefBase)calcReference;

                    // An anchored reference is wrapped in RefUnAnchored so that setting
                    // RelativeReference does not change the shared anchored instance.
                    if (refBase.IsAnchored)
                        refBase = new RefUnAnchored(refBase);

                refBase.RelativeReference = rp;

                return refBase;
            }
            catch (Exception ex)
            {
                // any exceptions we throw and don't catch in the calc engine we want to catch here and return
                // an error. This should be faster than throwing an exception, esp a grid exception.
                return new UltraCalcReferenceError(inReference, ex.Message);
            }

        }
        #endregion // CreateReference

        #region ElementName
        /// <summary>
        /// Returns the element name
        /// </summary>
        public override string ElementName
        {
            get { return this.gridName; }
        }
        #endregion // ElementName

        #region FindItem
        /// <summary>
        /// Returns the FlowNodeRef having the specified name. A reference is created if there is not an existing one. At present this is used only
        /// to return column schema references.
        /// </summary>
        /// <param name="name">Column name</param>
        public override IUltraCalcReference FindItem(string name)
        {
            // An unknown name becomes an error reference, because the column indexer would return
            // null here.
            if (!this.Grid.Columns.Contains(name))
            {
                string stringError = SR.GetString("LER_Calc_ColumnNotFound", this.gridName, name);
                return new UltraCalcReferenceError(name, stringError);
            }

            DataGridViewColumn column = this.Grid.Columns[name];
            return this.GetColumnReference(column);
        }

        /// <summary>
        /// Returns the reference for the column and the row name that identifies the  column
        /// </summary>
        /// <param name="name">Column name</param>
        /// <param name="index">Row name</param>
        public override IUltraCalcReference FindItem(string name, string index)
        {
            // An unknown column name gives a null column, so GetColumnReference returns null and
            // this produces an error reference.
            ColumnReference columnReference =
                this.GetColumnReference(this.Grid.Columns[name]);
            if (columnReference == null)
            {
                string stringError = SR.GetString("LER_Calc_InvalidReference", name);
                return new UltraCalcReferenceError(name, stringError);
            }

            CellReference cellReference = columnReference.GetCellReference(index);
            if (cellReference == null)
            {
                string stringError = SR.GetString("LER_Calc_InvalidReference", name);
                return new UltraCalcReferenceError(name, stringError);
            }

            return cellReference;
        }

        /// <summary>
        /// Returns the reference for a given column and row position
        /// </summary>
        /// <param name="name">Column name</param>
        /// <param name="index">Index of the row</param>
        /// <param name="isRelative">Indicates whether the row index is relative (other the logical) position of the row)</param>
        public override IUltraCalcReference FindItem(string name, int index, bool isRelative)
        {
            // Relative positions are not used with data grid
            if (isRelative)
                return this.FindItem(name);

            ColumnReference columnReference = this.GetColumnReference(this.Grid.Columns[name]);
            if (columnReference == null)
            {
                string stringError = SR.GetString("LER_Calc_InvalidReference", name);
                return new UltraCalcReferenceError(name, stringError);
            }

            CellReference cellReference = columnReference.GetCellReference(index);
            if (cellReference == null)
            {
                string stringError = SR.GetString("LER_Calc_InvalidReference", name);
                return new UltraCalcReferenceError(name, stringError);
            }

            return cellReference;
        }


        #endregion // FindItem

        #region FindRoot

        /// <summary>
        /// Recursively finds the root of the reference
        /// </summary>
        protected override RefBase FindRoot()
        {
            return this;
        }
        #endregion // FindRoot

        #region Properties

        #region Grid
        /// <summary>
        /// Gets the grid associated with this reference.
        /// </summary>
        public System.Windows.Forms.DataGridView Grid
        {
            // The grid is the context that was passed to the base constructor.
            get { return this.Context as System.Windows.Forms.DataGridView; }
        }
        #endregion // Grid

        internal Hashtable ColumnReferencesHashtable
        {
            get
            {
                if (columnReferencesHashtable == null)
                {
                    columnReferencesHashtable = new Hashtable();
                }
                return columnReferencesHashtable;
            }
        }

        internal UltraCalcManager CalcManager
        {
            get { return this.calcManager; }
        }

        internal IUltraCalcManager iUltraCalcManager
        {
            get { return this.calcManager; }
        }

        #endregion // Properties




        #region Reference creation methods

        /// <summary>
        /// called from BuildReference to create new reference for string
        /// </summary>
        /// <param name="newRef">format reference request</param>
        /// <returns></returns>
        private IUltraCalcReference BuildReferenceHelper(RefParser newRef, bool forceDataRef, out bool returnedRefFromThisGrid)
        {
            // The out flag stays false on every early error return and on hand-off to another
            // grid, so CreateReference returns those results unchanged.
            returnedRefFromThisGrid = false;

            System.Collections.IEnumerator e = newRef.GetEnumerator();

            if (newRef.IsFullyQualified)
            {
                if (!e.MoveNext())
                    return new UltraCalcReferenceError(newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString()));

                #region Handle relative references

                RefTuple current = (RefTuple)e.Current;

                if (current.Type != RefTuple.RefType.Item)
                    return new UltraCalcReferenceError(newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString()));

                // A scope on the first tuple selects a cell directly, by row index or by scope id,
                // from the column named in the next tuple.
                if (current.Scope != RefTuple.RefScope.Unspecified)
                {
                    // Only index and scope id scopes are supported on the initial tuple of a grid reference.
                    switch (current.Type)
                    {
                        case RefTuple.RefType.Item:
                            {
                                RefTuple elemName = null;
                                switch (current.Scope)
                                {
                                    case RefTuple.RefScope.Index:
                                        {
                                            int index = current.ScopeIndex;

                                            if (!e.MoveNext())
                                                return new UltraCalcReferenceError(newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString()));
                                            elemName = (RefTuple)e.Current;

                                            // Get the Item by its index (DataGridView is index based not name based)
                                            return this.FindItem(elemName.ToString(), index, false);
                                        }
                                    case RefTuple.RefScope.ScopeID:
                                    {
                                        // Take the next tuple and use that as the name.
                                        if (!e.MoveNext())
                                            return new UltraCalcReferenceError(newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString()));

                                        elemName = (RefTuple)e.Current;
                                        return this.FindItem(elemName.ToString(), current.ScopeID);
                                        }
                                    default:
                        return new UltraCalcReferenceError(newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString()));
                                }
                            }

                        default:
                    return new UltraCalcReferenceError(newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString()));
                    }
                }

                #endregion // Handle relative references

                #region Handle Fully qualified reference to a different grid

                // The grid name is compared ignoring case. A name that belongs to another grid is
                // resolved by the manager from the whole reference string.
                if (string.Compare(this.ElementName, current.Name, true) != 0)
                {
                    IUltraCalcReference resultRef = (RefBase)this.iUltraCalcManager.GetReference(newRef.ToString());

                    // If the reference is fully qualified and it is not for this grid then let the manager try to find it.
                    return resultRef;
                }

                #endregion // Handle Fully qualified reference to a different grid
            }

            returnedRefFromThisGrid = true;
            // The loop starts from this grid, and the enumerator is already past the grid tuple
            // when the reference was fully qualified.
            return this.RefLoop(this, e, forceDataRef);
        }





        #endregion // Reference creation methods


        #region Column Reference methods

        internal ColumnReference GetColumnReference(DataGridViewColumn column)
        {
            return this.GetColumnReference(column, true);
        }

        internal ColumnReference GetColumnReference(DataGridViewColumn column, bool createIfNeeded)
        {
            if (column == null)
                return null;

            ColumnReference columnReference = this.ColumnReferencesHashtable[column] as ColumnReference;
            if (columnReference == null &&
                createIfNeeded)
            {
                // A column from another grid, or one no longer in this grid, gets no reference.
                if (!this.Grid.Columns.Contains(column))
                    return null;

                // If we didn't find an existing one then create one now.
                columnReference = new ColumnReference(this.calcManager, column);
                // The reference is stored and registered before its formula is compiled, so the
                // formula can resolve references back to this column.
                this.ColumnReferencesHashtable[column] = columnReference;
                this.iUltraCalcManager.AddReference(columnReference);

                // After we add the reference we should see if there is a setting.
                //
                DataGridViewColumnCalcSettings settings = this.calcManager.GetColumnCalcSettingsHelper(column, false);
                    
                // If we call SetAndCompileFormula on a column that doesn't have a formula 
                // we won't unhook the previously hooked formula.
                // 
                if (settings != null && settings.HasFormula)
                    columnReference.SetAndCompileFormula(settings.Formula);
            }

            return columnReference;
        }

        /// <summary>
        /// Resposnsible for cleaning up the column references. Usually called from the column when it is removed.
        /// </summary>
        /// <param name="column"></param>
        internal void RemoveColumnReference(DataGridViewColumn column)
        {
            if (column == null)
                return;

            if (columnReferencesHashtable != null)
            {
                // Dispose removes the entry through RemoveColumnReference(ColumnReference).
                // Calling it from here keeps a single removal path.
                ColumnReference columnReference = this.ColumnReferencesHashtable[column] as ColumnReference;
                if (columnReference != null)
                    columnReference.Dispose();
            }
        }

        /// <summary>
        /// Resposnsible for cleaning up the column references. Usually called form within Dispose
        /// when the column reference is removed.
        /// </summary>
        /// <param name="columnReference"></param>
        internal void RemoveColumnReference(ColumnReference columnReference)
        {
            if (columnReference == null)
                return;

            // The ContainsValue check makes repeated removal, for example from Dispose, do
            // nothing.
            if (columnReferencesHashtable != null &&
                this.ColumnReferencesHashtable.ContainsValue(columnReference))
            {
                // Remove the formula first before removing the column
                // reference. This minimizes the number of errors thrown.
                //
                columnReference.SetAndCompileFormula(null);

                this.iUltraCalcManager.RemoveReference(columnReference);

                this.ColumnReferencesHashtable.Remove(columnReference.Column);
            }
        }

        private void RemoveAllColumnReferences()
        {
            if (columnReferencesHashtable == null)
                return;

            if (columnReferencesHashtable.Count == 0)
                return;

            ColumnReference[] columnReferences = new ColumnReference[this.columnReferencesHashtable.Count];

            // The values are copied because Dispose removes entries from the table while the loop
            // runs.
            this.ColumnReferencesHashtable.Values.CopyTo(columnReferences, 0);
            foreach (ColumnReference columnReference in columnReferences)
            {
                // Just to be safe, skip null entries.
                if (columnReference != null)
                    columnReference.Dispose();
            }
        }
        #endregion // Column Reference methods


        #region Event Handlers


        /// <summary>
        /// On any row or column visibility change, each visible column whose recalculation was
        /// deferred is handed back to the engine.
        /// </summary>
        private void RowsCollectionVisibilityChanged()
        {
            for (DataGridViewColumn column = this.Grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                 column != null;
                 column = this.Grid.Columns.GetNextColumn(column,
                                                          DataGridViewElementStates.Visible,
                                                          DataGridViewElementStates.None))
            {
                // This also creates references for visible columns that had none.
                ColumnReference colReference = this.GetColumnReference(column);
                if (colReference.RecalcDeferred)
                    this.iUltraCalcManager.RowsCollectionVisibilityChanged(colReference);
            }
        }

        #region Grid event handlers

        internal void HookGridEvents()
        {
            this.Grid.Disposed += new EventHandler(this.grid_Disposed);
            this.Grid.ColumnAdded += new DataGridViewColumnEventHandler(this.grid_ColumnAdded);
            this.Grid.ColumnRemoved += new DataGridViewColumnEventHandler(this.Grid_ColumnRemoved);
            this.Grid.Rows.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler(this.grid_rows_CollectionChanged);
            this.Grid.Sorted += new EventHandler(this.grid_Sorted);

            this.Grid.CellValueChanged += new DataGridViewCellEventHandler(this.Grid_CellValueChanged);

            this.Grid.RowStateChanged += new DataGridViewRowStateChangedEventHandler(this.Grid_RowStateChanged);
            this.Grid.ColumnStateChanged += new DataGridViewColumnStateChangedEventHandler(this.Grid_ColumnStateChanged);
        }

        /// <summary>
        /// This must remove the same handlers that HookGridEvents adds, otherwise the grid keeps
        /// this reference alive and keeps calling a disposed reference.
        /// </summary>
        internal void UnHookGridEvents()
        {
            this.Grid.Disposed -= new EventHandler(this.grid_Disposed);
            this.Grid.ColumnAdded -= new DataGridViewColumnEventHandler(this.grid_ColumnAdded);
            this.Grid.ColumnRemoved -= new DataGridViewColumnEventHandler(this.Grid_ColumnRemoved);
            this.Grid.Rows.CollectionChanged -= new System.ComponentModel.CollectionChangeEventHandler(this.grid_rows_CollectionChanged);
            this.Grid.Sorted -= new EventHandler(this.grid_Sorted);

            this.Grid.CellValueChanged -= new DataGridViewCellEventHandler(this.Grid_CellValueChanged);

            this.Grid.RowStateChanged -= new DataGridViewRowStateChangedEventHandler(this.Grid_RowStateChanged);
            this.Grid.ColumnStateChanged -= new DataGridViewColumnStateChangedEventHandler(this.Grid_ColumnStateChanged);
        }

        private void grid_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // GetColumnReference creates the new column's reference and registers it with the engine.
            this.GetColumnReference(e.Column);
        }

        private void Grid_ColumnRemoved(object sender, DataGridViewColumnEventArgs e)
        {
            // Passing false avoids creating a reference just to dispose it. The removed column is
            // no longer in the grid, so creation would return null anyway.
            ColumnReference reference = this.GetColumnReference(e.Column, false);
            if (reference == null)
                return;

            reference.Dispose();
        }

        private void grid_Disposed(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private void grid_Sorted(object sender, EventArgs e)
        {
            // Every column, not only the visible ones, is reported as re-sorted, and references
            // are created for any that are missing.
            foreach (DataGridViewColumn column in this.Grid.Columns)
            {
                ColumnReference columnRef = this.GetColumnReference(column);
                this.iUltraCalcManager.RowsCollectionReferenceSorted(columnRef);
            }
        }

        private void grid_rows_CollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            switch (e.Action)
            {
                case System.ComponentModel.CollectionChangeAction.Add:
                    {
                        DataGridViewRow row = e.Element as DataGridViewRow;
                        foreach (DataGridViewColumn column in this.Grid.Columns)
                        {
                            ColumnReference columnReference = this.GetColumnReference(column);
                            // A new row gets a cell reference in every column, and each one is
                            // reported to the engine as a row addition.
                            CellReference cellReference = columnReference.GetCellReference(row.Index);
                            this.iUltraCalcManager.AddRowReference(cellReference);
                        }
                        break;
                    }
                case System.ComponentModel.CollectionChangeAction.Remove:
                    {
                        DataGridViewRow row = e.Element as DataGridViewRow;
                        foreach (DataGridViewCell dataGridViewCell in row.Cells)
                        {
                            // A removed row's cells may have left their columns (ColumnIndex -1
                            // under Mono); a row's cells stand in the order of the columns.
                            DataGridViewColumn column = this.Grid.Columns[row.Cells.IndexOf(dataGridViewCell)];
                            ColumnReference columnReference = this.GetColumnReference(column);
                            // Passing false only disposes cell references that already exist and
                            // does not create them for a row that is going away.
                            CellReference cellReference = columnReference.GetCellReference(dataGridViewCell, false);

                            if (cellReference != null)
                                cellReference.Dispose();
                        }
                        break;
                    }
                case System.ComponentModel.CollectionChangeAction.Refresh:
                    {
                        // Refresh does not say which rows changed, so the whole grid is handed to
                        // the engine to resynchronize.
                        this.iUltraCalcManager.RowsCollectionReferenceResynched(this);
                        break;
                    }
            }
        }

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells have index -1 and are skipped, as are writes made while inCellValueSet
            // is set.
            if (this.inCellValueSet ||
                e.RowIndex == -1 ||
                e.ColumnIndex == -1)
                return;

            DataGridViewColumn col = this.Grid.Columns[e.ColumnIndex];
            ColumnReference columnRef = this.GetColumnReference(col);

            CellReference cellRef = columnRef.GetCellReference(e.RowIndex);
            this.iUltraCalcManager.NotifyValueChanged(cellRef);
        }

        private void Grid_ColumnStateChanged(object sender, DataGridViewColumnStateChangedEventArgs e)
        {
            DataGridViewElementStates stateChanged = e.StateChanged;

            // Only a change to the Visible state matters. Selection, read-only and other state
            // changes are ignored.
            if (stateChanged == DataGridViewElementStates.Visible)
            {
                this.RowsCollectionVisibilityChanged();
            }
        }

        private void Grid_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            DataGridViewElementStates stateChanged = e.StateChanged;

            if (stateChanged == DataGridViewElementStates.Visible)
            {

                this.RowsCollectionVisibilityChanged();
            }
        }
        #endregion // Grid event handlers

        #endregion // Event Handlers

        #region IDisposable Members

        /// <summary>
        /// Responsible for cleaning up all the references including the grid references and the column references.
        /// </summary>
        public void Dispose()
        {
            // The calcManager field is set only in the constructor, where it cannot be null, so
            // this check never returns early. Each call runs the full teardown again.
            if (this.calcManager == null)
                return;

            // Events are unhooked first so that removing columns does not start handlers on a
            // reference that is half torn down.
            this.UnHookGridEvents();

            // This will get the all the Column and Cell References removed
            this.RemoveAllColumnReferences();

            DataGridViewReferenceManager dataGridViewReferenceManager = this.CalcManager.DataGridViewReferenceManager;
            // The grid entry is removed last, after its column references have been taken out of
            // the engine.
            dataGridViewReferenceManager.RemoveGridReference(this);

        }

        #endregion
    }
}
