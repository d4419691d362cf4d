/*
 * Plugs the vendor's controls into Coded UI Test by acting as the extension package the test
 * framework queries for services. GetService creates the property provider and the technology
 * manager on first request and caches them. It returns the action filters from
 * ActionFilterManager, and on its first call it subscribes to the static UITest.Saving event. When
 * a test that has exactly one UI map is saved, the UIObject tree of each top-level window is
 * walked recursively, and search conditions are rewritten in two ways. MSAA window wrappers around
 * vendor elements get a ControlName condition, and vendor elements lose their CachedItemStatus
 * condition. Dispose unsubscribes from the event and drops the cached services.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.VisualStudio.TestTools.UITest.Extension;
using Microsoft.VisualStudio.TestTools.UITest.Common;
using Microsoft.VisualStudio.TestTools.UITesting;
using Infragistics.Win.CodedUITest.UIA.v18_2;
using Microsoft.VisualStudio.TestTools.UITesting.WpfControls;
using Microsoft.VisualStudio.TestTools.UITesting.WinControls;
using Microsoft.VisualStudio.TestTools.UITest.Common.UIMap;


namespace Infragistics.Win.CodedUITest.UIA.v14_1
{
    public class InfragisticsUIAExtensionPackage : UITestExtensionPackage
    {
        UITestPropertyProvider propertyProvider;
        UITechnologyManager technologyManager;

        /// <summary>
        /// True while OnUITestSave is subscribed to the static UITest.Saving event, so the handler
        /// is added only once and removed only if it was added.
        /// </summary>
        private bool initialized;

        public override void Dispose()
        {
            // After this reset, a later GetService call would subscribe again.
            if (this.initialized == true)
            {
                this.initialized = false;
                UITest.Saving -= OnUITestSave;
            }

            this.propertyProvider = null;
            this.technologyManager = null;
            ActionFilterManager.DisposeInstance();
        }

        /// <summary>
        /// Any call, even one for an unsupported service type, subscribes the save handler. The
        /// three supported types map to their objects, and every other type gets null.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            if (this.initialized == false)
            {
                this.initialized = true;
                UITest.Saving += OnUITestSave;
            }
            Trace.WriteLine("InfragisticsExtensionPackage.GetService(" + serviceType.ToString() + ")");

            if (serviceType == typeof(UITestPropertyProvider))
            {
                return this.PropertyProvider;
            }

            if (serviceType == typeof(UITestActionFilter))
            {
                // Hands out an array of filters, not a single filter object.
                return this.ActionFilterPhaseListeners;
            }

            if (serviceType == typeof(UITechnologyManager))
            {
                return this.TechnologyManager;
            }

            return null;
        }

        public override string PackageDescription
        {
            get { return "This is the Extension Package for Infragistics Windows Forms Coded UI Tests"; }
        }

        public override string PackageName
        {
            get { return "Infragistics Windows Forms Coded UI Test Extension"; }
        }

        public override string PackageVendor
        {
            get { return "Infragistics, LLC"; }
        }

        public override Version PackageVersion
        {
            get { return new Version("14.1"); }
        }

        public override Version VSVersion
        {
            // Reports Visual Studio version 10.0 as the targeted host version.
            get { return new Version(10, 0); }
        }

        private UITestActionFilter[] ActionFilterPhaseListeners
        {
            get
            {
                return ActionFilterManager.PhaseListeners;
            }
        }

        private UITestPropertyProvider PropertyProvider
        {
            get
            {
                // Created lazily; Dispose sets the field back to null, so the next request builds
                // a new provider.
                if (this.propertyProvider == null)
                {
                    this.propertyProvider = new InfragisticsPropertyProvider();
                }
                return this.propertyProvider;
            }
        }

        private UITechnologyManager TechnologyManager
        {
            get
            {
                if (this.technologyManager == null)
                {
                    // If there is an issue with licensing, the UITechnologyManager is not replaced.
                    // The InfragisticsUiaTechnologyManager.GetControlSupportLevel will
                    // check the license and return ControlSupport.None when there is an issue.
                    this.technologyManager = new InfragisticsUIATechnologyManager();
                }
                return this.technologyManager;
            }
        }

        private void EnumerateUIObjects(UIObject uiObject)
        {
            string controlName;
            // On success, controlName holds the AutomationId of the wrapper's first descendant,
            // with any embeddable text box suffix already removed.
            if (this.IsInfragisticsWrapper(uiObject, out controlName))
            {
                // Ultra control found; add custom search criterion to filter collisions
                QueryCondition queryId = uiObject.Condition;
                // Only compound conditions have a ConditionsWrapper to rewrite; a lone
                // PropertyCondition, a null condition or an empty name leaves this object's query
                // untouched.
                if (queryId != null && (queryId is PropertyCondition) == false && !String.IsNullOrEmpty(controlName))
                {
                    if ( String.Equals(controlName, "ValueListDropDown", StringComparison.OrdinalIgnoreCase)) 
                    {
                        // This needs to be found at first try or will fail.
                        uiObject.SearchConfigurations = Utilities.ModifySearchConfigurations(
                            uiObject.SearchConfigurations,
                            SearchConfiguration.AlwaysSearch);
                    }

                    // The rewrite replaces the whole array, so anything not copied into
                    // conditionsList is lost.
                    QueryCondition[] conditions = queryId.ConditionsWrapper;
                    if (conditions != null)
                    {
                        // List of conditions for the new element
                        List<QueryCondition> conditionsList = new List<QueryCondition>();
                        bool hasControlName = false;

                        // Iterate existing conditions to see if we have a name that can be compared
                        // to a Control.ControlName property.
                        for (int f = 0; f < conditions.Length; f++)
                        {
                            PropertyCondition condition = conditions[f] as PropertyCondition;
                            if (condition != null)
                            {
                                // If we have ControlName in our search properties, then skip all wrapper related functionality.
                                // This happens when replaying as we will already have this search criteria.
                                if (String.Equals(condition.PropertyName, WinControl.PropertyNames.ControlName, StringComparison.OrdinalIgnoreCase))
                                {
                                    // The query then stays exactly as it was, including Name,
                                    // Instance and AccessibleName.
                                    hasControlName = true;
                                    break;
                                }
                                else // We can maintain all properties other than these below.
                                if (!String.Equals(condition.PropertyName, UITestControl.PropertyNames.Instance, StringComparison.OrdinalIgnoreCase) &&
                                    !String.Equals(condition.PropertyName, UITestControl.PropertyNames.Name, StringComparison.OrdinalIgnoreCase) &&
                                    !String.Equals(condition.PropertyName, WinWindow.PropertyNames.AccessibleName, StringComparison.OrdinalIgnoreCase))
                                {
                                    conditionsList.Add(condition);
                                }
                            }
                        }

                        if (!hasControlName) // We only want to set the properties here if we did not leave the loop above.
                        {
                            // Add control name to the new QueryId containing the wrapper element
                            conditionsList.Add(new PropertyCondition(WinControl.PropertyNames.ControlName, controlName));

                            // Assign the new QueryId to the wrapper element
                            queryId.ConditionsWrapper = conditionsList.ToArray();
                        }
                    }
                }
            }
            else if (uiObject.TechnologyName == SharedConstants.InfragisticsTechnologyName)
            {
                QueryCondition queryId = uiObject.Condition;
                if (queryId != null && (queryId is PropertyCondition) == false)
                {
                    QueryCondition[] conditions = queryId.ConditionsWrapper;
                    if (conditions != null)
                    {
                        // List of conditions for the new element
                        List<QueryCondition> conditionsList = new List<QueryCondition>();

                        for (int iTemp = 0; iTemp < conditions.Length; iTemp++)
                        {
                            PropertyCondition condition = conditions[iTemp] as PropertyCondition;
                            if (condition != null)
                            {
                                // Remove non-static values
                                if ((String.Equals(condition.PropertyName, SharedConstants.ItemStatus, StringComparison.OrdinalIgnoreCase)))
                                    continue;

                                conditionsList.Add(condition);
                            }
                        }

                        // Written even when nothing was removed; entries that are not
                        // PropertyCondition objects are dropped here as well.
                        queryId.ConditionsWrapper = conditionsList.ToArray();
                    }
                }
            }

            // Continue enumerating all descendants
            foreach (UIObject child in uiObject.Descendants)
            {
                this.EnumerateUIObjects(child);
            }
        }

        private bool IsInfragisticsWrapper(UIObject uiObject, out string controlName)
        {
            controlName = null;

            // A wrapper is an MSAA Window whose first descendant uses the vendor technology and
            // has a search condition; later descendants are not examined.
            if ((uiObject.TechnologyName == SharedConstants.MSAACoreTechnologyName) &&
                (uiObject.ControlType == ControlType.Window.Name) &&
                (uiObject.Descendants.Count > 0) &&
                (uiObject.Descendants[0].TechnologyName == SharedConstants.InfragisticsTechnologyName) &&
                (uiObject.Descendants[0].Condition != null)
                )
            {
                QueryCondition[] localConditionsArray = uiObject.Descendants[0].Condition.ConditionsWrapper;
                if (localConditionsArray != null)
                {
                    // The first AutomationId condition wins; the remaining conditions are not
                    // checked.
                    for (int iIndex = 0; iIndex < localConditionsArray.Length; iIndex++)
                    {
                        PropertyCondition localPropertyCondition = localConditionsArray[iIndex] as PropertyCondition;

                        if (localPropertyCondition != null)
                        {
                            if (String.Equals(localPropertyCondition.PropertyName, WpfControl.PropertyNames.AutomationId, StringComparison.OrdinalIgnoreCase))
                            {
                                // Strip the embeddable text box suffix from the automation id.
                                controlName = localPropertyCondition.ValueWrapper;
                                if (controlName != null && controlName.EndsWith(SharedConstants.EmbbedableTextBox, StringComparison.OrdinalIgnoreCase))
                                {
                                    // Example: "grid1_EmbeddableTextBox" becomes "grid1"; the
                                    // suffix match ignores case.
                                    controlName = controlName.Remove(controlName.Length - SharedConstants.EmbbedableTextBox.Length);
                                }

                                // Returns true as soon as an AutomationId condition is found, even
                                // when its value is null; EnumerateUIObjects then rejects an empty
                                // name.
                                return true;
                            }
                        }
                    }
                }
            }

            // Also reached when no AutomationId condition exists, with controlName left null.
            return false;
        }

        private void OnUITestSave(object sender, UITestEventArgs e)
        {
            // Saves with no maps or with several maps are left unmodified.
            if ((e.UITest != null) && (e.UITest.Maps != null) && (e.UITest.Maps.Count == 1))
            {
                foreach (var window in e.UITest.Maps[0].TopLevelWindows)
                {
                    // Find all Ultra replacement controls and add ControlName after their first search condition
                    this.EnumerateUIObjects(window);
                }
            }
        }
    }
}
