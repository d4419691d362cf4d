namespace Infragistics.Win
{
    using System;
    using System.Runtime.InteropServices;

    internal partial class NativeWindowMethods
    {
        // UI Automation announcements of the embeddable text box. Its callers catch every failure
        // (there is no UIAutomationCore here), so these are plain externs.

        [DllImport("UIAutomationCore.dll", EntryPoint = "UiaRaiseNotificationEvent", CharSet = CharSet.Unicode)]
        internal static extern int UiaRaiseNotificationEventApi(IntPtr provider, int notificationKind, int notificationProcessing, string displayString, string activityId);

        [DllImport("UIAutomationCore.dll", EntryPoint = "UiaRaiseAutomationEvent")]
        internal static extern int UiaRaiseAutomationEventApi(IntPtr provider, int eventId);
    }
}
