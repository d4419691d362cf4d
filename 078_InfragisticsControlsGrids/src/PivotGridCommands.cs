using System;
using System.Windows.Input;
using Infragistics.Controls.Grids.Primitives;
using Infragistics.Olap;

namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// The commands a <see cref="XamPivotGridCommandSource"/> can run.
    /// </summary>
    public enum PivotGridCommandType
    {
        /// <summary>
        /// Removes a field from its area.
        /// </summary>
        RemoveFilterCell,

        /// <summary>
        /// Hides a column or row.
        /// </summary>
        HideAxis,

        /// <summary>
        /// Shows the chooser of the row fields.
        /// </summary>
        ShowRowFieldChooser
    }

    /// <summary>
    /// Runs a pivot grid command chosen by its type.
    /// </summary>
    public class XamPivotGridCommandSource
    {
        /// <summary>
        /// The command run.
        /// </summary>
        public PivotGridCommandType CommandType { get; set; }

        /// <summary>
        /// Set by the command once it has been carried out.
        /// </summary>
        public bool Handled { get; set; }

        /// <summary>
        /// Runs the command of <see cref="CommandType"/> with a parameter.
        /// </summary>
        public void Execute(object parameter)
        {
            this.Handled = false;

            ICommand command = this.ResolveCommand();
            PivotGridCommandBase pivotCommand = command as PivotGridCommandBase;
            if (pivotCommand != null)
            {
                pivotCommand.CommandSource = this;
            }

            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }

        /// <summary>
        /// Returns the command of <see cref="CommandType"/>; null for a type with no command here.
        /// </summary>
        protected virtual ICommand ResolveCommand()
        {
            switch (this.CommandType)
            {
                case PivotGridCommandType.RemoveFilterCell:
                    return new RemoveFilterCellCommand();
                case PivotGridCommandType.HideAxis:
                    return new HideAxisCommand();
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// A pivot grid command run by a <see cref="XamPivotGridCommandSource"/>.
    /// </summary>
    public abstract class PivotGridCommandBase : ICommand
    {
        /// <summary>
        /// Not raised: the commands can always run.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// The source running the command.
        /// </summary>
        public XamPivotGridCommandSource CommandSource { get; internal set; }

        /// <summary>
        /// Returns true.
        /// </summary>
        public virtual bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Runs the command.
        /// </summary>
        public abstract void Execute(object parameter);
    }

    /// <summary>
    /// Hides the data column or row a header cell heads.
    /// </summary>
    public class HideAxisCommand : PivotGridCommandBase
    {
        /// <summary>
        /// Hides the column or row of the <see cref="PivotHeaderCell"/> given.
        /// </summary>
        public override void Execute(object parameter)
        {
            PivotHeaderCell cell = parameter as PivotHeaderCell;
            if (cell != null)
            {
                if (cell.Column is PivotDataColumn)
                {
                    ((PivotDataColumn)cell.Column).IsVisible = false;
                }
                else if (cell.Column is PivotDataRow)
                {
                    ((PivotDataRow)cell.Column).IsVisible = false;
                }
            }

            this.CommandSource.Handled = true;
        }
    }

    /// <summary>
    /// Removes a field from the area it is shown in.
    /// </summary>
    public class RemoveFilterCellCommand : PivotGridCommandBase
    {
        /// <summary>
        /// Removes the item of the <see cref="FieldItemControl"/> given from its drop area's
        /// area of the data source.
        /// </summary>
        public override void Execute(object parameter)
        {
            FieldItemControl fc = (FieldItemControl)parameter;
            IAreaItemViewModel area = fc.Content as IAreaItemViewModel;
            AreaItemsCollection items = PivotExtensions.GetAreaItems(fc.Owner.PivotViewModel.DataSource, fc.Owner.DropTargetType);

            if (items != null && area != null)
            {
                items.Remove(area);
            }

            this.CommandSource.Handled = true;
        }
    }
}
