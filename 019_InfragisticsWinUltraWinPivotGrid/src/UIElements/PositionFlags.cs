using System.ComponentModel;

namespace Infragistics.Win.UltraWinPivotGrid.UIElements
{
    #region PositionFlags Enumeration
    /// <summary>
    /// Determines the position of an element relative to the parent element.
    /// </summary>
	[EditorBrowsable(EditorBrowsableState.Advanced)]
    public enum PositionFlags
    {
		/// <summary>
		/// None of the flags are set.
		/// </summary>
		None = 0x00,

        /// <summary>
        /// Set if the element is the first row for its parent.
        /// </summary>
		FirstRow = 0x01,

        /// <summary>
        /// Set if the element is the last row for its parent.
        /// </summary>
		LastRow = 0x02,

        /// <summary>
        /// Set if the element is the first column for its parent.
        /// </summary>
		FirstColumn = 0x04,

        /// <summary>
        /// Set if the element is the last column for its parent.
        /// </summary>
		LastColumn = 0x08
    }
    #endregion // PositionFlags
}
