using Infragistics.WebUI.UltraWebGrid;
using Infragistics.Documents.Reports.Report.Table;

namespace Infragistics.WebUI.UltraWebGrid.DocumentExport
{
    /// <summary>
    /// Event Args of the ExportRow event
    /// </summary>
    public class RowExportingEventArgs : DocumentRowEventArgs
    {
        /// <summary>
        /// Starts false, so the row given to the constructor is exported unless an event handler
        /// sets Cancel to true.
        /// </summary>
        private bool cancel = false;

        /// <summary>
        /// Gets or sets whether to cancel the export of the current row.
        /// </summary>
        public bool Cancel
        {
            get { return this.cancel; }
            // Setting false after true withdraws the cancel request, since this single field holds
            // the only cancel state.
            set { this.cancel = value; }
        }

        /// <summary>
        /// Creates new instance of the class.
        /// </summary>
        /// <param name="gridRow">The row whose export has been requested.</param>
        /// <param name="containingTable">The Table Control from the exported report that contains the current row.</param>
        public RowExportingEventArgs(UltraGridRow gridRow, ITable containingTable)
            : base(gridRow, containingTable)
        { }
    }
}
