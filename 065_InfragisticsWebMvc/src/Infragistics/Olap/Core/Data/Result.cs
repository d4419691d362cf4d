using System.Collections.Generic;

namespace Infragistics.Olap.Core.Data
{
    /// <summary>
    /// The result of a query: the axes with their tuples and the cells, each cell addressed by its
    /// ordinal (row-major over the axes, the first axis running fastest).
    /// </summary>
    public class Result
    {
        public Result()
        {
            this.Axes = new List<Axis>();
            this.Cells = new List<Cell>();
        }

        public IList<Axis> Axes { get; set; }

        public IList<Cell> Cells { get; set; }

        public bool IsEmpty { get; set; }

        /// <summary>
        /// The result whose axis order the cell ordinals follow; null when this result is that
        /// result itself. Set on results that sorters build by reordering tuples.
        /// </summary>
        internal Result SourceResult { get; set; }

        internal Result OrdinalSource
        {
            get { return this.SourceResult ?? this; }
        }
    }

    public class Cell
    {
        public Cell()
        {
            this.Properties = new Dictionary<string, object>();
        }

        public int CellOrdinal { get; set; }

        /// <summary>
        /// Cell properties by name: "Value", "FmtValue" and the like.
        /// </summary>
        public Dictionary<string, object> Properties { get; set; }

        public System.Type DataType
        {
            get
            {
                object value;
                if (this.Properties != null && this.Properties.TryGetValue("Value", out value) && value != null)
                {
                    return value.GetType();
                }
                return null;
            }
        }
    }

    public class Axis
    {
        PositionResolver _positionResolver;

        public Axis(IList<Tuple> tuples, int numberOfMembers)
        {
            this.Tuples = tuples as List<Tuple> ?? new List<Tuple>(tuples ?? new Tuple[0]);
            this.MembersCount = numberOfMembers;
        }

        public string Name { get; set; }

        public List<Tuple> Tuples { get; private set; }

        /// <summary>
        /// Number of members in each tuple of this axis.
        /// </summary>
        public int MembersCount { get; private set; }

        public PositionResolver PositionResolver
        {
            get
            {
                if (this._positionResolver == null)
                {
                    this._positionResolver = new PositionResolver(this);
                }
                return this._positionResolver;
            }
        }
    }

    /// <summary>
    /// One position of an axis: a member of each hierarchy placed on the axis.
    /// </summary>
    public class Tuple : IPosition<string, object>
    {
        public Tuple(IList<AxisMember> members)
        {
            this.Members = members ?? new List<AxisMember>();
        }

        public IList<AxisMember> Members { get; private set; }

        public IPositionItem<string, object> this[int index]
        {
            get { return this.Members[index]; }
        }

        public int Count
        {
            get { return this.Members.Count; }
        }
    }

    public class AxisMember : IPositionItem<string, object>
    {
        public AxisMember()
        {
            this.Ordinal = -1;
        }

        public string HierarchyUniqueName { get; set; }
        public string UniqueName { get; set; }
        public string LevelUniqueName { get; set; }
        public string Caption { get; set; }
        public int LevelNumber { get; set; }

        /// <summary>
        /// Unique name of the member's parent in its hierarchy; null for a member of the top level.
        /// </summary>
        public string ParentKey { get; set; }

        /// <summary>
        /// XMLA display info: the low 16 bits hold the children count, bit 0x10000 tells that the
        /// next tuple holds a child of this member (drilled down).
        /// </summary>
        public uint DisplayInfo { get; set; }

        public Dictionary<string, string> Properties { get; set; }

        /// <summary>
        /// Sort key of the member in its level; -1 when unknown.
        /// </summary>
        public int Ordinal { get; set; }

        public string Key
        {
            get { return this.UniqueName; }
        }

        public object Value
        {
            get { return this; }
        }

        public int ChildrenCount
        {
            get { return (int)(this.DisplayInfo & 0xFFFF); }
        }

        public bool IsDrilledDown
        {
            get { return (this.DisplayInfo & 0x10000) != 0; }
        }
    }
}
