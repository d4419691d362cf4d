using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Infragistics.Documents.Excel;
using Infragistics.Documents.Excel.Filtering;
using Infragistics.Documents.Excel.Sorting;

namespace Infragistics.Controls.Grids.Core
{
    /// <summary>
    /// A column of a region of a worksheet that can be sorted and filtered: a table's column or a
    /// column of the worksheet's filter region. Areas are made for each use, so the sort and the
    /// column filters are kept with the region's owner (the table or the worksheet) and shared by
    /// every area over it. Sorting moves whole rows of the region; a row is hidden while any
    /// column filter rejects it.
    /// </summary>
    internal abstract class SortFilterAreaBase
    {
        private static readonly ConditionalWeakTable<object, RegionState> States = new ConditionalWeakTable<object, RegionState>();

        private readonly Worksheet _worksheet;
        private readonly WorksheetRegion _region;
        private readonly int _firstDataRow;
        private readonly int _column;
        private readonly RegionState _state;

        protected SortFilterAreaBase(object owner, Worksheet worksheet, WorksheetRegion region, bool hasHeaderRow, int relativeColumn)
        {
            _worksheet = worksheet;
            _region = region;
            _firstDataRow = hasHeaderRow ? region.FirstRow + 1 : region.FirstRow;
            _column = region.FirstColumn + relativeColumn;
            _state = States.GetValue(owner, key => new RegionState());
        }

        #region Properties

        /// <summary>
        /// The kind of most of the column's values; Default for a column without values.
        /// </summary>
        public CellContentType ContentType
        {
            get
            {
                var kinds = this.DataCells()
                    .Where(cell => cell != null && cell.Value != null)
                    .GroupBy(cell => KindOf(cell.Value))
                    .OrderByDescending(group => group.Count())
                    .ThenBy(group => group.Key == CellContentType.Text ? 0 : 1)
                    .Select(group => group.Key)
                    .ToList();

                return kinds.Count == 0 ? CellContentType.Default : kinds[0];
            }
        }

        public bool IsFiltered
        {
            get { return _state.Filters.Count > 0; }
        }

        public bool IsSorted
        {
            get { return _state.Sort != null; }
        }

        #endregion Properties

        /// <summary>
        /// Copies the sort and filters kept for the worksheet's filter region and tables; the
        /// action returned puts them back.
        /// </summary>
        internal static Action SaveStates(Worksheet worksheet)
        {
            var owners = new List<object> { worksheet };
            foreach (WorksheetTable table in worksheet.Tables)
                owners.Add(table);

            Action restore = null;
            foreach (object owner in owners)
            {
                RegionState state = States.GetValue(owner, key => new RegionState());
                SortCondition sort = state.Sort;
                int sortColumn = state.SortColumn;
                var filters = new Dictionary<int, ColumnFilter>(state.Filters);
                restore += () =>
                {
                    state.Sort = sort;
                    state.SortColumn = sortColumn;
                    state.Filters.Clear();
                    foreach (KeyValuePair<int, ColumnFilter> filter in filters)
                        state.Filters.Add(filter.Key, filter.Value);
                };
            }
            return restore;
        }

        #region Colours and icons present

        /// <summary>
        /// Calls back once for each fill of the column's visible cells, no fill included.
        /// </summary>
        public void ProcessCellColors(Action<CellFill> process)
        {
            foreach (CellFill fill in this.VisibleDataCells().Select(cell => cell == null || cell.Fill == null ? CellFill.NoColor : cell.Fill).Distinct())
                process(fill);
        }

        /// <summary>
        /// Calls back once for each font colour of the column's visible cells with values.
        /// </summary>
        public void ProcessFontColors(Action<WorkbookColorInfo> process)
        {
            foreach (WorkbookColorInfo color in this.VisibleDataCells().Where(cell => cell != null && cell.Value != null).Select(cell => cell.FontColorInfo ?? WorkbookColorInfo.Automatic).Distinct())
                process(color);
        }

        /// <summary>
        /// Calls back once for each icon shown in the column. Cells show icons only through icon
        /// conditional formats, which worksheets here do not hold, so there are none.
        /// </summary>
        public void ProcessIcons(Action<Tuple<FormatConditionIconSet, int?>> process)
        {
        }

        public bool IsSortedBy(CellFill fill)
        {
            FillSortCondition condition = this.ColumnSort as FillSortCondition;
            return condition != null && Equals(condition.Fill, fill);
        }

        public bool IsSortedBy(WorkbookColorInfo color)
        {
            FontColorSortCondition condition = this.ColumnSort as FontColorSortCondition;
            return condition != null && Equals(condition.FontColorInfo, color);
        }

        public bool IsSortedBy(Tuple<FormatConditionIconSet, int?> icon)
        {
            IconSortCondition condition = this.ColumnSort as IconSortCondition;
            return condition != null && condition.IconSet == icon.Item1 && condition.IconIndex == icon.Item2;
        }

        public bool IsFilteredBy(CellFill fill)
        {
            return this.IsColumnFilteredBy(fill);
        }

        public bool IsFilteredBy(WorkbookColorInfo color)
        {
            return this.IsColumnFilteredBy(color);
        }

        public bool IsFilteredBy(Tuple<FormatConditionIconSet, int?> icon)
        {
            return this.IsColumnFilteredBy(icon);
        }

        #endregion Colours and icons present

        #region Sorting

        /// <summary>
        /// Sorts the region's rows by this column with the condition, and keeps the condition for
        /// a later reapply.
        /// </summary>
        public void SetSortCondition(SortCondition condition)
        {
            _state.Sort = condition;
            _state.SortColumn = _column;
            this.Sort();
        }

        private SortCondition ColumnSort
        {
            get { return _state.SortColumn == _column ? _state.Sort : null; }
        }

        private void Sort()
        {
            if (_state.Sort == null)
                return;

            int rowCount = _region.LastRow - _firstDataRow + 1;
            var rows = new List<WorksheetCell[]>(rowCount);
            for (int row = _firstDataRow; row <= _region.LastRow; row++)
            {
                var cells = new WorksheetCell[_region.LastColumn - _region.FirstColumn + 1];
                for (int column = _region.FirstColumn; column <= _region.LastColumn; column++)
                    cells[column - _region.FirstColumn] = _worksheet.FindCell(row, column);

                rows.Add(cells);
            }

            int sortIndex = _state.SortColumn - _region.FirstColumn;
            SortCondition condition = _state.Sort;

            // OrderBy is a stable sort, so rows that compare equal keep their order
            var sorted = rows.OrderBy(cells => cells[sortIndex], Comparer<WorksheetCell>.Create(condition.Compare)).ToList();
            for (int i = 0; i < sorted.Count; i++)
            {
                for (int column = _region.FirstColumn; column <= _region.LastColumn; column++)
                    _worksheet.SetCell(_firstDataRow + i, column, sorted[i][column - _region.FirstColumn]);
            }

            this.ApplyFilters();
        }

        #endregion Sorting

        #region Filtering

        public void ApplyCellColorFilter(CellFill fill)
        {
            this.SetFilter(fill, cell => Equals(cell == null || cell.Fill == null ? CellFill.NoColor : cell.Fill, fill));
        }

        public void ApplyFontColorFilter(WorkbookColorInfo color)
        {
            this.SetFilter(color, cell => Equals(cell == null || cell.FontColorInfo == null ? WorkbookColorInfo.Automatic : cell.FontColorInfo, color));
        }

        /// <summary>
        /// Keeps the rows showing the icon; cells show no icons here, so only the request for no
        /// icon (a null index) keeps any.
        /// </summary>
        public void ApplyIconFilter(FormatConditionIconSet iconSet, int? iconIndex)
        {
            this.SetFilter(Tuple.Create(iconSet, iconIndex), cell => iconIndex == null);
        }

        /// <summary>
        /// Keeps the rows whose value equals the given one.
        /// </summary>
        public void ApplyValueFilter(object value)
        {
            this.SetFilter(value, cell => Equals(cell == null ? null : cell.Value, value));
        }

        /// <summary>
        /// Keeps the rows whose number is above (or below) the average of the column's numbers.
        /// </summary>
        public void ApplyAverageFilter(AverageFilterType type)
        {
            var numbers = this.DataCells().Where(cell => cell != null && KindOf(cell.Value) == CellContentType.Number).Select(cell => ToNumber(cell.Value)).ToList();
            double average = numbers.Count == 0 ? 0 : numbers.Average();

            this.SetFilter(type, cell =>
            {
                if (cell == null || KindOf(cell.Value) != CellContentType.Number)
                    return false;

                double number = ToNumber(cell.Value);
                return type == AverageFilterType.Above ? number > average : number < average;
            });
        }

        /// <summary>
        /// Keeps the rows dated from the first of this year through today.
        /// </summary>
        public void ApplyYearToDateFilter()
        {
            DateTime today = DateTime.Today;
            this.ApplyDateFilter("YearToDate", new DateTime(today.Year, 1, 1), today.AddDays(1));
        }

        /// <summary>
        /// Keeps the rows dated in the day, week, month, quarter or year before, holding or after
        /// today.
        /// </summary>
        public void ApplyRelativeDateRangeFilter(RelativeDateRangeOffset offset, RelativeDateRangeDuration duration)
        {
            DateTime today = DateTime.Today;
            int shift = offset == RelativeDateRangeOffset.Last ? -1 : offset == RelativeDateRangeOffset.Next ? 1 : 0;

            DateTime start;
            DateTime end;
            switch (duration)
            {
                case RelativeDateRangeDuration.Day:
                    start = today.AddDays(shift);
                    end = start.AddDays(1);
                    break;
                case RelativeDateRangeDuration.Week:
                    DayOfWeek firstDay = _worksheet.Workbook.CultureResolved.DateTimeFormat.FirstDayOfWeek;
                    start = today.AddDays(-(((int)today.DayOfWeek - (int)firstDay + 7) % 7)).AddDays(7 * shift);
                    end = start.AddDays(7);
                    break;
                case RelativeDateRangeDuration.Month:
                    start = new DateTime(today.Year, today.Month, 1).AddMonths(shift);
                    end = start.AddMonths(1);
                    break;
                case RelativeDateRangeDuration.Quarter:
                    start = new DateTime(today.Year, (today.Month - 1) / 3 * 3 + 1, 1).AddMonths(3 * shift);
                    end = start.AddMonths(3);
                    break;
                default:
                    start = new DateTime(today.Year + shift, 1, 1);
                    end = start.AddYears(1);
                    break;
            }

            this.ApplyDateFilter(Tuple.Create(offset, duration), start, end);
        }

        /// <summary>
        /// Keeps the rows dated in the month (1 to 12) or quarter (1 to 4) of any year.
        /// </summary>
        public void ApplyDatePeriodFilter(DatePeriodFilterType type, int value)
        {
            this.SetFilter(Tuple.Create(type, value), cell =>
            {
                if (cell == null || cell.Value is DateTime == false)
                    return false;

                int month = ((DateTime)cell.Value).Month;
                return type == DatePeriodFilterType.Month ? month == value : (month - 1) / 3 + 1 == value;
            });
        }

        /// <summary>
        /// Removes the filters of every column of the region and shows its rows.
        /// </summary>
        public void ClearFilters()
        {
            _state.Filters.Clear();
            this.ApplyFilters();
        }

        /// <summary>
        /// Sorts and filters again, so changed values are placed and shown by the same rules.
        /// </summary>
        public void Reapply()
        {
            this.Sort();
            this.ApplyFilters();
        }

        private void ApplyDateFilter(object description, DateTime start, DateTime end)
        {
            this.SetFilter(description, cell => cell != null && cell.Value is DateTime && start <= (DateTime)cell.Value && (DateTime)cell.Value < end);
        }

        private bool IsColumnFilteredBy(object value)
        {
            ColumnFilter filter;
            return _state.Filters.TryGetValue(_column, out filter) && Equals(filter.Description, value);
        }

        private void SetFilter(object description, Func<WorksheetCell, bool> predicate)
        {
            _state.Filters[_column] = new ColumnFilter { Description = description, Predicate = predicate };
            this.ApplyFilters();
        }

        private void ApplyFilters()
        {
            for (int row = _firstDataRow; row <= _region.LastRow; row++)
            {
                bool isShown = true;
                foreach (KeyValuePair<int, ColumnFilter> filter in _state.Filters)
                {
                    if (filter.Value.Predicate(_worksheet.FindCell(row, filter.Key)) == false)
                    {
                        isShown = false;
                        break;
                    }
                }

                _worksheet.SetRowHidden(row, !isShown);
            }
        }

        #endregion Filtering

        #region Helpers

        private IEnumerable<WorksheetCell> DataCells()
        {
            for (int row = _firstDataRow; row <= _region.LastRow; row++)
                yield return _worksheet.FindCell(row, _column);
        }

        private IEnumerable<WorksheetCell> VisibleDataCells()
        {
            for (int row = _firstDataRow; row <= _region.LastRow; row++)
            {
                if (_worksheet.IsRowHidden(row) == false)
                    yield return _worksheet.FindCell(row, _column);
            }
        }

        internal static CellContentType KindOf(object value)
        {
            if (value == null)
                return CellContentType.Default;

            if (value is DateTime)
                return CellContentType.Date;

            if (value is string || value is bool)
                return CellContentType.Text;

            return value is IConvertible ? CellContentType.Number : CellContentType.Text;
        }

        private static double ToNumber(object value)
        {
            return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        private sealed class RegionState
        {
            public SortCondition Sort;
            public int SortColumn = -1;
            public readonly Dictionary<int, ColumnFilter> Filters = new Dictionary<int, ColumnFilter>();
        }

        private sealed class ColumnFilter
        {
            public object Description;
            public Func<WorksheetCell, bool> Predicate;
        }

        #endregion Helpers
    }

    /// <summary>
    /// The sort and filter area of a table column.
    /// </summary>
    internal sealed class TableSortFilterArea : SortFilterAreaBase
    {
        public TableSortFilterArea(WorksheetTableColumn column)
            : base(column.Table, column.Table.Worksheet, column.Table.Region, true, column.Index)
        {
            this.Column = column;
        }

        public WorksheetTableColumn Column { get; private set; }
    }

    /// <summary>
    /// The sort and filter area of a column of a worksheet region.
    /// </summary>
    internal sealed class WorksheetSortFilterArea : SortFilterAreaBase
    {
        public WorksheetSortFilterArea(Worksheet worksheet, WorksheetRegion region, bool hasHeaderRow, int relativeColumn)
            : base(worksheet, worksheet, region, hasHeaderRow, relativeColumn)
        {
            this.RelativeColumn = relativeColumn;
        }

        /// <summary>
        /// The column's index within the region.
        /// </summary>
        public int RelativeColumn { get; private set; }
    }
}
