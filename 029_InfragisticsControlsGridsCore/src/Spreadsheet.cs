using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using Infragistics.Controls.Grids.Core.Dialogs;
using Infragistics.Core;
using Infragistics.Documents.Excel;
using Infragistics.Documents.Excel.Sorting;

namespace Infragistics.Controls.Grids.Core
{
    /// <summary>
    /// The spreadsheet: a workbook shown with an active worksheet and cell, the commands run on
    /// them, and the undo history of the changes. The platform controls show its dialogs when it
    /// asks for them through DialogRequested.
    /// </summary>
    public class Spreadsheet
    {
        // The bits of the current state. The menus read the high word's IsInEditMode bit
        // directly: while a cell is being edited, the filter definition items are disabled.
        private const long StateHasSortFilterArea = 1;
        private const long StateIsFiltered = 2;
        private const long StateIsSorted = 4;
        private const long StateIsInTable = 8;
        private const long StateIsInEditMode = 64;

        private static ResourceManager _resources;

        private readonly Stack<Action> _undoHistory = new Stack<Action>();

        public Spreadsheet(Workbook workbook)
        {
            this.Workbook = workbook;
            this.ActiveWorksheet = workbook.Worksheets.Count > 0 ? workbook.Worksheets[0] : workbook.AddWorksheet("Sheet1");
            this.ActiveCell = new SpreadsheetCell(0, 0);
            this.AllowAddWorksheet = true;
            this.AllowDeleteWorksheet = true;
        }

        #region Events

        /// <summary>
        /// Raised when a command asks for a dialog.
        /// </summary>
        public event EventHandler<SpreadsheetDialogRequestedEventArgs> DialogRequested;

        #endregion Events

        #region Properties

        public Workbook Workbook { get; private set; }

        public Worksheet ActiveWorksheet { get; set; }

        public SpreadsheetCell ActiveCell { get; set; }

        /// <summary>
        /// The table holding the active cell, or null.
        /// </summary>
        public WorksheetTable ActiveTable
        {
            get
            {
                foreach (WorksheetTable table in this.ActiveWorksheet.Tables)
                {
                    if (table.Region.Contains(this.ActiveCell.Row, this.ActiveCell.Column))
                        return table;
                }

                return null;
            }
        }

        public bool AllowAddWorksheet { get; set; }

        public bool AllowDeleteWorksheet { get; set; }

        /// <summary>
        /// Whether a cell is being edited.
        /// </summary>
        public bool IsInEditMode { get; set; }

        #endregion Properties

        #region Resources

        /// <summary>
        /// The resource string of the key, formatted with the arguments; the key itself when
        /// there is no such string.
        /// </summary>
        public string GetResourceString(string key, params object[] args)
        {
            if (_resources == null)
                _resources = new ResourceManager("Infragistics.Controls.Grids.Core.strings", typeof(Spreadsheet).Assembly);

            string text = string.IsNullOrEmpty(key) ? null : _resources.GetString(key);
            if (text == null)
                return key;

            return args == null || args.Length == 0 ? text : string.Format(CultureInfo.CurrentCulture, text, args);
        }

        #endregion Resources

        #region Commands

        /// <summary>
        /// The current state of the active cell, limited to the flags of the mask.
        /// </summary>
        public LongValue GetCurrentState(LongValue mask)
        {
            return this.GetCurrentState(mask, this.ActiveCell);
        }

        /// <summary>
        /// The current state of the cell, limited to the flags of the mask.
        /// </summary>
        public LongValue GetCurrentState(LongValue mask, SpreadsheetCell cell)
        {
            long low = 0;
            long high = 0;

            SortFilterAreaBase area = cell == null ? null : SpreadsheetUtilities.GetSortFilterArea(this.ActiveWorksheet, cell.Row, cell.Column);
            if (area != null)
            {
                low |= StateHasSortFilterArea;
                if (area.IsFiltered)
                    low |= StateIsFiltered;
                if (area.IsSorted)
                    low |= StateIsSorted;
                if (area is TableSortFilterArea)
                    low |= StateIsInTable;
            }

            if (this.IsInEditMode)
                high |= StateIsInEditMode;

            return new LongValue(low, high).Intersect(mask);
        }

        /// <summary>
        /// Whether the command can run in the state. The commands this spreadsheet runs are the
        /// sorting and filtering ones; the others are for the platform controls to handle.
        /// </summary>
        public bool CanExecuteCommand(SpreadsheetCommandType command, object commandParameter, LongValue state, bool isForMenu)
        {
            if ((state.High & StateIsInEditMode) != 0)
                return false;

            bool hasArea = (state.Low & StateHasSortFilterArea) != 0;
            switch (command)
            {
                case SpreadsheetCommandType.SortAscending:
                case SpreadsheetCommandType.SortDescending:
                case SpreadsheetCommandType.SortByCellColor:
                case SpreadsheetCommandType.SortByCellFontColor:
                case SpreadsheetCommandType.FilterByCellValue:
                case SpreadsheetCommandType.FilterByCellColor:
                case SpreadsheetCommandType.FilterByCellFontColor:
                    return hasArea;
                case SpreadsheetCommandType.ClearFilter:
                    return hasArea && (state.Low & StateIsFiltered) != 0;
                case SpreadsheetCommandType.ReapplyFilterAndSort:
                    return hasArea && (state.Low & (StateIsFiltered | StateIsSorted)) != 0;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Runs a command on the cell given as the parameter, or on the active cell.
        /// </summary>
        public void ExecuteCommand(SpreadsheetCommandType command, object commandParameter)
        {
            SpreadsheetCell cell = commandParameter as SpreadsheetCell ?? this.ActiveCell;
            LongValue state = this.GetCurrentState(LongValue.All(), cell);
            if (this.CanExecuteCommand(command, commandParameter, state, false) == false)
                throw new InvalidOperationException(this.GetResourceString("LE_CommandCannotExecute", command));

            SortFilterAreaBase area = SpreadsheetUtilities.GetSortFilterArea(this.ActiveWorksheet, cell.Row, cell.Column);
            WorksheetCell worksheetCell = this.ActiveWorksheet.FindCell(cell.Row, cell.Column);

            switch (command)
            {
                case SpreadsheetCommandType.SortAscending:
                case SpreadsheetCommandType.SortDescending:
                    SortDirection direction = command == SpreadsheetCommandType.SortAscending ? SortDirection.Ascending : SortDirection.Descending;
                    this.ExecuteActionWithUndo(SpreadsheetTransactionOperation.ApplySort, () => area.SetSortCondition(new OrderedSortCondition(direction)));
                    break;
                case SpreadsheetCommandType.SortByCellColor:
                    this.ExecuteActionWithUndo(SpreadsheetTransactionOperation.ApplySort, () => area.SetSortCondition(new FillSortCondition(FillOf(worksheetCell))));
                    break;
                case SpreadsheetCommandType.SortByCellFontColor:
                    this.ExecuteActionWithUndo(SpreadsheetTransactionOperation.ApplySort, () => area.SetSortCondition(new FontColorSortCondition(FontColorOf(worksheetCell))));
                    break;
                case SpreadsheetCommandType.FilterByCellValue:
                    this.ExecuteActionWithUndo(SpreadsheetTransactionOperation.ApplyFilter, () => area.ApplyValueFilter(worksheetCell == null ? null : worksheetCell.Value));
                    break;
                case SpreadsheetCommandType.FilterByCellColor:
                    this.ExecuteActionWithUndo(SpreadsheetTransactionOperation.ApplyFilter, () => area.ApplyCellColorFilter(FillOf(worksheetCell)));
                    break;
                case SpreadsheetCommandType.FilterByCellFontColor:
                    this.ExecuteActionWithUndo(SpreadsheetTransactionOperation.ApplyFilter, () => area.ApplyFontColorFilter(FontColorOf(worksheetCell)));
                    break;
                case SpreadsheetCommandType.ClearFilter:
                    this.ExecuteActionWithUndo(SpreadsheetTransactionOperation.ApplyFilter, area.ClearFilters);
                    break;
                case SpreadsheetCommandType.ReapplyFilterAndSort:
                    this.ExecuteActionWithUndo(SpreadsheetTransactionOperation.ApplySort, area.Reapply);
                    break;
            }
        }

        /// <summary>
        /// Runs the change so that Undo can take it back: the cells, hidden rows and the sort and
        /// filters kept for the worksheet's regions.
        /// </summary>
        public void ExecuteActionWithUndo(SpreadsheetTransactionOperation operation, Action action)
        {
            Worksheet worksheet = this.ActiveWorksheet;
            object snapshot = worksheet.Snapshot();
            Action restoreSortFilter = SortFilterAreaBase.SaveStates(worksheet);
            action();
            _undoHistory.Push(() => { worksheet.Restore(snapshot); restoreSortFilter(); });
        }

        /// <summary>
        /// Takes back the last change; false when there is none.
        /// </summary>
        public bool Undo()
        {
            if (_undoHistory.Count == 0)
                return false;

            _undoHistory.Pop()();
            return true;
        }

        private static CellFill FillOf(WorksheetCell cell)
        {
            return cell == null || cell.Fill == null ? CellFill.NoColor : cell.Fill;
        }

        private static WorkbookColorInfo FontColorOf(WorksheetCell cell)
        {
            return cell == null || cell.FontColorInfo == null ? WorkbookColorInfo.Automatic : cell.FontColorInfo;
        }

        #endregion Commands

        #region Dialogs

        public void ShowFilterDialogForTable(WorksheetTableColumn column, SpreadsheetFilterDialogOption option)
        {
            this.OnDialogRequested(new SpreadsheetDialogRequestedEventArgs(SpreadsheetDialogType.Filter, column.Table.Region.FirstColumn + column.Index, option));
        }

        public void ShowFilterDialogForWorksheet(int relativeColumn, SpreadsheetFilterDialogOption option)
        {
            this.OnDialogRequested(new SpreadsheetDialogRequestedEventArgs(SpreadsheetDialogType.Filter, this.WorksheetColumn(relativeColumn), option));
        }

        public void ShowTopOrBottomDialogForTable(WorksheetTableColumn column)
        {
            this.OnDialogRequested(new SpreadsheetDialogRequestedEventArgs(SpreadsheetDialogType.TopOrBottom, column.Table.Region.FirstColumn + column.Index, null));
        }

        public void ShowTopOrBottomDialogForWorksheet(int relativeColumn)
        {
            this.OnDialogRequested(new SpreadsheetDialogRequestedEventArgs(SpreadsheetDialogType.TopOrBottom, this.WorksheetColumn(relativeColumn), null));
        }

        private int WorksheetColumn(int relativeColumn)
        {
            WorksheetRegion region = this.ActiveWorksheet.FilterRegion ?? this.ActiveWorksheet.GetUsedRange();
            return (region == null ? 0 : region.FirstColumn) + relativeColumn;
        }

        private void OnDialogRequested(SpreadsheetDialogRequestedEventArgs e)
        {
            EventHandler<SpreadsheetDialogRequestedEventArgs> handler = this.DialogRequested;
            if (handler != null)
                handler(this, e);
        }

        #endregion Dialogs
    }

    public enum SpreadsheetDialogType
    {
        Filter,
        TopOrBottom
    }

    /// <summary>
    /// The dialog a command asks for, with the worksheet column it is for and the option it
    /// opens with.
    /// </summary>
    public class SpreadsheetDialogRequestedEventArgs : EventArgs
    {
        public SpreadsheetDialogRequestedEventArgs(SpreadsheetDialogType dialogType, int column, SpreadsheetFilterDialogOption? option)
        {
            this.DialogType = dialogType;
            this.Column = column;
            this.Option = option;
        }

        public SpreadsheetDialogType DialogType { get; private set; }

        public int Column { get; private set; }

        public SpreadsheetFilterDialogOption? Option { get; private set; }
    }
}
