/*
 * Distinguishes column headers from row headers with a two-value enumeration.
 */
namespace Infragistics.Win.UltraWinPivotGrid.Internal {

    #region HeaderType Enumeration

    enum HeaderType
    {
        Column,
        Row
    }

    #endregion
}
