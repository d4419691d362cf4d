using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Olap.Core
{
    /// <summary>
    /// A header of the table view: the member MemberIndex of the tuple TupleIndex of the axis
    /// AxisName, placed at RowIndex/ColumnIndex of the header grid over RowSpan/ColumnSpan cells.
    /// </summary>
    public class TableViewHeaderCell
    {
        public string AxisName { get; set; }
        public int TupleIndex { get; set; }
        public int MemberIndex { get; set; }
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
        public int RowSpan { get; set; }
        public int ColumnSpan { get; set; }
        public string Caption { get; set; }
        public string MemberUniqueName { get; set; }

        /// <summary>
        /// Depth of the member in its hierarchy (its level number).
        /// </summary>
        public int Level { get; set; }

        public bool IsExpandable { get; set; }

        public bool IsExpanded { get; set; }

        public override string ToString()
        {
            return this.Caption;
        }
    }

    /// <summary>
    /// A result cell of the table view; CellOrdinal is its place in the view (row-major over the
    /// column count), ResultCellIndex the index of the cell in the Result.
    /// </summary>
    public class TableViewResultCell
    {
        public object Value { get; set; }
        public string FormattedValue { get; set; }
        public int CellOrdinal { get; set; }
        public int ResultCellIndex { get; set; }
        public Type DataType { get; set; }
    }

    /// <summary>
    /// Sorts the rows by the values of the column tuple TupleIndex.
    /// </summary>
    public class TupleSortDirection
    {
        public int TupleIndex { get; set; }
        public ListSortDirection SortDirection { get; set; }

        /// <summary>
        /// Compares the cell values; null compares them as numbers when both are, else as text.
        /// </summary>
        public IComparer<object> Comparer { get; set; }
    }

    /// <summary>
    /// Sorts the members of a level by their captions, within their parent.
    /// </summary>
    public class LevelSortDirection
    {
        public string LevelUniqueName { get; set; }
        public ListSortDirection SortDirection { get; set; }
    }

    internal enum HeaderCellsLayoutOrientation
    {
        /// <summary>
        /// Column headers: one grid row per tuple member, one grid column per tuple.
        /// </summary>
        Horizontal,

        /// <summary>
        /// Row headers: one grid row per tuple, one grid column per tuple member.
        /// </summary>
        Vertical,
    }

    internal interface ITableViewHeadersFactory
    {
        IList<TableViewHeaderCell> CreateHeaderCells();
    }
}
