/*
 * Enumerates touch element kinds, valued from zero upward in declaration order, FilterButton being
 * five.
 */
namespace Infragistics.Win.UltraWinPivotGrid.Internal
{
	internal enum TouchElement
	{
		DropAreaScrollButton = 0,

		DropAreaScrollButtonAreaWidth,

		DropAreaItemRemoveButton,

		SortIndicator,

		ExpansionIndicator,

		FilterButton
	}
}
