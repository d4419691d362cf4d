using Infragistics.Olap.Data.Base;

namespace Infragistics.Controls.Grids.Grouping
{
    /// <summary>
    /// <see cref="Member"/> class represents a logical member of a hierarchy value. The <see cref="Caption"/> of a logical member in the UI is usually the same for all flat “range” members that correspond to that logical member on a particular drilldown level.
    /// </summary>
    public class Member : Infragistics.Olap.Data.Base.Member
    {
        /// <summary>
        /// Returns true if children members have been loaded.
        /// </summary>
        public bool IsLoaded
        {
            get { return base.IsLoaded; }
            set { base.IsLoaded = value; }
        }
    }
}
