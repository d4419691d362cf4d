using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.TestTools.UITesting;

namespace Infragistics.Win.CodedUITest.UIA.v14_1
{
    /// <summary>
    /// The v14.1 package's helpers: the same item status reading and search edits as the main
    /// version's (part 057), whose Utilities do the work.
    /// </summary>
    internal static class Utilities
    {
        /// <summary>
        /// Every member forwards unchanged to v18_2.Utilities, so results, null handling and
        /// exceptions are whatever that version gives. Nothing is cached or adjusted here.
        /// </summary>
        internal static bool CanAssert
        {
            get { return v18_2.Utilities.CanAssert; }
        }

        internal static string GetItemStatus(UITestControl uiTestControl)
        {
            return v18_2.Utilities.GetItemStatus(uiTestControl);
        }

        internal static string GetCachedItemStatus(UITestControl uiTestControl)
        {
            return v18_2.Utilities.GetCachedItemStatus(uiTestControl);
        }

        internal static bool IsValidInfragisticsWindowHandle(IntPtr windowHandle)
        {
            return v18_2.Utilities.IsValidInfragisticsWindowHandle(windowHandle);
        }

        internal static string[] ModifySearchConfigurations(string[] searchConfigurations, string searchConfiguration)
        {
            return v18_2.Utilities.ModifySearchConfigurations(searchConfigurations, searchConfiguration);
        }

        internal static Dictionary<string, bool> ModifyValidSearchProperties(Dictionary<string, bool> validSearchProperties)
        {
            return v18_2.Utilities.ModifyValidSearchProperties(validSearchProperties);
        }

        internal static Dictionary<string, UITestPropertyDescriptor> MergeDictionaries(Dictionary<string, UITestPropertyDescriptor> first, Dictionary<string, UITestPropertyDescriptor> second)
        {
            return v18_2.Utilities.MergeDictionaries(first, second);
        }
    }
}
