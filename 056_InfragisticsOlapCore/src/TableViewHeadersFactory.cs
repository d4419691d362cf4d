using System.Collections.Generic;
using Infragistics.Olap.Core.Data;

namespace Infragistics.Olap.Core
{
    /// <summary>
    /// Builds the headers of an axis in the order of its (possibly sorted) tuples: for each member
    /// index a header spans the run of tuples that share the members up to it. Fills indices with
    /// the position in the original axis of each tuple, in the new order.
    /// </summary>
    internal class TableViewHeadersFactory : ITableViewHeadersFactory
    {
        public TableViewHeadersFactory(Axis axis, Axis originalAxis, HeaderCellsLayoutOrientation orientation, bool isParentInFront, IList<int> indices)
        {
            this.Axis = axis;
            this.OriginalAxis = originalAxis;
            this.Orientation = orientation;
            this.IsParentInFront = isParentInFront;
            this.Indices = indices;
        }

        protected Axis Axis { get; private set; }
        protected Axis OriginalAxis { get; private set; }
        protected HeaderCellsLayoutOrientation Orientation { get; private set; }
        protected bool IsParentInFront { get; private set; }
        protected IList<int> Indices { get; private set; }

        public IList<TableViewHeaderCell> CreateHeaderCells()
        {
            this.Indices.Clear();
            var tuples = this.Axis.Tuples;
            var original = this.OriginalAxis.Tuples;
            var originalIndex = new Dictionary<Tuple, int>();
            for (int i = 0; i < original.Count; i++)
                originalIndex[original[i]] = i;

            for (int i = 0; i < tuples.Count; i++)
            {
                int index;
                if (!originalIndex.TryGetValue(tuples[i], out index))
                    index = this.OriginalAxis.PositionResolver.GetPositionIndex(tuples[i]);
                this.Indices.Add(index);
            }

            return this.CreateCells();
        }

        protected virtual IList<TableViewHeaderCell> CreateCells()
        {
            var cells = new List<TableViewHeaderCell>();
            var tuples = this.Axis.Tuples;
            int membersCount = tuples.Count > 0 ? tuples[0].Count : 0;
            for (int m = 0; m < membersCount; m++)
            {
                int start = 0;
                while (start < tuples.Count)
                {
                    int end = start + 1;
                    while (end < tuples.Count && SamePrefix(tuples[start], tuples[end], m + 1))
                        end++;

                    var cell = this.CreateCell(start, m);
                    int span = end - start;
                    if (this.Orientation == HeaderCellsLayoutOrientation.Horizontal)
                    {
                        cell.RowIndex = m;
                        cell.ColumnIndex = start;
                        cell.RowSpan = 1;
                        cell.ColumnSpan = span;
                    }
                    else
                    {
                        cell.RowIndex = start;
                        cell.ColumnIndex = m;
                        cell.RowSpan = span;
                        cell.ColumnSpan = 1;
                    }
                    cells.Add(cell);
                    start = end;
                }
            }
            return cells;
        }

        protected TableViewHeaderCell CreateCell(int tupleIndex, int memberIndex)
        {
            var member = this.Axis.Tuples[tupleIndex].Members[memberIndex];
            // Expanded when the next tuple of the unsorted axis holds a child of the member (what
            // the drilled-down bit tells, which the members a view keeps from earlier results lack).
            int next = this.Indices[tupleIndex] + 1;
            string parentOfNext = null;
            if (next < this.OriginalAxis.Tuples.Count && this.OriginalAxis.Tuples[next].Members[memberIndex].Properties != null)
                this.OriginalAxis.Tuples[next].Members[memberIndex].Properties.TryGetValue("PARENT_UNIQUE_NAME", out parentOfNext);
            return new TableViewHeaderCell
            {
                AxisName = this.Axis.Name,
                TupleIndex = tupleIndex,
                MemberIndex = memberIndex,
                Caption = member.Caption,
                MemberUniqueName = member.UniqueName,
                Level = member.LevelNumber,
                IsExpandable = member.ChildrenCount > 0,
                IsExpanded = parentOfNext == member.UniqueName,
            };
        }

        static bool SamePrefix(Tuple a, Tuple b, int count)
        {
            for (int m = 0; m < count; m++)
            {
                if (a.Members[m].UniqueName != b.Members[m].UniqueName)
                    return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Compact headers: all the members of a tuple share one header line, so the axis has a
    /// single header row (columns) or column (rows); each tuple gets one header, for its innermost
    /// member, with Level telling its depth for indenting.
    /// </summary>
    internal class TableCompactViewHeadersFactory : TableViewHeadersFactory
    {
        public TableCompactViewHeadersFactory(Axis axis, Axis originalAxis, HeaderCellsLayoutOrientation orientation, bool isParentInFront, IList<int> indices)
            : base(axis, originalAxis, orientation, isParentInFront, indices)
        {
        }

        protected override IList<TableViewHeaderCell> CreateCells()
        {
            var cells = new List<TableViewHeaderCell>();
            var tuples = this.Axis.Tuples;
            for (int i = 0; i < tuples.Count; i++)
            {
                var cell = this.CreateCell(i, tuples[i].Count - 1);
                bool horizontal = this.Orientation == HeaderCellsLayoutOrientation.Horizontal;
                cell.RowIndex = horizontal ? 0 : i;
                cell.ColumnIndex = horizontal ? i : 0;
                cell.RowSpan = 1;
                cell.ColumnSpan = 1;
                cells.Add(cell);
            }
            return cells;
        }
    }
}
