using System.Linq;
using System.ComponentModel.DataAnnotations;

namespace Infragistics.Web.Mvc {
    /// <summary>
    /// Names of client-side events that can be passed to AddClientEvent; the strings must match the
    /// client names exactly.
    /// </summary>
    public static class GridLoadOnDemandClientEvents {
        /// <summary>
        /// The rows are being requested from the table/server
        /// </summary>
        public const string RowsRequesting = "rowsRequesting";

        /// <summary>
        /// The rows have been added the table
        /// </summary>
        public const string RowsRequested = "rowsRequested";
    }
}
