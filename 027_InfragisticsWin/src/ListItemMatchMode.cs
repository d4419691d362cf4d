using System;

namespace Infragistics.Win
{
    /// <summary>
    /// The different types of matching modes against ValueList items used by methods on the DrawItemInfo.
    /// </summary>
    /// <see cref="Infragistics.Win.ListItemMatchMode"/>
    [CLSCompliant(false)]
    public enum ListItemMatchMode
    {
        /// <summary>
        /// Match mode used when the value being matched is a display text of a ValueList item.
        /// </summary>
        DisplayText = 0,

        /// <summary>
        /// Match mode used when the value being matched is the data value of a ValueList item.
        /// </summary>
        DataValue = 1
    }
}
