/*
 * Connects Infragistics Windows Forms controls to the Coded UI Test framework. The package hands
 * out a property provider, the action filter phase listeners and a technology manager through
 * GetService, creating the provider and manager on first request. The first GetService call also
 * subscribes to UITest.Saving, and on each save the recorded UI map is rewritten in place. An MSAA
 * window that wraps an Infragistics element is identified by a ControlName condition derived from
 * its child's AutomationId, and Infragistics elements lose their CachedItemStatus conditions. The
 * technology manager validates a license once, caches a support level per window handle, strips
 * CachedItemStatus from query ids and wraps every core element. ManagedActionFilter routes each
 * rule to a per-phase virtual handler that returns false unless a subclass overrides it.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Microsoft.VisualStudio.TestTools.UITest.Extension;
using Microsoft.VisualStudio.TestTools.UITest.Common;
using Microsoft.VisualStudio.TestTools.UITest.Common.UIMap;
using Microsoft.VisualStudio.TestTools.UITesting;
using Microsoft.VisualStudio.TestTools.UITesting.WinControls;
using Microsoft.VisualStudio.TestTools.UITesting.WpfControls;

namespace Infragistics.Win.CodedUITest.UIA.v18_2
{
    /// <summary>
    /// The framework asks this package for its services through GetService, and Dispose undoes the
    /// save subscription and drops the cached objects.
    /// </summary>
    public class InfragisticsUIAExtensionPackage : UITestExtensionPackage
    {
        /// <summary>
        /// Created lazily by PropertyProvider and set back to null by Dispose, so a request after
        /// disposal builds a new instance.
        /// </summary>
        private UITestPropertyProvider propertyProvider;
        private UITechnologyManager technologyManager;

        /// <summary>
        /// Returns ActionFilterManager's array of phase listeners as is, so a UITestActionFilter
        /// request is answered with an array rather than a single filter.
        /// </summary>
        private UITestActionFilter[] ActionFilterPhaseListeners
        {
            get { return ActionFilterManager.PhaseListeners; }
        }

        /// <summary>
        /// Lazily creates the provider on first access and reuses it until Dispose clears the
        /// field.
        /// </summary>
        private UITestPropertyProvider PropertyProvider
        {
            get 
            {
                if (this.propertyProvider == null)
                {
                    propertyProvider = new InfragisticsPropertyProvider();
                }
                return propertyProvider; 
            }
        }

        /// <summary>
        /// Lazily creates the UIA technology manager. The per-handle cache lives inside that
        /// instance, so clearing the field in Dispose also discards the cache.
        /// </summary>
        private UITechnologyManager TechnologyManager
        {
            get
            {
                if (this.technologyManager == null)
                {
                    technologyManager = new InfragisticsUIATechnologyManager();
                }
                return technologyManager; 
            }
        }

        /// <summary>
        /// True while OnUITestSave is attached to UITest.Saving. It ensures the handler is added at
        /// most once and removed only if it was added.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Detaches the save handler only when GetService attached it, and resets the flag so a
        /// later GetService attaches it again. It then drops both lazily created objects and
        /// disposes the shared ActionFilterManager instance.
        /// </summary>
        public override void Dispose()
        {
            if (this.initialized == true)
            {
                this.initialized = false;
                UITest.Saving -= new EventHandler<UITestEventArgs>(OnUITestSave);
            }

            this.propertyProvider = null;
            this.technologyManager = null;
            ActionFilterManager.DisposeInstance();
        }

        /// <summary>
        /// Any request, whatever its type, attaches the save hook the first time. The supported
        /// types are matched exactly, and every other type returns null.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            if (!this.initialized)
            {
                this.initialized = true;
                UITest.Saving += new EventHandler<UITestEventArgs>(OnUITestSave);
            }

            Trace.WriteLine("InfragisticsExtensionPackage.GetService(" + serviceType.ToString() + ")");

            if (serviceType == typeof(UITestPropertyProvider))
                return this.PropertyProvider;

            if (serviceType == typeof(UITestActionFilter))
                return this.ActionFilterPhaseListeners;

            if (serviceType == typeof(UITechnologyManager))
                return this.TechnologyManager;

            return null;
        }

        public override string PackageDescription
        {
            get { return "This is the Extension Package for Infragistics Windows Forms Coded UI Tests"; }
        }

        public override string PackageName
        {
            get { return "Infragistics Ultimate UI for Windows Forms Coded UI Test Extension"; }
        }

        public override string PackageVendor
        {
            get { return "Infragistics, LLC"; }
        }

        public override Version PackageVersion
        {
            get { return new Version("18.2"); }
        }

        public override Version VSVersion
        {
            get { return new Version(14, 0); }
        }

        #region Private members

        /// <summary>
        /// Walks the recorded tree depth first and edits search conditions in place. Wrapper
        /// windows get their identification rebuilt around ControlName, and Infragistics elements
        /// lose CachedItemStatus conditions. Every other object is left unchanged, but its
        /// descendants are still visited.
        /// </summary>
        private void EnumerateUIObjects(UIObject uiObject)
        {
            string controlName;
            if (this.IsInfragisticsWrapper(uiObject, out controlName))
            {
                QueryCondition condition = uiObject.Condition;
                // Only compound conditions are rewritten, because a single PropertyCondition has
                // no ConditionsWrapper list to edit. A null or empty control name leaves the
                // object unchanged.
                if (condition != null && !(condition is PropertyCondition)
                    && !String.IsNullOrEmpty(controlName))
                {
                    // Only the ValueListDropDown wrapper gets AlwaysSearch added to its search
                    // configurations. The comparison ignores case.
                    if (string.Equals(controlName, "ValueListDropDown", StringComparison.OrdinalIgnoreCase))
                    {
                        uiObject.SearchConfigurations = Utilities.ModifySearchConfigurations(uiObject.SearchConfigurations, SearchConfiguration.AlwaysSearch);
                    }
                    QueryCondition[] conditions = condition.ConditionsWrapper;
                    if (conditions != null)
                    {
                        List<QueryCondition> conditionsToInclude = new List<QueryCondition>();
                        bool hasControlName = false;
                        // Keeps every property condition except Instance, Name and AccessibleName,
                        // and drops any nested non-property condition. For example, {Name,
                        // ClassName, Instance} becomes {ClassName} and then gains ControlName. If
                        // a ControlName condition is found, the loop stops and the partly built
                        // list is thrown away.
                        for (int i = 0; i < conditions.Length; i++)
                        {
                            PropertyCondition pc = conditions[i] as PropertyCondition;
                            if (pc != null)
                            {
                                if (string.Equals(pc.PropertyName, WinControl.PropertyNames.ControlName, StringComparison.OrdinalIgnoreCase))
                                {
                                    // we already have a control name, just exit
                                    hasControlName = true;
                                    break;
                                }
                                else if (!string.Equals(pc.PropertyName, UITestControl.PropertyNames.Instance, StringComparison.OrdinalIgnoreCase)
                                    && !string.Equals(pc.PropertyName, UITestControl.PropertyNames.Name, StringComparison.OrdinalIgnoreCase)
                                    && !string.Equals(pc.PropertyName, WinWindow.PropertyNames.AccessibleName, StringComparison.OrdinalIgnoreCase))
                                {
                                    conditionsToInclude.Add(pc);
                                }
                            }
                        }
                        // The replacement list always ends with the new ControlName condition,
                        // after the kept conditions in their original order.
                        if (!hasControlName)
                        {
                            // replace existing conditions with ControlName and any additional unknown conditions
                            conditionsToInclude.Add(new PropertyCondition(WinControl.PropertyNames.ControlName, controlName));
                            condition.ConditionsWrapper = conditionsToInclude.ToArray();
                        }
                    }
                }
            }
            else if (uiObject.TechnologyName == SharedConstants.InfragisticsTechnologyName)
            {
                QueryCondition condition = uiObject.Condition;
                if (condition != null && !(condition is PropertyCondition))
                {
                    QueryCondition[] conditions = condition.ConditionsWrapper;
                    if (conditions != null)
                    {
                        List<QueryCondition> conditionsToInclude = new List<QueryCondition>();
                        // filter CachedItemStatus out of all conditions
                        for (int i = 0; i < conditions.Length; i++)
                        {
                            PropertyCondition pc = conditions[i] as PropertyCondition;
                            // Nested non-property conditions are dropped here as well, so the
                            // rebuilt list holds only property conditions.
                            if (pc != null && !string.Equals(pc.PropertyName, SharedConstants.ItemStatus, StringComparison.OrdinalIgnoreCase))
                            {
                                conditionsToInclude.Add(pc);
                            }
                        }
                        condition.ConditionsWrapper = conditionsToInclude.ToArray();
                    }
                }
            }
            // The recursion runs after this object is edited, so a wrapper's Infragistics child is
            // rewritten by the second branch on its own visit.
            foreach (UIObject child in uiObject.Descendants)
            {
                this.EnumerateUIObjects(child);
            }
        }

        /// <summary>
        /// Checks whether an MSAA window's first descendant is an Infragistics element with a
        /// condition. The first AutomationId condition of that child supplies controlName, and a
        /// trailing EmbbedableTextBox suffix is removed. For example,
        /// "ultraGrid1_EmbeddableTextBox" becomes "ultraGrid1". The method returns true even when
        /// that value is null, so the caller checks for null or empty. It returns false with
        /// controlName null when the pattern or the AutomationId is absent.
        /// </summary>
        private bool IsInfragisticsWrapper(UIObject uiObject, out string controlName)
        {
            controlName = null;
            if (uiObject.TechnologyName == SharedConstants.MSAACoreTechnologyName
                && uiObject.ControlType == ControlType.Window.Name
                && uiObject.Descendants.Count > 0
                && uiObject.Descendants[0].TechnologyName == SharedConstants.InfragisticsTechnologyName
                && uiObject.Descendants[0].Condition != null)
            {
                QueryCondition[] conditions = uiObject.Descendants[0].Condition.ConditionsWrapper;
                if (conditions != null)
                {
                    for (int i = 0; i < conditions.Length; i++)
                    {
                        PropertyCondition pc = conditions[i] as PropertyCondition;
                        if (pc != null && string.Equals(pc.PropertyName, WpfControl.PropertyNames.AutomationId, StringComparison.OrdinalIgnoreCase))
                        {
                            // found it
                            controlName = pc.ValueWrapper;
                            if( controlName != null && controlName.EndsWith( SharedConstants.EmbbedableTextBox, StringComparison.OrdinalIgnoreCase) )
                            {
                                controlName = controlName.Remove(controlName.Length - SharedConstants.EmbbedableTextBox.Length);
                            }
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Rewrites the map only when the test has exactly one map. With no maps or several, the
        /// save proceeds untouched.
        /// </summary>
        private void OnUITestSave(object sender, UITestEventArgs e)
        {
            if (e.UITest != null && e.UITest.Maps != null && e.UITest.Maps.Count == 1)
            {
                foreach (TopLevelElement child in e.UITest.Maps[0].TopLevelWindows)
                {
                    EnumerateUIObjects(child);
                }
            }
        }

        #endregion //Private members
    }

    #region InfragisticsUIATechnologyManager class

    /// <summary>
    /// A proxy over the UIA core technology that registers under the Infragistics technology name,
    /// which is the name that EnumerateUIObjects and IsInfragisticsWrapper compare against.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [Infragistics.Shared.UltraLicenseAttribute("InfragisticsUIATechnologyManager")]
    [System.ComponentModel.LicenseProvider(typeof(UltraDesignTimeLicenseProvider))]
    public class InfragisticsUIATechnologyManager : UITechnologyManagerProxy
    {
        private Infragistics.Shared.UltraLicense license = null;
        /// <summary>
        /// Non-null after a failed validation, which makes every handle report ControlSupport.None.
        /// </summary>
        private Exception licenseException = null;

        public InfragisticsUIATechnologyManager()
            : base("UIA", SharedConstants.InfragisticsTechnologyName)
        {
            // A FileNotFoundException is swallowed without being recorded, so it does not disable
            // support. Any other exception is stored in licenseException.
            try
            {
                this.license = System.ComponentModel.LicenseManager.Validate(typeof(ActionFilterManager), this)
                    as Infragistics.Shared.UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
            }
            catch (Exception exc)
            {
                this.licenseException = exc;
            }
        }

        /// <summary>
        /// Maps each window handle to its computed support level. Each handle is evaluated once for
        /// this manager's lifetime, and None and Unknown results are cached too.
        /// </summary>
        private Dictionary<IntPtr, Int32> handleDictionary = new Dictionary<IntPtr, Int32>();
        /// <summary>
        /// Without a license failure, a handle accepted by IsValidInfragisticsWindowHandle reports
        /// BlockedControlMedium and any other handle reports None. If the check throws, the handle
        /// reports Unknown. The level is traced, cached as an int and returned.
        /// </summary>
        public override int GetControlSupportLevel( IntPtr WindowHandle )
        {
            Int32 result;
            // Cache lookup of handle for performance
            if ( this.handleDictionary.TryGetValue( WindowHandle, out result ) )
            {
                return result;
            }

            ControlSupport controlSupport = ControlSupport.None;

            Trace.Write(String.Format("InfragisticsTechnologyManager (build {0}) GetControlSupportLevel(handle = {1}) ", Infragistics.Win.UIAutomation.CustomProperties.Version, WindowHandle));
            try
            {
               if (this.licenseException == null && Utilities.IsValidInfragisticsWindowHandle(WindowHandle))
                {
                    controlSupport = ControlSupport.BlockedControlMedium;
                }
            }
            catch
            {
                controlSupport = ControlSupport.Unknown;
            }
            Trace.WriteLine(String.Format("SupportLevel={0}", controlSupport));
            Trace.Flush();

            result = (Int32)controlSupport;

            // Add is safe at this point because TryGetValue has just missed for this handle.
            this.handleDictionary.Add( WindowHandle, result );

            return result;
        }

        /// <summary>
        /// Splits the query on "&amp;&amp;" without trimming and removes only the first segment
        /// that contains "CachedItemStatus". It rejoins the rest with "&amp;&amp;" before the base
        /// parser runs. For example, "a&amp;&amp;CachedItemStatus=b&amp;&amp;c" becomes
        /// "a&amp;&amp;c". A query without that text passes through unchanged.
        /// </summary>
        public override string ParseQueryId(string queryElement, out Object parsedQueryIdCookie)
        {
            List<String> elementsList = new List<string>( queryElement.Split( new string[] { "&&" }, StringSplitOptions.None ) );

            // Remove the CachedItemStatus portion of this because it will always be null anyway and cause the runtime parse of the property value to fail
            for ( int i = 0; i < elementsList.Count; ++i )
            {
                if ( elementsList[ i ].Contains( "CachedItemStatus" ) )
                {
                    elementsList.RemoveAt( i );
                    break;
                }
            }

            String elementQuery = String.Join( "&&", elementsList.ToArray() );
            return base.ParseQueryId(elementQuery, out parsedQueryIdCookie);
        }

        #region Overrides

        /// <summary>
        /// Every core element is wrapped, each wrapper holding a reference to this manager.
        /// </summary>
        public override IUITechnologyElement ConvertToExtensionElement(IUITechnologyElement coreElement)
        {
            return new InfragisticsUIATechnologyElement(this, coreElement);
        }

        /// <summary>
        /// Uses the ancestor recorded in the element's QueryId when there is one. Otherwise, or for
        /// a null element, it defers to the base implementation.
        /// </summary>
        public override IUITechnologyElement GetParent(IUITechnologyElement element)
        {
            if (element != null
                && element.QueryId.Ancestor != null)
            {
                return element.QueryId.Ancestor;
            }
            return base.GetParent(element);
        }

        #endregion Overrides
    }

    #endregion

    #region ManagedActionFilter

    /// <summary>
    /// A wrapper class around the node action filtering API.  Supports more
    /// granularity than the native wrapper (e.g. querying each phase along
    /// with whether or not the rule needs inspection, etc.).
    /// </summary>
    abstract class ManagedActionFilter
    {
        #region Methods

        /// <summary>
        /// Called when a phase is processed without an overridden handler.
        /// </summary>
        /// <param name="processRuleInfo">
        /// info regarding the particular rule being processed.
        /// </param>
        private static void DebugFailProcessPhaseMethod( ActionFilterProcessRuleInfo processRuleInfo )
        {
        }

        /// <summary>
        /// Gets the class method name which we associate with a particular filter phase.
        /// </summary>
        /// <param name="phase">The phase to get the method for</param>
        /// <returns>Name of the method related to this class</returns>
        private static string GetPhaseMethodName(ActionFilterPhase phase)
        {
            // Returns the name of the matching virtual handler below. A phase outside the seven
            // listed yields an empty string.
            switch (phase)
            {
                case ActionFilterPhase.PostCritical:
                    return "ProcessPostCriticalPhase";

                case ActionFilterPhase.PreGeneral:
                    return "ProcessPreGeneralPhase";

                case ActionFilterPhase.PostGeneral:
                    return "ProcessPostGeneralPhase";

                case ActionFilterPhase.PreSimpleToCompoundActionConversion:
                    return "ProcessPreSimpleToCompoundActionConversionPhase";

                case ActionFilterPhase.PostSimpleToCompoundActionConversion:
                    return "ProcessPostSimpleToCompoundActionConversionPhase";

                case ActionFilterPhase.PreRedundantActionDeletion:
                    return "ProcessPreRedundantActionDeletionPhase";

                case ActionFilterPhase.PostRedundantActionDeletion:
                    return "ProcessPostRedundantActionDeletionPhase";

                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Gets an ActionFilterPhase related to the phases this wrapper wants to be
        /// notified on.
        /// </summary>
        internal virtual ActionFilterPhase GetPhasesToFilter()
        {
            // By default only the PostSimpleToCompoundActionConversion phase is requested, and
            // subclasses override this to request other phases.
            return ActionFilterPhase.PostSimpleToCompoundActionConversion;
        }

        /// <summary>
        /// Each default handler calls the empty debug hook and returns false, so a subclass must
        /// override the handler for every phase it requests.
        /// </summary>
        protected virtual bool ProcessPostCriticalPhase(ActionFilterProcessRuleInfo processRuleInfo)
        {
            DebugFailProcessPhaseMethod(processRuleInfo);
            return false;
        }

        protected virtual bool ProcessPreGeneralPhase(ActionFilterProcessRuleInfo processRuleInfo)
        {
            DebugFailProcessPhaseMethod(processRuleInfo);
            return false;
        }

        protected virtual bool ProcessPostGeneralPhase(ActionFilterProcessRuleInfo processRuleInfo)
        {
            DebugFailProcessPhaseMethod(processRuleInfo);
            return false;
        }

        protected virtual bool ProcessPreSimpleToCompoundActionConversionPhase(ActionFilterProcessRuleInfo processRuleInfo)
        {
            DebugFailProcessPhaseMethod(processRuleInfo);
            return false;
        }

        protected virtual bool ProcessPostSimpleToCompoundActionConversionPhase(ActionFilterProcessRuleInfo processRuleInfo)
        {
            DebugFailProcessPhaseMethod(processRuleInfo);
            return false;
        }

        protected virtual bool ProcessPreRedundantActionDeletionPhase(ActionFilterProcessRuleInfo processRuleInfo)
        {
            DebugFailProcessPhaseMethod(processRuleInfo);
            return false;
        }

        protected virtual bool ProcessPostRedundantActionDeletionPhase(ActionFilterProcessRuleInfo processRuleInfo)
        {
            DebugFailProcessPhaseMethod(processRuleInfo);
            return false;
        }

        /// <summary>
        /// Attempts to process the filter rule and returns whether or not
        /// the rule should be encoded.
        /// </summary>
        /// <param name="processRuleInfo">
        /// info regarding the particular rule being processed.
        /// </param>
        /// <returns>
        /// whether or not the rule should be encoded or skipped.
        /// </returns>
        internal bool ProcessRule(ActionFilterProcessRuleInfo processRuleInfo)
        {
            // Dispatches on the rule's phase. A phase outside the seven listed returns false
            // without calling any handler.
            switch (processRuleInfo.Phase)
            {
                case ActionFilterPhase.PostCritical:
                    return ProcessPostCriticalPhase(processRuleInfo);

                case ActionFilterPhase.PreGeneral:
                    return ProcessPreGeneralPhase(processRuleInfo);

                case ActionFilterPhase.PostGeneral:
                    return ProcessPostGeneralPhase(processRuleInfo);

                case ActionFilterPhase.PreSimpleToCompoundActionConversion:
                    return ProcessPreSimpleToCompoundActionConversionPhase(processRuleInfo);

                case ActionFilterPhase.PostSimpleToCompoundActionConversion:
                    return ProcessPostSimpleToCompoundActionConversionPhase(processRuleInfo);

                case ActionFilterPhase.PreRedundantActionDeletion:
                    return ProcessPreRedundantActionDeletionPhase(processRuleInfo);

                case ActionFilterPhase.PostRedundantActionDeletion:
                    return ProcessPostRedundantActionDeletionPhase(processRuleInfo);

                default:
                    return false;
            }
        }

        #endregion //Methods

        #region Properties

        /// <summary>
        /// Subclasses must supply this identifier, and nothing in this class reads it.
        /// </summary>
        internal abstract string ExpectedIdentifier
        {
            get;
        }

        /// <summary>
        /// A filter is enabled unless a subclass overrides this property.
        /// </summary>
        internal virtual bool Enabled
        {
            get
            {
                return true;
            }
        }

        #endregion //Properties
    }
    #endregion

    /// <summary>
    /// Class containing string constants which are shared between various libraries.
    /// </summary>
    class SharedConstants
    {
        /// <summary>
        /// Must match the name the technology manager registers, because the save-time rewriting
        /// identifies Infragistics elements by comparing against this value.
        /// </summary>
        internal const string InfragisticsTechnologyName = "Infragistics.UIA.v18.2";
        internal const string UIACoreTechnologyName = "UIA";
        internal const string MSAACoreTechnologyName = "MSAA";

        internal const string ObjectClassNameProperty = "ObjectIdentifier";

        /// <summary>
        /// The same text that ParseQueryId searches for as a literal, and the property name removed
        /// from recorded Infragistics conditions.
        /// </summary>
        internal const string ItemStatus = "CachedItemStatus";

        /// <summary>
        /// The suffix trimmed from an AutomationId to produce the ControlName of a wrapper window.
        /// </summary>
        internal const string EmbbedableTextBox = "_EmbeddableTextBox";

        internal const string UITestActionAggregated = "Aggregated";
    }
}
