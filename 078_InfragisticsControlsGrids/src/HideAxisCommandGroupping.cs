/*
 * Hides the data column behind a group-by header cell by clearing its IsVisible flag, and marks
 * the command handled whatever the parameter.
 */
using Infragistics.Controls.Grids.Primitives;

namespace Infragistics.Controls.Grids
{
	/// <summary>
	///  Hides a row/column axis.
	/// </summary>
	public class HideAxisCommandGroupping : HideAxisCommand
	{
        public override void Execute(object parameter)
        {
            if (parameter is PivotColumnGroupByCell)
            {
                var pivotHeaderCell = parameter as PivotColumnGroupByCell;
                var grid = pivotHeaderCell.Grid;
                var column = pivotHeaderCell.Column as PivotDataColumn;
                column.IsVisible = false;
            }

            // This is set for every parameter, so nothing further handles this command.
            this.CommandSource.Handled = true;
        }
    }
}
