// Stand-in for the UIAutomationClient COM interop assembly (the type library of Windows'
// UIAutomationCore.dll imported for .NET), which is Windows-only and not to be had here. Part 018's
// SupportedControls names its namespace; it holds only the item status property id, the one
// UI Automation property the coded-UI extension reads. No COM object of it is made under Mono.
namespace UIAutomationClient
{
    public static class UIA_PropertyIds
    {
        public const int UIA_ItemStatusPropertyId = 30026;
    }
}
