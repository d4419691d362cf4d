/*
 * Lists app styling roles; only PivotGridControlArea is declared, with value zero.
 */
namespace Infragistics.Win.UltraWinPivotGrid.Internal
{
	internal enum PivotGridAppStylingRole
    {
		PivotGridControlArea
    }
}
