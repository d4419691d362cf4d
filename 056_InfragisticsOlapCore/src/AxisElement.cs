using System.Collections.Generic;

namespace Infragistics.Olap.Core
{
    /// <summary>
    /// The filter of one axis element: the unique names of the members kept for the hierarchy
    /// named Name.
    /// </summary>
    internal class AxisElement
    {
        public AxisElement(string name, IList<string> memberNames)
        {
            this.Name = name;
            this.MemberNames = memberNames;
        }

        public string Name { get; private set; }

        public IList<string> MemberNames { get; private set; }
    }

    /// <summary>
    /// A member of a result tuple to expand or collapse.
    /// </summary>
    internal class PositionInfo
    {
        public string AxisName { get; set; }
        public int TupleIndex { get; set; }
        public int MemberIndex { get; set; }
    }

    internal enum MeasureListLocation
    {
        Columns,
        Rows,
    }
}
