using Infragistics.WebUI.UltraWebGrid;
using Infragistics.Documents.Reports.Report.Table;

namespace Infragistics.WebUI.UltraWebGrid.DocumentExport
{
    /// <summary>
    /// Event arguments of the AddMarginRow event.
    /// </summary>
    public class MarginRowExportingEventArgs : MarginRowEventArgs
    {
        /// <summary>
        /// Starts false, so the margin row is added unless an event handler sets Cancel to true.
        /// </summary>
        private bool cancel = false;

        /// <summary>
        /// CTor
        /// </summary>
        /// <param name="rows"></param>
        /// <param name="containingTable"></param>
        public MarginRowExportingEventArgs(RowsCollection rows, ITable containingTable)
            : base(rows, containingTable)
        {
        }

        /// <summary>
        /// Get or set whether to cancel margin row add.
        /// </summary>
        public bool Cancel
        {
            get { return this.cancel; }
            // The setter accepts false as well as true, so a cancel request can be withdrawn.
            set { this.cancel = value; }
        }
    }
}
