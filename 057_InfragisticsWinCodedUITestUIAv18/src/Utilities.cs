using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UIAutomation;
using Microsoft.VisualStudio.TestTools.UITest.Common;
using Microsoft.VisualStudio.TestTools.UITest.Extension;
using Microsoft.VisualStudio.TestTools.UITesting;
using Microsoft.VisualStudio.TestTools.UITesting.WpfControls;

namespace Infragistics.Win.CodedUITest.UIA.v18_2
{
    /// <summary>
    /// Helpers shared by the package, the property provider, the action filters and the test
    /// controls: reading an element's item status (live, or as cached in its query id), and small
    /// edits of recorded actions, search configurations and property maps.
    /// </summary>
    internal static class Utilities
    {
        /// <summary>
        /// True when this assembly may assert the permissions it holds (it is fully trusted).
        /// </summary>
        internal static bool CanAssert
        {
            get { return typeof(Utilities).Assembly.IsFullyTrusted; }
        }

        internal static CustomProperties GetCustomProperties(string itemStatus)
        {
            return new CustomProperties(itemStatus);
        }

        /// <summary>
        /// The live item status of a UI Automation element (null for none).
        /// </summary>
        internal static string GetItemStatus(System.Windows.Automation.AutomationElement element)
        {
            if (element == null)
            {
                return null;
            }
            return element.GetCurrentPropertyValue(System.Windows.Automation.AutomationElement.ItemStatusProperty) as string;
        }

        /// <summary>
        /// The item status of a test control, as the test tool's property providers report it.
        /// </summary>
        internal static string GetItemStatus(UITestControl uiTestControl)
        {
            return uiTestControl.GetProperty(WpfControl.PropertyNames.ItemStatus) as string;
        }

        /// <summary>
        /// The item status recorded in an element's query id (its CachedItemStatus condition).
        /// </summary>
        internal static string GetCachedItemStatus(IUITechnologyElement element)
        {
            IQueryElement queryId = element.QueryId;
            return queryId == null ? null : GetConditionValue(queryId.Condition, SharedConstants.ItemStatus);
        }

        /// <summary>
        /// The item status recorded in a test control's search properties.
        /// </summary>
        internal static string GetCachedItemStatus(UITestControl uiTestControl)
        {
            return uiTestControl.SearchProperties[SharedConstants.ItemStatus];
        }

        private static string GetConditionValue(QueryCondition condition, string propertyName)
        {
            PropertyCondition propertyCondition = condition as PropertyCondition;
            if (propertyCondition != null)
            {
                return string.Equals(propertyCondition.PropertyName, propertyName, StringComparison.OrdinalIgnoreCase) ? propertyCondition.ValueWrapper : null;
            }

            QueryCondition[] conditions = condition == null ? null : condition.ConditionsWrapper;
            if (conditions != null)
            {
                foreach (QueryCondition child in conditions)
                {
                    string value = GetConditionValue(child, propertyName);
                    if (value != null)
                    {
                        return value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// True when the window's UI Automation element reports an item status naming one of this
        /// suite's objects.
        /// </summary>
        internal static bool IsValidInfragisticsWindowHandle(IntPtr windowHandle)
        {
            if (windowHandle == IntPtr.Zero)
            {
                return false;
            }
            return new ElementInfo(GetItemStatus(System.Windows.Automation.AutomationElement.FromHandle(windowHandle))).IsValid;
        }

        /// <summary>
        /// Makes the query id find the element by exactly the given properties, with the values the
        /// element has now.
        /// </summary>
        internal static void UpdateQueryId(IUITechnologyElement element, IQueryElement queryElement, string[] searchProperties)
        {
            QueryCondition[] conditions = new QueryCondition[searchProperties.Length];
            for (int i = 0; i < searchProperties.Length; i++)
            {
                object value = element.GetPropertyValue(searchProperties[i]);
                conditions[i] = new PropertyCondition(searchProperties[i], value == null ? null : value.ToString());
            }
            queryElement.Condition = new AndCondition(conditions);
        }

        /// <summary>
        /// The search configurations with the given one added (once).
        /// </summary>
        internal static string[] ModifySearchConfigurations(string[] searchConfigurations, string searchConfiguration)
        {
            List<string> configurations = new List<string>();
            if (searchConfigurations != null)
            {
                configurations.AddRange(searchConfigurations);
            }
            if (!configurations.Contains(searchConfiguration))
            {
                configurations.Add(searchConfiguration);
            }
            return configurations.ToArray();
        }

        /// <summary>
        /// The test controls' valid search properties: the base ones and the cached item status.
        /// </summary>
        internal static Dictionary<string, bool> ModifyValidSearchProperties(Dictionary<string, bool> validSearchProperties)
        {
            validSearchProperties[SharedConstants.ItemStatus] = true;
            return validSearchProperties;
        }

        /// <summary>
        /// Copies the element of one recorded action (and, if asked, its additional info) to another.
        /// </summary>
        internal static void UITestActionShallowCopy(UITestAction source, UITestAction target, bool copyAdditionalInfo)
        {
            target.UIElement = source.UIElement;
            if (copyAdditionalInfo)
            {
                target.AdditionalInfo = source.AdditionalInfo;
            }
        }

        /// <summary>
        /// How the test tool writes a key that has no character in recorded text, e.g. "{NumPad5}".
        /// </summary>
        internal static string GetRecordedStringFromKey(Keys key)
        {
            return "{" + key.ToString() + "}";
        }

        /// <summary>
        /// The union of two property maps (the second wins for a name in both), matching names as
        /// the first map does.
        /// </summary>
        internal static Dictionary<string, UITestPropertyDescriptor> MergeDictionaries(Dictionary<string, UITestPropertyDescriptor> first, Dictionary<string, UITestPropertyDescriptor> second)
        {
            Dictionary<string, UITestPropertyDescriptor> merged = new Dictionary<string, UITestPropertyDescriptor>(first, first.Comparer);
            foreach (KeyValuePair<string, UITestPropertyDescriptor> entry in second)
            {
                merged[entry.Key] = entry.Value;
            }
            return merged;
        }
    }
}
