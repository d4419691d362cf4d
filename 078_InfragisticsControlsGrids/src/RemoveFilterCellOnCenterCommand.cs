using System.Collections.Generic;
using System.Linq;
using Infragistics.Controls.Grids.Primitives;
using Infragistics.Controls.Grids.Grouping;
using Infragistics.Olap;

namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// Removes a FilterCell for custom grouping.
    /// </summary>
    public class RemoveFilterCellOnCenterCommand : RemoveFilterCellCommand
    {
        /// <summary>
        /// Executes the actual command.
        /// </summary>
        /// <param name="parameter">The parameter to use as part of the execution logic.</param>
        public override void Execute(object parameter)
        {
            // Assumes the parameter is a FieldItemControl; any other type throws.
            FieldItemControl fc = (FieldItemControl)parameter;

            // Only fields in the rows part of a grouping data source are removed from the row
            // groups; the base command handles all others.
            if (fc.Owner.DropTargetType != PivotPartType.Rows || !(fc.Owner.PivotViewModel.DataSource is GroupingFlatDataSource))
            {
                base.Execute(parameter);

                return;
            }

            IAreaItemViewModel area = fc.Content as IAreaItemViewModel;
            GroupingFlatDataSource dataSource = fc.Owner.PivotViewModel.DataSource as GroupingFlatDataSource;

            // Removes the single field from the row groups collection.
            IEnumerable<IAreaItemViewModel> itemsToRemove = new System.Collections.Generic.List<object>() { area }.Cast<IAreaItemViewModel>();
            dataSource.RowsGroups.RemoveRange(itemsToRemove);

            this.CommandSource.Handled = true;

        }
    }
}
