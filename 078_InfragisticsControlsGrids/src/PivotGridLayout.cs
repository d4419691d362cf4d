using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infragistics.Olap;
using Infragistics.Olap.Core.Data;

namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// Layout of a pivot grid: the depths of its result axes, the columns of the rows header area
    /// and the hidden columns and rows.
    /// </summary>
    public class PivotGridLayout
    {
        private readonly List<PivotHeaderColumn> _columnsForRowPanel = new List<PivotHeaderColumn>();
        private readonly ObservableCollection<PivotDataColumn> _hiddenColumns = new ObservableCollection<PivotDataColumn>();
        private readonly ObservableCollection<PivotDataRow> _hiddenRows = new ObservableCollection<PivotDataRow>();

        /// <summary>
        /// Creates a layout for a grid.
        /// </summary>
        public PivotGridLayout(XamPivotGrid grid)
        {
            this.Grid = grid;
        }

        /// <summary>
        /// The grid laid out.
        /// </summary>
        public XamPivotGrid Grid { get; private set; }

        /// <summary>
        /// The data source's result as laid out; null while there is none.
        /// </summary>
        internal PivotLayoutResult Result { get; private set; }

        /// <summary>
        /// One column per level shown in the rows header area.
        /// </summary>
        internal List<PivotHeaderColumn> PrivateColumnsForRowPanel
        {
            get { return _columnsForRowPanel; }
        }

        /// <summary>
        /// The columns the user has hidden.
        /// </summary>
        public ObservableCollection<PivotDataColumn> HiddenColumns
        {
            get { return _hiddenColumns; }
        }

        /// <summary>
        /// The rows the user has hidden.
        /// </summary>
        public ObservableCollection<PivotDataRow> HiddenRows
        {
            get { return _hiddenRows; }
        }

        /// <summary>
        /// Width of the rows header area: the sum of its column widths.
        /// </summary>
        public double RowsHeaderAreaWidth
        {
            get { return _columnsForRowPanel.Sum(c => c.ColumnWidthInternal); }
        }

        /// <summary>
        /// Reads the data source's result again and keeps one rows header column per row level,
        /// the columns already there keeping their widths.
        /// </summary>
        internal void Update()
        {
            IOlapViewModel dataSource = this.Grid.DataSource;

            this.Result = dataSource == null || dataSource.Result == null
                ? null
                : new PivotLayoutResult(dataSource.Result, dataSource.Columns.Count > 0);

            int levels = this.Result == null || this.Result.RowAxis.MaxDepthAxis.Length == 0
                ? 0
                : this.Result.RowAxis.MaxDepthAxis[this.Result.RowAxis.MaxDepthAxis.Length - 1];

            while (_columnsForRowPanel.Count < levels)
            {
                _columnsForRowPanel.Add(new PivotHeaderColumn());
            }

            if (_columnsForRowPanel.Count > levels)
            {
                _columnsForRowPanel.RemoveRange(levels, _columnsForRowPanel.Count - levels);
            }
        }
    }

    /// <summary>
    /// A result as the layout sees it: the levels shown on each axis.
    /// </summary>
    internal class PivotLayoutResult
    {
        /// <summary>
        /// Reads the axes of a result. The rows are the second axis ("Axis1") when there are
        /// columns, otherwise the first ("Axis0").
        /// </summary>
        public PivotLayoutResult(Result result, bool hasColumns)
        {
            this.Source = result;
            this.ColumnAxis = new PivotLayoutAxis(hasColumns ? GetAxis(result, "Axis0") : null);
            this.RowAxis = new PivotLayoutAxis(GetAxis(result, hasColumns ? "Axis1" : "Axis0"));
        }

        public Result Source { get; private set; }

        public PivotLayoutAxis ColumnAxis { get; private set; }

        public PivotLayoutAxis RowAxis { get; private set; }

        private static Axis GetAxis(Result result, string axisName)
        {
            return result.Axes == null ? null : result.Axes.FirstOrDefault(a => a.Name == axisName);
        }
    }

    /// <summary>
    /// The levels of one result axis.
    /// </summary>
    internal class PivotLayoutAxis
    {
        /// <summary>
        /// Counts the levels each hierarchy of the axis shows.
        /// </summary>
        public PivotLayoutAxis(Axis axis)
        {
            int hierarchies = axis == null || axis.Tuples.Count == 0 ? 0 : axis.Tuples.Max(t => t.Members.Count);
            this.MaxDepthAxis = new int[hierarchies];

            int total = 0;
            for (int h = 0; h < hierarchies; h++)
            {
                var levels = axis.Tuples.Where(t => t.Members.Count > h).Select(t => t.Members[h].LevelNumber).ToList();
                total += levels.Max() - levels.Min() + 1;
                this.MaxDepthAxis[h] = total;
            }
        }

        /// <summary>
        /// For each hierarchy of the axis, the number of levels shown by it and the hierarchies
        /// before it: the index of the first rows header column of the next hierarchy.
        /// </summary>
        public int[] MaxDepthAxis { get; private set; }
    }
}
