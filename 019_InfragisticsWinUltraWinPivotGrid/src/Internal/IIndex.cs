using System;

namespace Infragistics.Win.UltraWinPivotGrid.Internal
{
    /// <summary>
    /// interface for object that contain index.
    /// </summary>
    interface IIndex
    {
        /// <summary>
        /// Gets Index.
        /// </summary>
        int Index { get; }
    }
}
