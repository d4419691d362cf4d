/*
 * Chooses the wrapper class for a Coded UI test control, builds that wrapper, and answers
 * support-level and property-map queries. ConvertTestControlToInfragisticsTestControl and
 * GetSupportLevel both go through GetSpecializedType(UITestControl). That method first maps the
 * core provider's specialized class through the WPF-to-wrapper table, and only then falls back to
 * a chain of ControlType tests. GetPropertiesMap caches the provider's descriptors per key, and
 * opens a Playback session around the provider calls when none is open. Both static dictionaries
 * are built on first use and then shared by all callers. SetTechnologyName writes the technology
 * string that GetSupportLevel later compares against.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Permissions;
using Infragistics.Win.CodedUITest.UIA.v18_2;

namespace Infragistics.Win.CodedUITest.UIA.v14_1
{
    using Microsoft.VisualStudio.TestTools.UITest.Extension;
    using Microsoft.VisualStudio.TestTools.UITesting;
    using Microsoft.VisualStudio.TestTools.UITesting.WpfControls;

    using UIAutomationClient;

    /// <summary>
    /// Holds only static members, so the two lazily filled dictionaries below are shared by every
    /// caller.
    /// </summary>
    class SupportedControls
    {
        /// <summary>
        /// Cache of property maps keyed by the string built in GetPropertiesMap; it is created on
        /// the first call there, and entries are only ever added, never replaced or removed.
        /// </summary>
        static Dictionary<string, Dictionary<string, UITestPropertyDescriptor>> propertyMapDictionary = null;

        /// <summary>
        /// Maps each Coded UI WPF control class to the wrapper with the same role, e.g. WpfButton
        /// to UltraUiaButton; it is read only by GetSpecializedType(Type), which turns a miss into
        /// the generic UltraUiaControl.
        /// </summary>
        private static Dictionary<Type, Type> SpecializedTypesDictionary
        {
            get
            {
                // Used to look up the specialized type based on the test type
                if (specializedTypesDictionary == null)
                {
                    // Dictionary.Add throws on a repeated key, so each WPF class may appear only
                    // once in this list of 34 entries.
                    specializedTypesDictionary = new Dictionary<Type, Type>();
                    specializedTypesDictionary.Add(typeof(WpfButton), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaButton));
                    specializedTypesDictionary.Add(typeof(WpfCalendar), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaCalendar));
                    specializedTypesDictionary.Add(typeof(WpfCell), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaCell));
                    specializedTypesDictionary.Add(typeof(WpfCheckBox), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaCheckBox));
                    specializedTypesDictionary.Add(typeof(WpfComboBox), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaComboBox));
                    specializedTypesDictionary.Add(typeof(WpfCustom), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaCustom));
                    specializedTypesDictionary.Add(typeof(WpfDatePicker), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaDatePicker));
                    specializedTypesDictionary.Add(typeof(WpfEdit), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaEdit));
                    specializedTypesDictionary.Add(typeof(WpfExpander), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaExpander));
                    specializedTypesDictionary.Add(typeof(WpfGroup), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaGroup));
                    specializedTypesDictionary.Add(typeof(WpfHyperlink), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaHyperlink));
                    specializedTypesDictionary.Add(typeof(WpfImage), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaImage));
                    specializedTypesDictionary.Add(typeof(WpfList), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaList));
                    specializedTypesDictionary.Add(typeof(WpfListItem), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaListItem));
                    specializedTypesDictionary.Add(typeof(WpfMenu), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaMenu));
                    specializedTypesDictionary.Add(typeof(WpfMenuItem), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaMenuItem));
                    specializedTypesDictionary.Add(typeof(WpfPane), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaPane));
                    specializedTypesDictionary.Add(typeof(WpfProgressBar), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaProgressBar));
                    specializedTypesDictionary.Add(typeof(WpfRadioButton), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaRadioButton));
                    specializedTypesDictionary.Add(typeof(WpfRow), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaRow));
                    specializedTypesDictionary.Add(typeof(WpfScrollBar), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaScrollBar));
                    specializedTypesDictionary.Add(typeof(WpfSeparator), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaSeparator));
                    specializedTypesDictionary.Add(typeof(WpfSlider), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaSlider));
                    specializedTypesDictionary.Add(typeof(WpfStatusBar), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaStatusBar));
                    specializedTypesDictionary.Add(typeof(WpfTable), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaTable));
                    specializedTypesDictionary.Add(typeof(WpfTabList), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaTabList));
                    specializedTypesDictionary.Add(typeof(WpfTabPage), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaTabPage));
                    specializedTypesDictionary.Add(typeof(WpfText), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaText));
                    specializedTypesDictionary.Add(typeof(WpfTitleBar), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaTitleBar));
                    specializedTypesDictionary.Add(typeof(WpfToolBar), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaToolBar));
                    specializedTypesDictionary.Add(typeof(WpfToolTip), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaToolTip));
                    specializedTypesDictionary.Add(typeof(WpfTree), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaTree));
                    specializedTypesDictionary.Add(typeof(WpfTreeItem), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaTreeItem));
                    specializedTypesDictionary.Add(typeof(WpfWindow), typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaWindow));
                }

                // After the first read, the same dictionary instance is returned without being
                // rebuilt.
                return specializedTypesDictionary;
            }
        }

        /// <summary>
        /// Backing field for SpecializedTypesDictionary; it stays null until that property is first
        /// read.
        /// </summary>
        static Dictionary<Type, Type> specializedTypesDictionary = null;
        
        /// <summary>
        /// Returns the control itself when it already implements IInfragisticsTestControl, and in
        /// that case IsValid is not checked; otherwise it builds a wrapper and returns it only if
        /// that wrapper is valid, else null.
        /// </summary>
        internal static IInfragisticsTestControl ConvertTestControlToInfragisticsTestControl(UITestControl uiTestControl)
        {
            // If the uiTestControl is already a IInfragisticsTestControl then simply return it.
            IInfragisticsTestControl infragisticsTestControl = uiTestControl as IInfragisticsTestControl;
            // Anything not already wrapped goes through type resolution and construction.
            if (null == infragisticsTestControl)
            {
                // Get a type to instantiate, if one does not exist or the element is invalid, return null
                Type convertedType = GetSpecializedType(uiTestControl);

                // Activator needs the wrapper class to have a public constructor taking
                // (container, original control), as UltraUiaButton has; that constructor calls
                // CopyFrom on the original.
                if (convertedType != null)
                    infragisticsTestControl = Activator.CreateInstance(convertedType, new object[] { uiTestControl.Container, uiTestControl }) as IInfragisticsTestControl;

                // Null is returned in three cases: no type was resolved, the created object does
                // not implement the interface, or the instance's item status is not valid.
                if (infragisticsTestControl == null  || !infragisticsTestControl.IsValid)
                    return null;
            }

            return infragisticsTestControl;
        }

        /// <summary>
        /// Retrieves the property map associated with the specific UITestControl.
        /// </summary>
        /// <param name="uiTestControl">The UITestControl whose properties are being retrieved.</param>
        /// <returns>Dictionary of values containing the property map associated with the UITestControl.</returns>
        internal static Dictionary<string, UITestPropertyDescriptor> GetPropertiesMap( UITestControl uiTestControl)
        {
            // Retrieves the Property Map for the particular control type.
            if (propertyMapDictionary == null)
                propertyMapDictionary = new Dictionary<string, Dictionary<string, UITestPropertyDescriptor>>();

            // With a control type string T, the key is T alone, or "X : T" when the item status
            // parses into a valid ElementInfo whose ObjectIdentifier is X; controls of one type
            // but with different identifiers therefore get separate maps.
            string key = uiTestControl.ControlType.ToString();

            // Uses the cached item status, whereas IsInfragisticsTestControl reads the status
            // through Utilities.GetItemStatus.
            ElementInfo elementInfo = new ElementInfo(Utilities.GetCachedItemStatus(uiTestControl));
            if (elementInfo.IsValid)
                key = string.Format("{0} : {1}", elementInfo.ObjectIdentifier, key);

            // The map is built once per key; later calls return that same dictionary object, so
            // every caller using that key shares one instance, along with its case-insensitive
            // name lookup.
            if (!propertyMapDictionary.ContainsKey(key) )
            {
                // Properties for the base control
                Dictionary<string, UITestPropertyDescriptor> baseProperties = new Dictionary<string, UITestPropertyDescriptor>(StringComparer.OrdinalIgnoreCase);

                // Need to initialize if the property provider hasn't been used yet
                bool shouldCleanup = false;
                // The provider calls below run inside a Playback session, and a session is started
                // here only when none is open.
                if (!Playback.IsInitialized)
                {
                    Playback.Initialize();
                    // Records that this call owns the session, so a session opened by an outer
                    // caller is never cleaned up here.
                    shouldCleanup = true;
                }

                // If the provider throws, the finally block still ends any session started here
                // and the exception propagates. Nothing is cached for the key in that case, so the
                // next call tries again.
                try
                {
                    // Retrieve the properties for the current element
                    UITestPropertyProvider propertyProvider = Infragistics.Win.CodedUITest.UIA.v14_1.InfragisticsPropertyProvider.CorePropertyProvider;
                    // Names and descriptors come from the v14_1 core provider, the same provider
                    // that GetSpecializedType consults.
                    ICollection<string> propertyNames = propertyProvider.GetPropertyNames(uiTestControl);
                    foreach (string propertyName in propertyNames)
                    {
                        UITestPropertyDescriptor descriptor = propertyProvider.GetPropertyDescriptor(uiTestControl, propertyName);
                        // Add throws if two returned names differ only in letter case, because
                        // this dictionary compares keys ignoring case.
                        baseProperties.Add(propertyName, descriptor);
                    }
                }
                finally
                {
                    if (shouldCleanup)
                        Playback.Cleanup();
                }
                
                // For a valid element, the base descriptors are combined with the element's own
                // PropertiesMap through Utilities.MergeDictionaries before caching; otherwise only
                // the provider's descriptors are stored.
                if (elementInfo.IsValid)
                    propertyMapDictionary.Add(key, Utilities.MergeDictionaries(baseProperties, elementInfo.PropertiesMap));
                else
                    propertyMapDictionary.Add(key, baseProperties);
            }
                
            // The key is present at this point, whether it was cached by an earlier call or added
            // just above.
            return propertyMapDictionary[key];
        }

        /// <summary>
        /// Retrieves Infragistics Specialized Type from the Test Controls Namespace based on the provided type.
        /// </summary>
        /// <param name="wpfType">The Type of the wpfUiTestControl.</param>
        /// <returns>An infragisticsUiUiTestControl type from common namespace that inherits from the wpfUiType.</returns>
        internal static Type GetSpecializedType(Type wpfType)
        {
            Type type;
            // TryGetValue compares Type objects exactly, so a subclass of a listed WPF class that
            // is not itself listed misses and gets the generic wrapper.
            bool found = SpecializedTypesDictionary.TryGetValue(wpfType, out type);
            // This overload therefore never returns null: a listed class gives its wrapper, and
            // anything else gives UltraUiaControl.
            if(found)
                return type;

            // Returns the general type for controls that are not found
            return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaControl);
        }
        /// <summary>
        /// Retrieves Infragistics Specialized Type from the Test Controls Namespace based on the provided uiTestControl.
        /// </summary>
        /// <param name="uiTestControl">The UITestControl whose specialized type is to be determined.</param>
        /// <returns>An infragisticsUiUiTestControl type from common namespace that inherits from the uiTestControl or null.</returns>
        internal static Type GetSpecializedType(UITestControl uiTestControl)
        {
            // We just want to return the type if it is an InfragisticsTestControl.
            if ( uiTestControl is IInfragisticsTestControl)
            {
                // Already wrapped controls resolve to their own runtime class.
                return uiTestControl.GetType();
            }

            // When the provider reports a specialized class, that class is translated through the
            // WPF-to-wrapper table.
            Type specializedClass = InfragisticsPropertyProvider.CorePropertyProvider.GetSpecializedClass(uiTestControl);
            if (null != specializedClass)
            {
                // A non-null class from the provider settles the result here, because the Type
                // overload falls back to UltraUiaControl; the ControlType tests below run only
                // when the provider gives null.
                Type convertedSpecializedClass = GetSpecializedType(specializedClass);
                if (null != convertedSpecializedClass)
                    return convertedSpecializedClass;
            }

            // This is populated with all possible types as of .NET 4.0. 
            // If something isn't a match, null is returned.
            ControlType resolvedControlType = uiTestControl.ControlType;
            // The fallback tests the UIA ControlType in order and the first match wins; each
            // standard type maps to the wrapper of the same name, e.g. ControlType.Edit gives
            // UltraUiaEdit.
            if (resolvedControlType == ControlType.Button)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaButton);
            }
            if (resolvedControlType == ControlType.Calendar)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaCalendar);
            }
            if (resolvedControlType == ControlType.Cell)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaCell);
            }
            if (resolvedControlType == ControlType.CheckBox)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaCheckBox);
            }
            if (resolvedControlType == ControlType.ComboBox)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaComboBox);
            }
            if (resolvedControlType == ControlType.Custom)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaCustom);
            }
            if (resolvedControlType == ControlType.DatePicker)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaDatePicker);
            }
            if (resolvedControlType == ControlType.Edit)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaEdit);
            }
            if (resolvedControlType == ControlType.Expander)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaExpander);
            }
            if (resolvedControlType == ControlType.Group)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaGroup);
            }
            if (resolvedControlType == ControlType.Hyperlink)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaHyperlink);
            }
            if (resolvedControlType == ControlType.Image)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaImage);
            }
            if (resolvedControlType == ControlType.List)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaList);
            }
            if (resolvedControlType == ControlType.ListItem)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaListItem);
            }
            if (resolvedControlType == ControlType.Menu)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaMenu);
            }
            if (resolvedControlType == ControlType.MenuItem)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaMenuItem);
            }
            if (resolvedControlType == ControlType.Pane)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaPane);
            }
            if (resolvedControlType == ControlType.ProgressBar)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaProgressBar);
            }
            if (resolvedControlType == ControlType.RadioButton)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaRadioButton);
            }
            if (resolvedControlType == ControlType.Row)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaRow);
            }
            if (resolvedControlType == ControlType.ScrollBar)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaScrollBar);
            }
            if (resolvedControlType == ControlType.Separator)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaSeparator);
            }
            if (resolvedControlType == ControlType.Slider)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaSlider);
            }
            if (resolvedControlType == ControlType.StatusBar)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaStatusBar);
            }
            if (resolvedControlType == ControlType.Table)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaTable);
            }
            if (resolvedControlType == ControlType.TabList)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaTabList);
            }
            if (resolvedControlType == ControlType.TabPage)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaTabPage);
            }
            if (resolvedControlType == ControlType.Text)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaText);
            }
            if (resolvedControlType == ControlType.TitleBar)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaTitleBar);
            }
            if (resolvedControlType == ControlType.ToolBar)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaToolBar);
            }
            if (resolvedControlType == ControlType.ToolTip)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaToolTip);
            }
            if (resolvedControlType == ControlType.Tree)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaTree);
            }
            if (resolvedControlType == ControlType.TreeItem)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaTreeItem);
            }
            if (resolvedControlType == ControlType.Window)
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaWindow);
            }
            // DataItem has no wrapper of its own and is treated as a row, sharing UltraUiaRow with
            // ControlType.Row.
            if (resolvedControlType == ControlType.GetControlType("DataItem"))
            {
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaRow);
            }
            // These three types are accepted but get only the generic wrapper, so GetSupportLevel
            // still counts them as supported.
            if (resolvedControlType == ControlType.GetControlType("Indicator") ||
                resolvedControlType == ControlType.GetControlType("HeaderItem") ||
                resolvedControlType == ControlType.GetControlType("Header"))
            {
                // Report a custom generic control type
                return typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaControl);
            }

            // Every other ControlType is traced and yields null, which makes
            // ConvertTestControlToInfragisticsTestControl return null and GetSupportLevel return
            // 0.
            TraceUtils.Writeline("ControlType not recognized and is not being converted to a SpecializedClass and is of type UltraUiaControl instead.");
            TraceUtils.Flush();
            return null;
        }

        /// <summary>
        /// Determines if the uiTestControl is supported.
        /// </summary>
        /// <param name="uiTestControl">The uiTestControl to check.</param>
        /// <returns>The support level for the uiTestControl.</returns>
        internal static int GetSupportLevel(UITestControl uiTestControl)
        {
            // Return the base support level for Infragistics elements since they are being cast to another control type.
            if ( uiTestControl is IInfragisticsTestControl )
                return 200;

            // An unwrapped control can be supported only if its TechnologyName matches the string
            // written by SetTechnologyName, ignoring case. A control reporting any other
            // technology gets 0, even when its ControlType is Button.
            bool sameFramework = string.Equals(uiTestControl.TechnologyName, "Infragistics.UIA.v14.1", StringComparison.OrdinalIgnoreCase);
            // Returns the same level as an existing wrapper, so a resolvable control ranks equally
            // with a wrapped one; the method yields only 200 or 0.
            if (sameFramework && GetSpecializedType(uiTestControl) != null)
                return 200;

            // Returns UnSupported for controls we don't want to return
            return 0;
        }

        /// <summary>
        /// Tests whether the control has an ItemStatus, meaning it should be an Infragistics element.
        /// </summary>
        /// <param name="uiTestControl">The uiTestControl to check.</param>
        /// <returns>True if the UITestControl is an Infragistics element.</returns>
        internal static bool IsInfragisticsTestControl( UITestControl uiTestControl)
        {
            // ElementInfo is built from the live item status rather than the cached one, and the
            // result depends only on whether that status parses as valid.
            ElementInfo elementInfo = new ElementInfo(Utilities.GetItemStatus(uiTestControl));
            return (elementInfo != null && elementInfo.IsValid);
        }

        /// <summary>
        /// Tests whether the Test Control is supported.
        /// </summary>
        /// <param name="uiTestControl">The UITestControl to check.</param>
        /// <returns>True if the uiTestControl is supported.</returns>
        internal static bool IsSupportedType(UITestControl uiTestControl)
        {
            // Because GetSupportLevel returns only 0 or 200, this is true exactly in the cases
            // that get 200.
            return (GetSupportLevel(uiTestControl) > 0);
        }

        /// <summary>
        /// Sets the technology name for all basic custom controls.
        /// </summary>
        /// <param name="uiTestControl">The UITestControl whose technology name is to be changed.</param>
        internal static void SetTechnologyName( UITestControl uiTestControl)
        {
            // Change the technologyName to match the framework of this extension
            try
            {
                // Member access through reflection is requested because the technology name is
                // written into a non-public field of the base class.
                ReflectionPermission permission = new ReflectionPermission(ReflectionPermissionFlag.MemberAccess);
                // The assert is made only when Utilities.CanAssert is true; any SecurityException
                // raised by the assert or by the reflection is caught below, and the name is then
                // left unchanged.
                if (Utilities.CanAssert)
                    permission.Assert();

                Type baseType = typeof(UITestControl);
                // The field is looked up on UITestControl itself, which wrappers and plain
                // controls both inherit, so the same lookup serves either kind of control.
                FieldInfo fieldInfo = baseType.GetField("technologyName", BindingFlags.Instance | BindingFlags.NonPublic);
                // Keep this string equal to the literal in GetSupportLevel, which accepts
                // unwrapped controls only when their TechnologyName matches it.
                fieldInfo.SetValue(uiTestControl, "Infragistics.UIA.v14.1");
            }
            catch (System.Security.SecurityException)
            {
            }
        }
    }
}
