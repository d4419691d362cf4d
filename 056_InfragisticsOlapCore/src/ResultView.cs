using System.Collections.Generic;
using System.Linq;
using Infragistics.Olap.Core.Data;

namespace Infragistics.Olap.Core
{
    /// <summary>
    /// The result a data source shows (VisibleResult), with the result holding everything fetched
    /// so far (FullResult). Expanding, collapsing and extending give a new view.
    /// </summary>
    internal class ResultView
    {
        public ResultView(Result fullResult, Result visibleResult, bool hasColumns, bool hasRows)
        {
            this.FullResult = fullResult;
            this.VisibleResult = visibleResult;
            this.HasColumns = hasColumns;
            this.HasRows = hasRows;
        }

        public Result FullResult { get; private set; }

        public Result VisibleResult { get; private set; }

        public bool HasColumns { get; private set; }

        public bool HasRows { get; private set; }

        /// <summary>
        /// The view with the children of the member shown, when FullResult holds them; otherwise
        /// null (the children must be fetched).
        /// </summary>
        public ResultView ExpandTupleMember(string axisName, int tupleIndex, int memberIndex)
        {
            // A null result means the children are not in FullResult and must be fetched. This
            // also covers a missing axis and a tuple index past the end.
            var axis = GetAxis(this.VisibleResult, axisName);
            var fullAxis = GetAxis(this.FullResult, axisName);
            if (axis == null || fullAxis == null || tupleIndex >= axis.Tuples.Count)
                return null;

            var parent = axis.Tuples[tupleIndex];
            // Only direct children count. They have the same member count, the same members before
            // memberIndex, and a member at memberIndex whose PARENT_UNIQUE_NAME is the parent's
            // unique name.
            var children = fullAxis.Tuples.Where(t => IsChildOf(t, parent, memberIndex)).ToList();
            if (children.Count == 0)
                return null;

            var visible = axis.Tuples.ToList();
            // Children go right after the parent, in FullResult's order. insertAt moves on only
            // after an insert, so skipping an already visible child keeps the order.
            int insertAt = tupleIndex + 1;
            foreach (var child in children)
            {
                if (!visible.Any(t => SameKeys(t, child)))
                    visible.Insert(insertAt++, child);
            }
            // Later sources win, so a cell in VisibleResult overrides FullResult's cell at the
            // same position.
            var result = Compose(this.VisibleResult, axisName, visible, new[] { this.FullResult, this.VisibleResult });
            return new ResultView(this.FullResult, result, this.HasColumns, this.HasRows);
        }

        /// <summary>
        /// The view without the tuples below the member (those that follow it with a descendant
        /// in its place and the same members before it).
        /// </summary>
        public ResultView CollapseTupleMember(string axisName, int tupleIndex, int memberIndex)
        {
            var axis = GetAxis(this.VisibleResult, axisName);
            if (axis == null || tupleIndex >= axis.Tuples.Count)
                return this;

            var parent = axis.Tuples[tupleIndex];
            var visible = new List<Tuple>();
            for (int i = 0; i < axis.Tuples.Count; i++)
            {
                var t = axis.Tuples[i];
                // Each later tuple is tested on its own, so it need not directly follow the
                // parent.
                bool below = i > tupleIndex && SamePrefix(t, parent, memberIndex)
                    && t.Members[memberIndex].LevelNumber > parent.Members[memberIndex].LevelNumber;
                if (!below)
                    visible.Add(t);
            }
            // Only VisibleResult supplies cells, so the cells of removed tuples drop out because
            // their tuples are no longer on the axis.
            var result = Compose(this.VisibleResult, axisName, visible, new[] { this.VisibleResult });
            return new ResultView(this.FullResult, result, this.HasColumns, this.HasRows);
        }

        /// <summary>
        /// Adds the tuples and cells of a result fetched for the children of positions of one
        /// axis: each new tuple goes after the last tuple holding its parent.
        /// </summary>
        public ResultView Extend(Result result, string axisName)
        {
            if (result == null || result.IsEmpty)
                return this;
            // With nothing shown yet, the fetched result becomes both the full and the visible
            // result.
            if (this.VisibleResult == null || this.VisibleResult.IsEmpty)
                return new ResultView(result, result, this.HasColumns, this.HasRows);

            var axis = GetAxis(this.VisibleResult, axisName);
            var newAxis = GetAxis(result, axisName);
            if (axis == null || newAxis == null)
                return this;

            var visible = axis.Tuples.ToList();
            foreach (var tuple in newAxis.Tuples)
            {
                if (visible.Any(t => SameKeys(t, tuple)))
                    continue;
                // Default position is the end, used when no visible tuple is an ancestor.
                int at = visible.Count;
                // Searching from the end finds the last ancestor; the while loop then skips its
                // existing descendants. With [A, A1, B] and a new A2 under A, A is found at 0, A1
                // is skipped, and A2 goes in at 2: [A, A1, A2, B].
                for (int i = visible.Count - 1; i >= 0; i--)
                {
                    if (IsAncestorOf(visible[i], tuple))
                    {
                        at = i + 1;
                        while (at < visible.Count && IsAncestorOf(visible[i], visible[at]))
                            at++;
                        break;
                    }
                }
                visible.Insert(at, tuple);
            }
            var visibleResult = Compose(this.VisibleResult, axisName, visible, new[] { this.VisibleResult, result });
            // The full axis takes the new visible order first, followed by whatever FullResult's
            // tuples the union adds.
            var fullResult = Compose(this.FullResult, axisName, visible.Union(GetAxis(this.FullResult, axisName).Tuples).ToList(), new[] { this.FullResult, result });
            return new ResultView(fullResult, visibleResult, this.HasColumns, this.HasRows);
        }

        internal static Axis GetAxis(Result result, string axisName)
        {
            if (result == null || result.Axes == null)
                return null;
            // Returns the first axis with that name, or null.
            return result.Axes.FirstOrDefault(a => a.Name == axisName);
        }

        static bool SameKeys(Tuple a, Tuple b)
        {
            // Same length and the same unique names, in order.
            return a.Count == b.Count && SamePrefix(a, b, a.Count);
        }

        static bool SamePrefix(Tuple a, Tuple b, int count)
        {
            for (int m = 0; m < count; m++)
                if (a.Members[m].UniqueName != b.Members[m].UniqueName)
                    return false;
            return true;
        }

        static string ParentOf(AxisMember member)
        {
            string parent = null;
            // Null when the member has no properties or no PARENT_UNIQUE_NAME.
            if (member.Properties != null)
                member.Properties.TryGetValue("PARENT_UNIQUE_NAME", out parent);
            return parent;
        }

        static bool IsChildOf(Tuple child, Tuple parent, int memberIndex)
        {
            return child.Count == parent.Count && SamePrefix(child, parent, memberIndex)
                && ParentOf(child.Members[memberIndex]) == parent.Members[memberIndex].UniqueName;
        }

        static bool IsAncestorOf(Tuple ancestor, Tuple tuple)
        {
            // The first member that differs decides. The tuple is under the ancestor only if that
            // member's parent is the ancestor's member there, one level only. Identical tuples
            // give false.
            for (int m = 0; m < tuple.Count && m < ancestor.Count; m++)
            {
                if (ancestor.Members[m].UniqueName == tuple.Members[m].UniqueName)
                    continue;
                return ParentOf(tuple.Members[m]) == ancestor.Members[m].UniqueName;
            }
            return false;
        }

        static string PathKey(Tuple t)
        {
            // Tuples with the same unique names in the same order get the same key.
            return string.Join("\u0001", t.Members.Select(m => m.UniqueName));
        }

        /// <summary>
        /// A result shaped as template, with the tuples of axis axisName replaced, and the cells of
        /// the sources placed at their new ordinals (later sources win).
        /// </summary>
        static Result Compose(Result template, string axisName, IList<Tuple> tuples, IEnumerable<Result> sources)
        {
            // Only the axis named axisName changes; the other axes are kept as they are.
            var axes = template.Axes.Select(a => a.Name == axisName ? new Axis(tuples, a.MembersCount) { Name = a.Name } : a).ToList();
            var indexMaps = axes.Select(a =>
            {
                var map = new Dictionary<string, int>();
                for (int i = 0; i < a.Tuples.Count; i++)
                    map[PathKey(a.Tuples[i])] = i;
                return map;
            }).ToList();

            // Cells are kept sorted by ordinal, and a later source replaces an earlier cell at the
            // same ordinal.
            var cells = new SortedDictionary<int, Cell>();
            foreach (var source in sources)
            {
                if (source == null || source.IsEmpty)
                    continue;
                var srcAxes = source.OrdinalSource.Axes;
                foreach (var cell in source.Cells)
                {
                    // The first axis varies fastest. With 3 columns and 2 rows, ordinal 4 is
                    // column 4 % 3 = 1 and row 4 / 3 = 1.
                    int rest = cell.CellOrdinal, ordinal = 0, factor = 1;
                    bool found = true;
                    for (int k = 0; k < srcAxes.Count && k < axes.Count; k++)
                    {
                        int count = srcAxes[k].Tuples.Count;
                        int index;
                        var key = PathKey(srcAxes[k].Tuples[rest % count]);
                        rest /= count;
                        var target = axes.FindIndex(a => a.Name == srcAxes[k].Name);
                        // A cell whose tuple is not on the target axis, or whose axis is missing,
                        // is dropped.
                        if (target < 0 || !indexMaps[target].TryGetValue(key, out index))
                        {
                            found = false;
                            break;
                        }
                        // The new ordinal uses the tuple's new index. If the column is now at
                        // index 2 of 4 and the row at 1, the ordinal is 2 + 1 * 4 = 6.
                        ordinal += index * factor;
                        factor *= axes[k].Tuples.Count;
                    }
                    if (found)
                        cells[ordinal] = new Cell { CellOrdinal = ordinal, Properties = cell.Properties };
                }
            }
            return new Result { Axes = axes.ToList<Axis>(), Cells = cells.Values.ToList() };
        }
    }

    internal static class ResultViewHelper
    {
        /// <summary>
        /// Copies the expanded flags of the positions of one axis from a view to the next.
        /// </summary>
        public static void SyncPositionExpansionState(string axisName, ResultView fromView, ResultView toView)
        {
            var from = ResultView.GetAxis(fromView.VisibleResult, axisName);
            var to = ResultView.GetAxis(toView.VisibleResult, axisName);
            if (from == null || to == null)
                return;
            // Both resolvers finish registering positions before their root infos are read.
            from.PositionResolver.CompleteRegisterPositions();
            to.PositionResolver.CompleteRegisterPositions();
            Copy(from.PositionResolver.RootPositionInfo, to.PositionResolver.RootPositionInfo);
        }

        /// <summary>
        /// Only keys present in both trees are copied, and the copy recurses into their children.
        /// Entries found in only one tree are left alone.
        /// </summary>
        static void Copy(PositionItemInfo<string, object> from, PositionItemInfo<string, object> to)
        {
            foreach (var entry in from)
            {
                PositionItemInfo<string, object> target;
                if (to.TryGetValue(entry.Key, out target))
                {
                    target.IsExpanded = entry.Value.IsExpanded;
                    Copy(entry.Value, target);
                }
            }
        }

        public static void SetPositionIsExpaned(string axisName, int tupleIndex, int memberIndex, bool isExpanded, ResultView view)
        {
            var axis = ResultView.GetAxis(view.VisibleResult, axisName);
            if (axis == null || tupleIndex >= axis.Tuples.Count)
                return;
            var tuple = axis.Tuples[tupleIndex];
            var host = axis.PositionResolver.GetHostPositionItemInfo(tuple, memberIndex);
            PositionItemInfo<string, object> position;
            // Nothing changes when the host or the member's key is not found.
            if (host != null && host.TryGetValue(tuple[memberIndex].Key, out position))
                position.IsExpanded = isExpanded;
        }
    }
}
