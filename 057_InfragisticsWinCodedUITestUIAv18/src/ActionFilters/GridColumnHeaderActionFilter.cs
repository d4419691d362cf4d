/*
 * Targets the grid column header accessible object and leaves GetPhasesToFilter to
 * ManagedActionFilter.
 */
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UITest.Common;

namespace Infragistics.Win.CodedUITest.UIA.v18_2.ActionFilters
{
    internal class GridColumnHeaderActionFilter : ManagedActionFilter
    {
        internal override string ExpectedIdentifier
        {
            get { return "Infragistics.Win.UltraWinGrid.ColumnHeader+ColumnHeaderAccessibleObject"; }
        }

        #region ProcessPostSimpleToCompoundActionConversionPhase

        protected override bool ProcessPostSimpleToCompoundActionConversionPhase(ActionFilterProcessRuleInfo processRuleInfo)
        {
            // The handler returns false without reading or changing the action stack, so recorded
            // actions on column headers pass through untouched.
            return false;
        }

        #endregion //ProcessPostSimpleToCompoundActionConversionPhase
    }
}
