using System.Windows.Input;
using Infragistics.Controls.Grids.Primitives;

namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// XamPivotGrid Grouping version implementing the CommandSource specifics.
    /// </summary>
    public class XamPivotGridGroupingCommandSource : XamPivotGridCommandSource
    {
        #region Overriden Properties

		/// <summary>
		/// Resolves a command based on the value of <see cref="P:Infragistics.Controls.Grids.XamPivotGridCommandSource.CommandType"/> property.
		/// </summary>
		/// <returns></returns>
		protected override ICommand ResolveCommand()
        {
            // Only two command types are remapped for grouping; all others go to the base
            // resolver.
            if (this.CommandType == PivotGridCommandType.RemoveFilterCell)
            {
                return new RemoveFilterCellOnCenterCommand();
            }
            else if (this.CommandType == PivotGridCommandType.HideAxis)
            {
                return new HideAxisCommandGroupping();
            }
            
			return base.ResolveCommand();
        }
        #endregion //Overriden Properties
    }
}
