using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Infragistics.Olap.Core.Data;

namespace Infragistics.Olap.Core
{
    /// <summary>
    /// Shared part of the sorters: a sorted result keeps the cells (and their ordinals) of the
    /// result it comes from and only reorders the tuples of its axes.
    /// </summary>
    internal abstract class ResultSorterBase
    {
        protected ResultSorterBase(Result result, bool hasRows, bool hasColumns)
        {
            this.Result = result;
            this.HasRows = hasRows;
            this.HasColumns = hasColumns;
        }

        protected Result Result { get; private set; }
        protected bool HasRows { get; private set; }
        protected bool HasColumns { get; private set; }

        protected Axis ColumnAxis
        {
            // When there are columns they are Axes[0], and the rows then move to Axes[1].
            get { return this.HasColumns ? this.Result.Axes[0] : null; }
        }

        protected Axis RowAxis
        {
            get { return this.HasRows ? this.Result.Axes[this.HasColumns ? 1 : 0] : null; }
        }

        /// <summary>
        /// Axes missing from the dictionary are reused as they are. Sorted axes keep their
        /// MembersCount and Name.
        /// </summary>
        protected Result CreateSortedResult(IDictionary<Axis, IList<Data.Tuple>> sortedTuples)
        {
            var axes = new List<Axis>();
            foreach (var axis in this.Result.Axes)
            {
                IList<Data.Tuple> tuples;
                if (sortedTuples.TryGetValue(axis, out tuples))
                    axes.Add(new Axis(tuples, axis.MembersCount) { Name = axis.Name });
                else
                    axes.Add(axis);
            }
            // Cells and OrdinalSource carry over, so cell ordinals still refer to the unsorted
            // layout.
            return new Result { Axes = axes, Cells = this.Result.Cells, SourceResult = this.Result.OrdinalSource };
        }

        /// <summary>
        /// Nulls first; two numbers compare as numbers, anything else as text.
        /// </summary>
        internal class DefaultValueComparer : IComparer<object>
        {
            public static readonly DefaultValueComparer Instance = new DefaultValueComparer();

            public int Compare(object x, object y)
            {
                if (x == null || y == null)
                    return (x == null ? 0 : 1) - (y == null ? 0 : 1);
                double dx, dy;
                // Strings are left out so that text stays text. As text "10" < "9", while as
                // numbers 10 > 9.
                if (x is IConvertible && y is IConvertible && !(x is string) && !(y is string))
                {
                    try
                    {
                        dx = Convert.ToDouble(x, CultureInfo.InvariantCulture);
                        dy = Convert.ToDouble(y, CultureInfo.InvariantCulture);
                        return dx.CompareTo(dy);
                    }
                    catch (FormatException)
                    {
                    }
                    catch (InvalidCastException)
                    {
                    }
                }
                // Values that cannot be turned into doubles also end up here.
                return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
            }
        }
    }

    /// <summary>
    /// Sorts the members of the levels named in the sort directions by caption, keeping each
    /// member's descendants (the tuples sharing it) together and the other levels in their order.
    /// </summary>
    internal class ResultHeaderSorter : ResultSorterBase
    {
        readonly IList<LevelSortDirection> _sortDirections;

        public ResultHeaderSorter(Result result, bool hasRows, bool hasColumns, IList<LevelSortDirection> sortDirections)
            : base(result, hasRows, hasColumns)
        {
            this._sortDirections = sortDirections;
            this.AppliedSortDirections = new List<LevelSortDirection>();
            this.AppliedSortDirectionsMap = new Dictionary<string, IDictionary<int, IDictionary<int, ListSortDirection>>>();
        }

        public IList<LevelSortDirection> AppliedSortDirections { get; private set; }

        /// <summary>
        /// Axis name, then member index in the tuples, then level number: the direction applied.
        /// </summary>
        public IDictionary<string, IDictionary<int, IDictionary<int, ListSortDirection>>> AppliedSortDirectionsMap { get; private set; }

        public Result Sort()
        {
            var byLevel = new Dictionary<string, LevelSortDirection>();
            // A later direction for the same level replaces an earlier one.
            foreach (var direction in this._sortDirections)
                byLevel[direction.LevelUniqueName] = direction;

            var sorted = new Dictionary<Axis, IList<Data.Tuple>>();
            // Columns are sorted before rows, and a missing axis is skipped.
            foreach (var axis in new[] { this.ColumnAxis, this.RowAxis })
            {
                if (axis == null)
                    continue;
                sorted[axis] = this.SortGroup(axis, axis.Tuples, 0, byLevel);
            }
            return this.CreateSortedResult(sorted);
        }

        IList<Data.Tuple> SortGroup(Axis axis, IList<Data.Tuple> tuples, int memberIndex, IDictionary<string, LevelSortDirection> byLevel)
        {
            // The recursion stops at an empty group or past the last member of the tuples.
            if (tuples.Count == 0 || memberIndex >= tuples[0].Count)
                return tuples;

            // Groups in the order their member first shows up.
            var groups = new List<List<Data.Tuple>>();
            // A member seen again later joins its first group, so its tuples end up together even
            // when they were not adjacent.
            var groupOf = new Dictionary<string, List<Data.Tuple>>();
            foreach (var tuple in tuples)
            {
                var key = tuple.Members[memberIndex].UniqueName;
                List<Data.Tuple> group;
                if (!groupOf.TryGetValue(key, out group))
                {
                    group = new List<Data.Tuple>();
                    groupOf.Add(key, group);
                    groups.Add(group);
                }
                group.Add(tuple);
            }

            // Members of a sorted level are sorted among the members of the same level in the
            // run; a parent member of another level keeps its place in front of them.
            var ordered = new List<List<Data.Tuple>>();
            int i = 0;
            while (i < groups.Count)
            {
                var member = groups[i][0].Members[memberIndex];
                LevelSortDirection direction;
                // A member with no level name is never sorted.
                if (member.LevelUniqueName != null && byLevel.TryGetValue(member.LevelUniqueName, out direction))
                {
                    int j = i;
                    // The run ends at the first group of another level. For example, an expanded
                    // parent's children at this index form a separate run behind it.
                    while (j < groups.Count && groups[j][0].Members[memberIndex].LevelUniqueName == member.LevelUniqueName)
                        j++;
                    var run = groups.GetRange(i, j - i);
                    // OrderBy is stable, so equal captions keep the order they first showed up in.
                    var comparer = StringComparer.CurrentCulture;
                    run = direction.SortDirection == ListSortDirection.Ascending
                        ? run.OrderBy(g => g[0].Members[memberIndex].Caption, comparer).ToList()
                        : run.OrderByDescending(g => g[0].Members[memberIndex].Caption, comparer).ToList();
                    ordered.AddRange(run);
                    // This records the level number of the run's first member.
                    this.MarkApplied(axis.Name, memberIndex, member.LevelNumber, direction);
                    i = j;
                }
                else
                {
                    ordered.Add(groups[i]);
                    i++;
                }
            }

            var result = new List<Data.Tuple>(tuples.Count);
            foreach (var group in ordered)
                result.AddRange(this.SortGroup(axis, group, memberIndex + 1, byLevel));
            return result;
        }

        void MarkApplied(string axisName, int memberIndex, int levelNumber, LevelSortDirection direction)
        {
            // Each direction is listed once, even when it applies to several runs or axes.
            if (!this.AppliedSortDirections.Contains(direction))
                this.AppliedSortDirections.Add(direction);

            IDictionary<int, IDictionary<int, ListSortDirection>> byMember;
            if (!this.AppliedSortDirectionsMap.TryGetValue(axisName, out byMember))
            {
                byMember = new Dictionary<int, IDictionary<int, ListSortDirection>>();
                this.AppliedSortDirectionsMap.Add(axisName, byMember);
            }
            IDictionary<int, ListSortDirection> byLevelNumber;
            if (!byMember.TryGetValue(memberIndex, out byLevelNumber))
            {
                byLevelNumber = new Dictionary<int, ListSortDirection>();
                byMember.Add(memberIndex, byLevelNumber);
            }
            byLevelNumber[levelNumber] = direction.SortDirection;
        }
    }

    /// <summary>
    /// Sorts the row tuples by the cell values in the column tuples the sort directions name; the
    /// first direction decides, the next ones break ties. The rows keep their hierarchy: an
    /// expanded member stays in front of its children, and siblings are sorted among themselves.
    /// </summary>
    internal class ResultColumnValueSorter : ResultSorterBase
    {
        readonly IList<TupleSortDirection> _sortDirections;

        public ResultColumnValueSorter(Result result, bool hasRows, bool hasColumns, IList<TupleSortDirection> sortDirections)
            : base(result, hasRows, hasColumns)
        {
            this._sortDirections = sortDirections;
            this.AppliedSortDirections = new List<TupleSortDirection>();
        }

        public IList<TupleSortDirection> AppliedSortDirections { get; private set; }

        public Result Sort()
        {
            var rowAxis = this.RowAxis;
            // Without rows the same Result instance comes back unsorted.
            if (rowAxis == null)
                return this.Result;

            var source = this.Result.OrdinalSource;
            var sourceColumns = this.HasColumns ? source.Axes[0] : null;
            var sourceRows = source.Axes[this.HasColumns ? 1 : 0];
            // Ordinal = source row × columnCount + source column. For example, with 4 columns, row
            // 2 and column 3 give ordinal 11. Without columns, columnCount is 1 and column is 0.
            int columnCount = sourceColumns != null ? sourceColumns.Tuples.Count : 1;

            var cells = new Dictionary<int, Cell>();
            // A later cell with the same ordinal replaces an earlier one.
            foreach (var cell in this.Result.Cells)
                cells[cell.CellOrdinal] = cell;

            // Every row tuple of this Result must be one of the source's row tuples, or the lookup
            // in value fails.
            var rowIndex = IndexMap(sourceRows);
            var columnIndex = sourceColumns != null ? IndexMap(sourceColumns) : null;

            Func<IEnumerable<Data.Tuple>, IOrderedEnumerable<Data.Tuple>> order = null;
            foreach (var direction in this._sortDirections)
            {
                int column = 0;
                if (this.HasColumns)
                {
                    // An out-of-range TupleIndex is skipped and not recorded as applied.
                    if (direction.TupleIndex < 0 || direction.TupleIndex >= this.ColumnAxis.Tuples.Count)
                        continue;
                    // TupleIndex counts on the current, possibly sorted, column axis and is turned
                    // into the source column position here.
                    column = columnIndex[this.ColumnAxis.Tuples[direction.TupleIndex]];
                }

                // column is declared inside the loop, so each direction's lambda keeps its own
                // column.
                Func<Data.Tuple, object> value = row =>
                {
                    Cell cell;
                    object v = null;
                    if (cells.TryGetValue(rowIndex[row] * columnCount + column, out cell))
                        cell.Properties.TryGetValue("Value", out v);
                    return v;
                };
                var comparer = direction.Comparer ?? DefaultValueComparer.Instance;
                bool ascending = direction.SortDirection == ListSortDirection.Ascending;
                // The previous order is captured here. Referring to order inside the new lambda
                // would make it call itself.
                var previous = order;
                if (previous == null)
                    order = rows => ascending ? rows.OrderBy(value, comparer) : rows.OrderByDescending(value, comparer);
                else
                    order = rows => ascending ? previous(rows).ThenBy(value, comparer) : previous(rows).ThenByDescending(value, comparer);

                // A copy is recorded, not the caller's object.
                this.AppliedSortDirections.Add(new TupleSortDirection { TupleIndex = direction.TupleIndex, SortDirection = direction.SortDirection, Comparer = direction.Comparer });
            }

            if (order == null)
                return this.Result;

            // Only the row axis is replaced. The columns stay in their current order.
            return this.CreateSortedResult(new Dictionary<Axis, IList<Data.Tuple>> { { rowAxis, SortSiblings(rowAxis.Tuples, 0, order) } });
        }

        /// <summary>
        /// Groups the tuples by their member at the index (in the order the members first show up),
        /// puts each group under the nearest group before it of a lower level number (its expanded
        /// parent), sorts the groups among their siblings by their first tuples and each group's
        /// tuples by the next member.
        /// </summary>
        static IList<Data.Tuple> SortSiblings(IList<Data.Tuple> tuples, int memberIndex, Func<IEnumerable<Data.Tuple>, IOrderedEnumerable<Data.Tuple>> order)
        {
            // With fewer than two tuples there is nothing to order.
            if (tuples.Count < 2 || memberIndex >= tuples[0].Count)
                return tuples;

            var groups = new Dictionary<string, List<Data.Tuple>>();
            var children = new Dictionary<Data.Tuple, List<Data.Tuple>>();
            var roots = new List<Data.Tuple>();
            var parents = new Stack<Data.Tuple>();
            foreach (var tuple in tuples)
            {
                var member = tuple.Members[memberIndex];
                List<Data.Tuple> group;
                if (groups.TryGetValue(member.UniqueName, out group))
                {
                    // Repeats of a member only join its group and do not enter the parent stack.
                    group.Add(tuple);
                    continue;
                }

                groups.Add(member.UniqueName, new List<Data.Tuple> { tuple });
                // This pops until the top has a lower level number. For example, level numbers 0,
                // 1, 1, 0: the second 1 becomes a sibling of the first under the 0, and the last 0
                // becomes a new root.
                while (parents.Count > 0 && parents.Peek().Members[memberIndex].LevelNumber >= member.LevelNumber)
                    parents.Pop();
                (parents.Count > 0 ? children[parents.Peek()] : roots).Add(tuple);
                children.Add(tuple, new List<Data.Tuple>());
                parents.Push(tuple);
            }

            var sorted = new List<Data.Tuple>(tuples.Count);
            Action<IEnumerable<Data.Tuple>> add = null;
            add = siblings =>
            {
                // Groups are ordered by their first tuples. ToList fixes the order before the
                // recursion adds to sorted.
                foreach (var first in order(siblings).ToList())
                {
                    // A group's own tuples come before its children, so an expanded member stays
                    // in front of them.
                    sorted.AddRange(SortSiblings(groups[first.Members[memberIndex].UniqueName], memberIndex + 1, order));
                    add(children[first]);
                }
            };
            add(roots);
            return sorted;
        }

        static Dictionary<Data.Tuple, int> IndexMap(Axis axis)
        {
            var map = new Dictionary<Data.Tuple, int>();
            // If a tuple is repeated, its last position wins.
            for (int i = 0; i < axis.Tuples.Count; i++)
                map[axis.Tuples[i]] = i;
            return map;
        }
    }
}
