/*
 * Targets the explorer bar's navigation splitter bar provider stub and asks only for the
 * PostRedundantActionDeletion phase; because no processing method is overridden here, that phase
 * is handled by ManagedActionFilter.
 */
using Microsoft.VisualStudio.TestTools.UITest.Common;
using System.Windows.Forms;

namespace Infragistics.Win.CodedUITest.UIA.v18_2.ActionFilters
{
    class ExplorerBarSplitterActionFilter:ManagedActionFilter
    {
        private const string EXPECTED_IDENTIFIER = "Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar+NavigationSplitterBarUiaProviderStub";
        internal override string ExpectedIdentifier
        {
            get { return EXPECTED_IDENTIFIER; }
        }

        internal override ActionFilterPhase GetPhasesToFilter()
        {
            return ActionFilterPhase.PostRedundantActionDeletion;
        }
    }
}
