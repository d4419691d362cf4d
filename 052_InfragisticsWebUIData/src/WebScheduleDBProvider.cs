/*
 * Declares four event delegate signatures, each taking a sender and a typed event-args object for
 * provider errors or recurrence, activity and resource initialization, plus an internal enum of
 * recovery choices.
 */
#region Using directives

using Microsoft.Win32;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebSchedule; // for supplement classes
using System.Security.Cryptography;

#endregion

namespace Infragistics.WebUI.Data
{
    public delegate void DataProviderErrorEventHandler(object sender, DataProviderErrorEventArgs e);
    public delegate void InitializeRecurrenceEventHandler(object sender, InitializeRecurrenceEventArgs e);
    public delegate void InitializeActivityEventHandler(object sender, InitializeActivityEventArgs e);
    public delegate void InitializeResourceEventHandler(object sender, InitializeResourceEventArgs e);

    internal enum RecoveryStatus
    {
        /// <summary>
        /// Abort is zero, so an unassigned or default RecoveryStatus value reads as Abort.
        /// </summary>
        Abort = 0,
        Skip,
        Retry
    }
}
