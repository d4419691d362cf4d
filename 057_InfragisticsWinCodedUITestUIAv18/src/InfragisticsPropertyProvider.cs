using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Infragistics.Shared;
using Infragistics.Win.CodedUITest;
using Infragistics.Win.CodedUITest.UIA.v18_2;
using Microsoft.VisualStudio.TestTools.UITest.Common;
using Microsoft.VisualStudio.TestTools.UITest.Extension;
using Microsoft.VisualStudio.TestTools.UITesting;
using Microsoft.VisualStudio.TestTools.UITesting.WpfControls;

namespace Infragistics.Win.CodedUITest.UIA.v18_2
{
    /// <summary>
    /// Licensed through the design-time provider; a failed validation is stored rather than thrown
    /// and later disables control support.
    /// </summary>
    [UltraLicense("InfragisticsPropertyProvider")]
    [LicenseProvider(typeof(UltraDesignTimeLicenseProvider))]
    class InfragisticsPropertyProvider : UITestPropertyProvider
    {
        /// <summary>
        /// Cached once for the process; obtained from a WPF control and used for the common
        /// property names.
        /// </summary>
        private static UITestPropertyProvider corePropertyProvider;

        private static Dictionary<ControlType, UITestPropertyProvider> propertyProviderDictionary = new Dictionary<ControlType, UITestPropertyProvider>();
        private UltraLicense license = null;

        private bool inGetPropertyValue;
        private Exception licenseException = null;

        public InfragisticsPropertyProvider()
        {
            try
            {
                this.license = LicenseManager.Validate(
                        typeof(ActionFilterManager),
                        this) as UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
            }
            catch (Exception ex)
            {
                this.licenseException = ex;
            }
        }

        internal static UITestPropertyProvider CorePropertyProvider
        {
            get
            {
                if (null == corePropertyProvider)
                {
                    //GetCorePropertyProvider requires the Playback to be initialized
                    //Do it if not.
                    bool isInitialized = Playback.IsInitialized;
                    // Playback is started only if it was not already running, and cleaned up only
                    // in that case, so the caller's own playback session is left untouched.
                    try
                    {
                        if (!isInitialized)
                        {
                            Playback.Initialize();
                        }
                        corePropertyProvider = (UITestPropertyProvider)Playback.GetCorePropertyProvider(new WpfControl());
                    }
                    finally
                    {
                        if (!isInitialized && Playback.IsInitialized)
                        {
                            Playback.Cleanup();
                        }
                    }
                }
                return InfragisticsPropertyProvider.corePropertyProvider;
            }
        }

        public override int GetControlSupportLevel(UITestControl uiTestControl)
        {
            // A failed licence validation makes every control unsupported rather than throwing
            // inside the test tool.
            if (this.licenseException != null)
            {
                // this is to avoid the crash when not licensed. for now we'll ignore the controls we don't support
                // if not licensed. not sure if it's better to just crash or return something.
                //
                return 0;
            }

            return SupportedControls.GetSupportLevel(uiTestControl);
        }

        public override string[] GetPredefinedSearchProperties(Type specializedClassType)
        {
            return null;
        }

        public override string GetPropertyForAction(UITestControl uiTestControl, UITestAction action)
        {
            bool isCallToCore = false;

            if (!Playback.IsInitialized)
            {
                //Boolean value to know who to clean it.
                isCallToCore = true;
                Playback.Initialize();
            }

            try
            {
                var infragisticsTestControl = uiTestControl as IInfragisticsTestControl;
                if (null != infragisticsTestControl)
                {
                    string propertyName;
                    if (infragisticsTestControl.TryGetPropertyForAction(action, out propertyName))
                    {

                        return propertyName;
                    }
                }

                UITestControl testControlToUse = (UITestControl)uiTestControl;
                testControlToUse = SupportedControls.GetCoreTestControl(uiTestControl.ControlType);

                return InfragisticsPropertyProvider.GetCorePropertyProvider(uiTestControl).GetPropertyForAction(testControlToUse, action);
            }
            finally
            {
                if (isCallToCore)
                {
                    Playback.Cleanup();
                }
            }
        }

        public override string[] GetPropertyForControlState(UITestControl uiTestControl, ControlStates uiState, out bool[] stateValues)
        {
            // Playback is cleaned up in finally only when this call started it.
            bool isCallToCore = false;
            // we need to do this so that we can create custom control stub, which requires playback
            // initialization.  some methods on the base class are also using controltype, which requires playback initialization
            if (!Playback.IsInitialized)
            {
                //Boolean value to know who to clean it.
                isCallToCore = true;
                Playback.Initialize();
            }

            try
            {
                var infragisticsTestControl = uiTestControl as IInfragisticsTestControl;
                if (null != infragisticsTestControl)
                {
                    string[] properties;
                    // stateValues is set by the control when it handles the state; otherwise the
                    // core provider sets it.
                    if (infragisticsTestControl.TryGetPropertyForControlState(uiState, out stateValues, out properties))
                    {
                        return properties;
                    }
                }

                return InfragisticsPropertyProvider.GetCorePropertyProvider(uiTestControl).GetPropertyForControlState(uiTestControl, uiState, out stateValues);
            }
            finally
            {
                if (isCallToCore)
                {
                    Playback.Cleanup();
                }
            }
        }

        public override ICollection<string> GetPropertyNames(UITestControl uiTestControl)
        {
            //Show all properties we have implemented through the search dialog of the CodedUITestBuilder
            return InfragisticsPropertyProvider.GetAllPropertiesMap(uiTestControl).Keys;
        }


        public override Type GetPropertyNamesClassType(UITestControl uiTestControl)
        {
            return null;
        }
        public override UITestPropertyDescriptor GetPropertyDescriptor(UITestControl uiTestControl, string propertyName)
        {
            Dictionary<string, UITestPropertyDescriptor> propertiesMap = InfragisticsPropertyProvider.GetAllPropertiesMap(uiTestControl);
            if (propertiesMap.ContainsKey(propertyName))
            {
                return propertiesMap[propertyName];
            }
            else
            {
                return null;
            }
        }

        public override object GetPropertyValue(UITestControl uiTestControl, string propertyName)
        {
            Trace.TraceInformation("==> GetPropertyValue: {0}", propertyName);

            // calculate the item status first.  we need this soon
            bool existsInMap = false;
            //We need to call the orginal UITestControl.GetPropertyValue from the base so that it will return the correct "NativeElement" and "ControlType" that we are passing in.
            //Return the right propertyValue when a call back to the provider. Else the uiTestControl ALWAYS will populate the "NativeElement" that we are passing in.
            if (propertyName != UITestControl.PropertyNames.NativeElement && propertyName != UITestControl.PropertyNames.ControlType)
            {
                // Building the item status can call back into GetPropertyValue; the flag stops
                // that nested call from recursing and sends it on to the core provider instead.
                if (!this.inGetPropertyValue)
                {
                    try
                    {
                        this.inGetPropertyValue = true;

                        ElementInfo elementInfo = null;
                        string itemStatus = Utilities.GetItemStatus(uiTestControl);

                        elementInfo = new ElementInfo(itemStatus);
                        // existsInMap is set for any valid element even when the property isn't
                        // found, which triggers the FrameworkId swap below.
                        if (elementInfo != null && elementInfo.IsValid)
                        {
                            // check to see if an element associated with this control has the specified property.  if
                            // so then return the value from that element instead of the control
                            //
                            existsInMap = true;
                            object propValue = null;
                            if (elementInfo.TryGetPropertyValue(propertyName, true, out propValue))
                            {
                                return propValue;
                            }
                        }
                    }
                    finally
                    {
                        this.inGetPropertyValue = false;
                    }
                }
            }

            // Sets the core provider's non-public UIControl through reflection so it works against
            // this control; this depends on that internal property existing.
            System.Reflection.PropertyInfo infoUIControlProperty = typeof(UITestPropertyProvider).GetProperty("UIControl", BindingFlags.Instance | BindingFlags.NonPublic);
            infoUIControlProperty.SetValue(InfragisticsPropertyProvider.GetCorePropertyProvider(uiTestControl), uiTestControl, null);
            string propertyValueToUse = string.Empty;

            try
            {
                switch (propertyName)
                {
                    case "BoundingRectangle":
                    case "ClassName":
                    case "ControlType":
                    case "Enabled":
                    case "Exists":
                    case "FriendlyName":
                    case "HasFocus":
                    case "Height":
                    case "Instance":
                    case "IsTopParent":
                    case "Left":
                    case "MaxDepth":
                    case "Name":
                    case "NativeElement":
                    case "QueryId":
                    case "State":
                    case "TechnologyName":
                    case "Top":
                    case "TopParent":
                    case "UITechnologyElement":
                    case "Width":
                    case "WindowHandle":
                        // These common properties go to the single cached WPF core provider rather
                        // than the one looked up by control type.
                        return InfragisticsPropertyProvider.CorePropertyProvider.GetPropertyValue(uiTestControl, propertyName);

                    default:
                        if (existsInMap)
                        {
                            if (uiTestControl.SearchProperties.Contains(WpfControl.PropertyNames.FrameworkId))
                            {
                                propertyValueToUse = uiTestControl.SearchProperties[WpfControl.PropertyNames.FrameworkId];
                                // FrameworkId is set to "Wpf" for the core call and restored in
                                // finally; an empty original value is never restored.
                                ChangeSearchPropertyWithoutUnbind(uiTestControl, WpfControl.PropertyNames.FrameworkId, "Wpf");
                            }
                        }
                        break;
                }

                return InfragisticsPropertyProvider.GetCorePropertyProvider(uiTestControl).GetPropertyValue(uiTestControl, propertyName);
            }
            finally
            {
                // restore the original propertyValue if we saved it
                //
                if (!string.IsNullOrEmpty(propertyValueToUse))
                {
                    ChangeSearchPropertyWithoutUnbind(uiTestControl, WpfControl.PropertyNames.FrameworkId, propertyValueToUse);
                }
            }
        }

        public override Type GetSpecializedClass(UITestControl uiTestControl)
        {
            return SupportedControls.GetSpecializedType(uiTestControl);
        }

        public override void SetPropertyValue(UITestControl uiTestControl, string propertyName, object propertyValue)
        {
            bool existsInMap = false;

            //Check Infragistics wrapper
            
            IInfragisticsTestControl igControl = SupportedControls.ConvertTestControlToInfragisticsTestControl(uiTestControl);
            if (igControl != null)
            {
                existsInMap = true;
                if (igControl.HasCustomSetProperty(propertyName))
                {
                    igControl.SetPropertyValue(propertyName, propertyValue);
                    return;
                }
            }
            string propertyValueToUse = string.Empty;

            try
            {
                switch (propertyName)
                {
                    case "BoundingRectangle":
                    case "ClassName":
                    case "ControlType":
                    case "Enabled":
                    case "Exists":
                    case "FriendlyName":
                    case "HasFocus":
                    case "Height":
                    case "Instance":
                    case "IsTopParent":
                    case "Left":
                    case "MaxDepth":
                    case "Name":
                    case "NativeElement":
                    case "QueryId":
                    case "State":
                    case "TechnologyName":
                    case "Top":
                    case "TopParent":
                    case "UITechnologyElement":
                    case "Width":
                    case "WindowHandle":
                        // Common properties go to the core provider with the search properties
                        // left unchanged.
                        break;
                    default:
                        if (existsInMap)
                        {
                            if (uiTestControl.SearchProperties.Contains(WpfControl.PropertyNames.FrameworkId))
                            {
                                propertyValueToUse = uiTestControl.SearchProperties[WpfControl.PropertyNames.FrameworkId];
                                ChangeSearchPropertyWithoutUnbind(uiTestControl, WpfControl.PropertyNames.FrameworkId, "Wpf");
                            }
                        }
                        break;
                }

                InfragisticsPropertyProvider.GetCorePropertyProvider(uiTestControl).SetPropertyValue(uiTestControl, propertyName, propertyValue);
            }
            finally
            {
                // restore the original propertyValue if we saved it
                //
                if (!string.IsNullOrEmpty(propertyValueToUse))
                {
                    ChangeSearchPropertyWithoutUnbind(uiTestControl, WpfControl.PropertyNames.FrameworkId, propertyValueToUse);
                }
            }
        }


        private static Dictionary<string, UITestPropertyDescriptor> GetAllPropertiesMap(UITestControl control)
        {
            return SupportedControls.GetPropertiesMap(control);
        }

        /// <summary>
        /// Returns the corresponding Core property provider based on the Coded UI Tester Control Type.
        /// </summary>
        /// <param name="uiTestControl"></param>
        /// <returns></returns>
        internal static UITestPropertyProvider GetCorePropertyProvider(UITestControl uiTestControl)
        {
            // First find out the control type for which we need the underlying provider to be returned
            ControlType controlType = uiTestControl.SearchProperties.Contains("ControlType") ?
                ControlType.GetControlType(uiTestControl.SearchProperties["ControlType"]) : ControlType.ProgressBar;

            UITestPropertyProvider provider;

            // If the provider was already stored in the dictionary, return it, else set it
            // after obtaining from core
            if (!InfragisticsPropertyProvider.propertyProviderDictionary.TryGetValue(controlType, out provider))
            {
                //GetCorePropertyProvider requires the Playback to be initialized
                //Do it if not.
                bool isInitialized = Playback.IsInitialized;
                try
                {
                    if (!isInitialized)
                    {
                        Playback.Initialize();
                    }

                    // Not stored in the dictionary, obtain from core
                    // Get the Actual control type from the uiTestControl's search properties
                    // This will return the known control type on which we will call the Core property provider.
                    UITestControl testControlToUse = (UITestControl)SupportedControls.GetCoreTestControl(controlType);

                    provider = (UITestPropertyProvider)Playback.GetCorePropertyProvider(testControlToUse);

                    InfragisticsPropertyProvider.propertyProviderDictionary[controlType] = provider;

                    return provider;
                }
                finally
                {
                    if (!isInitialized && Playback.IsInitialized)
                    {
                        Playback.Cleanup();
                    }
                }
            }
            else
            {
                return provider;
            }
        }

        private static bool IsSupported(UITestControl uiTestControl)
        {
            return SupportedControls.IsSupportedType(uiTestControl);
        }

        /// <summary>
        /// This method sets a search property but avoids all the delegates subscribing to the
        /// searchPropertyChanged event getting removed
        /// </summary>
        internal static void ChangeSearchPropertyWithoutUnbind(UITestControl testControl, string propertyName, string propertyValue)
        {
            // we need to first remove the property so that when we add it back it causes the event to fire,
            // which is what we need in order for the proper query ID to get generated
            if (testControl.SearchProperties.Contains(propertyName))
            {
                // The skip flag is set before each change because each search-property change
                // consumes it.
                SkipNextUnbind(testControl);
                testControl.SearchProperties.Remove(propertyName);
            }

            SkipNextUnbind(testControl);
            testControl.SearchProperties.Add(propertyName, propertyValue);
        }

        private static void SkipNextUnbind(UITestControl testControl)
        {
            // when we set the search properties, the control will always wipe all of its callbacks
            // after setting the search properties.  it does this so that your callbacks are no longer
            // called since changing the search properties will likely create a new control w/ different
            // properties and your callback will be invalid anyway.
            //
            // however, we are altering the search properties at this point and need our callbacks to
            // still be called so we let the control know we isn't need in order to keep the events.
            FieldInfo infoField = typeof(UITestControl).GetField("doNotUnbindOnNextSearchPropertiesChangedEvent", BindingFlags.NonPublic | BindingFlags.Instance);
            infoField.SetValue(testControl, true);
        }
    }
}
