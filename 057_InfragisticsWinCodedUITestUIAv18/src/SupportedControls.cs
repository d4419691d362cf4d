/*
 * Decides whether a Coded UI test control is handled by this extension and turns it into one of
 * the UltraUia wrapper classes. GetSpecializedType maps the control's ControlType to a wrapper
 * type. GetSupportLevel and IsSupportedType build on that mapping, and
 * ConvertTestControlToInfragisticsTestControl creates the chosen type by reflection.
 * GetPropertiesMap builds property-descriptor maps from the core provider, merges in item-specific
 * properties and caches the result in one static dictionary shared by all callers.
 * SetTechnologyName stamps a control with the technology name that GetSupportLevel checks, and
 * GetCoreTestControl maps a ControlType to an empty WPF control of the matching kind.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.TestTools.UITesting;
using Microsoft.VisualStudio.TestTools.UITesting.WpfControls;
using Infragistics.Win.CodedUITest.UIA.v18_2.TestControls;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Reflection;
using System.ComponentModel;
using MSUITEST = Microsoft.VisualStudio.TestTools.UITesting;
namespace Infragistics.Win.CodedUITest.UIA.v18_2
{
    internal class SupportedControls
	{
        /// <summary>
        /// Cache of property maps, keyed by control-type text, with the item's object identifier in
        /// front when one is available. GetPropertiesMap creates it on first use, and nothing here
        /// clears it, so the first map built for a key serves every later control with the same
        /// key.
        /// </summary>
        static Dictionary<string, Dictionary<string, UITestPropertyDescriptor>> propertyMapDictionary;
		//Capture Detail Information
		internal static IInfragisticsTestControl ConvertTestControlToInfragisticsTestControl(UITestControl uiTestControl)
		{
            // A control that already implements the wrapper interface is returned unchanged, and
            // its IsValid is not checked; only other controls are converted and validated below.
            IInfragisticsTestControl ultraControl = uiTestControl as IInfragisticsTestControl;
            if (null == ultraControl)
            {
                // Null means the control type has no wrapper; that case reaches the null check
                // below and returns null.
                Type specializedType = SupportedControls.GetSpecializedType(uiTestControl);
                if (specializedType != null)
                {
                    // The wrapper is built through its two-argument constructor, which takes the
                    // container first and then the control. Activator.CreateInstance throws if the
                    // type has no constructor that accepts these arguments.
                    object[] args = new object[2];
                    args[0] = uiTestControl.Container;
                    args[1] = uiTestControl;
                    ultraControl = Activator.CreateInstance(specializedType, args) as IInfragisticsTestControl;
                }

                // A wrapper that reports IsValid false is discarded, so callers get either a
                // usable wrapper or null.
                if (ultraControl == null || !ultraControl.IsValid)
                {
                    return null;
                }
            }

            return ultraControl;
		}

        /// <summary>
        /// Returns the case-insensitive map from property name to descriptor for the control. The
        /// map is computed once per cache key and read from propertyMapDictionary on every later
        /// call.
        /// </summary>
        internal static Dictionary<string, UITestPropertyDescriptor> GetPropertiesMap(UITestControl uiTestControl)
        {
            if (propertyMapDictionary == null)
            {
                propertyMapDictionary = new Dictionary<string, Dictionary<string, UITestPropertyDescriptor>>();
            }

            // Example: a control with valid item info whose ObjectIdentifier is X gets the key "X
            // : " followed by the ControlType text. Without valid item info the key is the
            // ControlType text alone, so all such controls of that type share one map.
            string identifier = uiTestControl.ControlType.ToString();

            ElementInfo itemInfo = new ElementInfo(Utilities.GetCachedItemStatus(uiTestControl));
            bool isValidItemInfo = itemInfo.IsValid;
            if (isValidItemInfo)
            {
                identifier = string.Format("{0} : {1}", itemInfo.ObjectIdentifier, identifier);
            }

            if (propertyMapDictionary.ContainsKey(identifier) == false)
            {
                Dictionary<string, UITestPropertyDescriptor> propertiesMap =
                    new Dictionary<string, UITestPropertyDescriptor>(StringComparer.OrdinalIgnoreCase);

                UITestPropertyProvider provider = null;

                // Playback is started only if it is not already running, and this flag makes the
                // finally block clean up only what this method started.
                bool playbackWasNotInitialized = false;
                #region Playback Initialization
                if (Playback.IsInitialized == false)
                {
                    Playback.Initialize();
                    playbackWasNotInitialized = true;
                }
                #endregion Playback Initialization

                // Stays empty unless the FrameworkId search property is swapped below, which tells
                // the finally block whether to restore it.
                string originalFrameworkId = string.Empty;
                try
                {
                    if (isValidItemInfo && uiTestControl.SearchProperties.Contains(WpfControl.PropertyNames.FrameworkId))
                    {
                        originalFrameworkId = uiTestControl.SearchProperties[WpfControl.PropertyNames.FrameworkId];
                        // While the core provider is queried, the control's FrameworkId search
                        // property reads "Wpf". The finally block puts the original value back
                        // even if the query throws.
                        InfragisticsPropertyProvider.ChangeSearchPropertyWithoutUnbind(uiTestControl, WpfControl.PropertyNames.FrameworkId, "Wpf");
                    }

                    #region Get Property Information from _coreProvider
                    // We need to use the _coreProvider for Properties that are not of our own definition
                    provider = InfragisticsPropertyProvider.GetCorePropertyProvider(uiTestControl);
                    // Every property name the core provider reports is copied with its descriptor.
                    // The map ignores case, so later lookups such as "value" and "Value" reach the
                    // same entry.
                    var propertyNames = provider.GetPropertyNames(uiTestControl);

                    foreach (string name in propertyNames)
                    {
                        UITestPropertyDescriptor propertyDescriptor = provider.GetPropertyDescriptor(uiTestControl, name);
                        propertiesMap.Add(name, propertyDescriptor);
                    }
                    #endregion
                }
                finally
                {
                    #region Playback Cleanup
                    // Cleanup runs before the FrameworkId restore, and only when
                    // Playback.Initialize was called above.
                    if (playbackWasNotInitialized)
                    {
                        Playback.Cleanup();
                    }
                    #endregion Playback Cleanup

                    // An empty original value means nothing was swapped, so no restore is
                    // attempted.
                    if (string.IsNullOrEmpty(originalFrameworkId) == false)
                    {
                        InfragisticsPropertyProvider.ChangeSearchPropertyWithoutUnbind(uiTestControl, WpfControl.PropertyNames.FrameworkId, originalFrameworkId);
                    }
                }

                // Union the _providerProperties and _coreProperties
                if (isValidItemInfo)
                    propertyMapDictionary.Add(identifier, Utilities.MergeDictionaries(propertiesMap, itemInfo.PropertiesMap));
                else
                    propertyMapDictionary.Add(identifier, propertiesMap);
            }

            // The key is in the cache either from an earlier call or from the Add just above.
            return propertyMapDictionary[identifier];
        }

        /// <summary>
        /// Chose type to convert control to in Codedui
        /// </summary>
        /// <param name="uiTestControl"></param>
        /// <returns></returns>
        internal static Type GetSpecializedType(UITestControl uiTestControl)
        {
            // A control that is already a wrapper maps to its own runtime type, so GetSupportLevel
            // and ConvertTestControlToInfragisticsTestControl treat it the same way.
            IInfragisticsTestControl infUiaControl = uiTestControl as IInfragisticsTestControl;
            if (infUiaControl != null)
            {
                return infUiaControl.GetType();
            }

            // Each standard control type maps one-to-one onto a wrapper class of the same kind,
            // and the first matching branch wins.
            ControlType controlType = uiTestControl.ControlType;
            if (controlType == ControlType.Button)
            {
                return typeof(UltraUiaButton);
            }
            else if (controlType == ControlType.Calendar)
            {
                return typeof(UltraUiaCalendar);
            }
            else if (controlType == ControlType.Cell)
            {
                return typeof(UltraUiaCell);
            }
            else if (controlType == ControlType.CheckBox)
            {
                return typeof(UltraUiaCheckBox);
            }
            else if (controlType == ControlType.ComboBox)
            {
                return typeof(UltraUiaComboBox);
            }
            else if (controlType == ControlType.Custom)
            {
                return typeof(UltraUiaCustom);
            }
            else if (controlType == ControlType.DatePicker)
            {
                return typeof(UltraUiaDatePicker);
            }
            else if (controlType == ControlType.Edit)
            {
                return typeof(UltraUiaEdit);
            }
            else if (controlType == ControlType.Expander)
            {
                return typeof(UltraUiaExpander);
            }
            else if (controlType == ControlType.Group)
            {
                return typeof(UltraUiaGroup);
            }
            else if (controlType == ControlType.Hyperlink)
            {
                return typeof(UltraUiaHyperlink);
            }
            else if (controlType == ControlType.Image)
            {
                return typeof(UltraUiaImage);
            }
            else if (controlType == ControlType.List)
            {
                return typeof(UltraUiaList);
            }
            else if (controlType == ControlType.ListItem)
            {
                return typeof(UltraUiaListItem);
            }
            else if (controlType == ControlType.Menu)
            {
                return typeof(UltraUiaMenu);
            }
            else if (controlType == ControlType.MenuItem)
            {
                return typeof(UltraUiaMenuItem);
            }
            else if (controlType == ControlType.Pane)
            {
                return typeof(UltraUiaPane);
            }
            else if (controlType == ControlType.ProgressBar)
            {
                return typeof(UltraUiaProgressBar);
            }
            else if (controlType == ControlType.RadioButton)
            {
                return typeof(UltraUiaRadioButton);
            }
            else if (controlType == ControlType.Row)
            {
                return typeof(UltraUiaRow);
            }
            else if (controlType == ControlType.ScrollBar)
            {
                return typeof(UltraUiaScrollBar);
            }
            else if (controlType == ControlType.Separator)
            {
                return typeof(UltraUiaSeparator);
            }
            else if (controlType == ControlType.Slider)
            {
                return typeof(UltraUiaSlider);
            }
            else if (controlType == ControlType.StatusBar)
            {
                return typeof(UltraUiaStatusBar);
            }
            else if (controlType == ControlType.Table)
            {
                return typeof(UltraUiaTable);
            }
            else if (controlType == ControlType.TabList)
            {
                return typeof(UltraUiaTabList);
            }
            else if (controlType == ControlType.TabPage)
            {
                return typeof(UltraUiaTabPage);
            }
            else if (controlType == ControlType.Text)
            {
                return typeof(UltraUiaText);
            }
            else if (controlType == ControlType.TitleBar)
            {
                return typeof(UltraUiaTitleBar);
            }
            else if (controlType == ControlType.ToolBar)
            {
                return typeof(UltraUiaToolBar);
            }
            else if (controlType == ControlType.ToolTip)
            {
                return typeof(UltraUiaToolTip);
            }
            else if (controlType == ControlType.Tree)
            {
                return typeof(UltraUiaTree);
            }
            else if (controlType == ControlType.TreeItem)
            {
                return typeof(UltraUiaTreeItem);
            }
            else if (controlType == ControlType.Window)
            {
                return typeof(UltraUiaWindow);
            }
            
            // UltraGrid Mappings
            else if (controlType == ControlType.GetControlType("DataItem"))
            {
                // DataItem elements are wrapped as rows, with the same class used for
                // ControlType.Row.
                return typeof(UltraUiaRow);
            }
            else if (controlType == ControlType.GetControlType("Indicator")
                || controlType == ControlType.GetControlType("DataGrid")
                || controlType == ControlType.GetControlType("SplitButton")
                || controlType == ControlType.GetControlType("Thumb")
                || controlType == ControlType.GetControlType("HeaderItem")
                || controlType == ControlType.GetControlType("Header"))
            {
                // These grid-related types are looked up by name, and all of them share the
                // generic wrapper class.
                return typeof(UltraUiaControl);
            }

            TraceUtils.Writeline("ControlType not recognized and is not being converted to a SpecializedClass and is of type UltraUiaControl instead.");
            TraceUtils.Flush();

            // Null tells callers there is no wrapper, so GetSupportLevel returns 0 and conversion
            // returns null.
            return null;
        }

        /// <summary>
        /// Returns 200 for controls this code handles and 0 for all others; no other value is
        /// produced.
        /// </summary>
        internal static int GetSupportLevel(UITestControl uiTestControl)
        {
            if (uiTestControl as IInfragisticsTestControl != null)
                return 200;
            
            // A plain control qualifies only if it carries the technology name written by
            // SetTechnologyName and its ControlType has a wrapper. Example: a Button with that
            // name gets 200, while the same Button under another technology name gets 0.
            if (String.Equals(uiTestControl.TechnologyName, "Infragistics.UIA.v18.2", StringComparison.OrdinalIgnoreCase))
            {
                if (SupportedControls.GetSpecializedType(uiTestControl) != null)
                    return 200;
            }

            return 0;
        }

        /// <summary>
        /// Unlike GetPropertiesMap, this reads item status through Utilities.GetItemStatus rather
        /// than the cached variant. The result depends only on whether the ElementInfo built from
        /// that status is valid.
        /// </summary>
        internal static bool IsInfragisticsTestControl(UITestControl uiTestControl)
        {
            ElementInfo elementInfo = new ElementInfo(Utilities.GetItemStatus(uiTestControl));

            return (elementInfo != null && elementInfo.IsValid);
        }
        /// <summary>
        /// True exactly when GetSupportLevel returns 200.
        /// </summary>
        internal static bool IsSupportedType(UITestControl uiTestControl )
        {
            return SupportedControls.GetSupportLevel(uiTestControl) > 0;
        }

        /// <summary>
        /// Overwrites the non-public technologyName field of UITestControl by reflection, so that
        /// GetSupportLevel recognises the control afterwards.
        /// </summary>
        internal static void SetTechnologyName(UITestControl uiTestControl)
        {
            try
            {
                // Member-access permission is asserted only when Utilities.CanAssert allows it. A
                // SecurityException from the assert or from the field write is swallowed and
                // leaves the technology name unchanged.
                ReflectionPermission permission = new ReflectionPermission(ReflectionPermissionFlag.MemberAccess);
                if (Utilities.CanAssert)
                    permission.Assert();

                // GetField looks the field up by its exact name, and the NonPublic and Instance
                // binding flags are needed to reach a non-public instance field.
                typeof(UITestControl).GetField("technologyName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(uiTestControl, "Infragistics.UIA.v18.2");
            }
            catch (SecurityException){}
        }

		/// <summary>
		/// Returns a new, unconfigured WPF control whose class matches the given ControlType;
		/// unlike GetSpecializedType, it never returns null.
		/// </summary>
		internal static WpfControl GetCoreTestControl(ControlType controlType)
		{
            if (controlType == ControlType.Button)
            {
                return new WpfButton();
            }
            else if (controlType == ControlType.Calendar)
            {
                return new WpfCalendar();
            }
            else if (controlType == ControlType.Cell)
            {
                return new WpfCell();
            }
            else if (controlType == ControlType.CheckBox)
            {
                return new WpfCheckBox();
            }
            else if (controlType == ControlType.ComboBox)
            {
                return new WpfComboBox();
            }
            else if (controlType == ControlType.Custom)
            {
                return new WpfCustom();
            }
            else if (controlType == ControlType.DatePicker)
            {
                return new WpfDatePicker();
            }
            else if (controlType == ControlType.Edit)
            {
                return new WpfEdit();
            }
            else if (controlType == ControlType.Expander)
            {
                return new WpfExpander();
            }
            else if (controlType == ControlType.Group)
            {
                return new WpfGroup();
            }
            else if (controlType == ControlType.Hyperlink)
            {
                return new WpfHyperlink();
            }
            else if (controlType == ControlType.Image)
            {
                return new WpfImage();
            }
            else if (controlType == ControlType.List)
            {
                return new WpfList();
            }
            else if (controlType == ControlType.ListItem)
            {
                return new WpfListItem();
            }
            else if (controlType == ControlType.Menu)
            {
                return new WpfMenu();
            }
            else if (controlType == ControlType.MenuItem)
            {
                return new WpfMenuItem();
            }
            else if (controlType == ControlType.Pane)
            {
                return new WpfPane();
            }
            else if (controlType == ControlType.ProgressBar)
            {
                return new WpfProgressBar();
            }
            else if (controlType == ControlType.RadioButton)
            {
                return new WpfRadioButton();
            }
            else if (controlType == ControlType.Row)
            {
                return new WpfRow();
            }
            else if (controlType == ControlType.ScrollBar)
            {
                return new WpfScrollBar();
            }
            else if (controlType == ControlType.Separator)
            {
                return new WpfSeparator();
            }
            else if (controlType == ControlType.Slider)
            {
                return new WpfSlider();
            }
            else if (controlType == ControlType.StatusBar)
            {
                return new WpfStatusBar();
            }
            else if (controlType == ControlType.Table)
            {
                return new WpfTable();
            }
            else if (controlType == ControlType.TabList)
            {
                return new WpfTabList();
            }
            else if (controlType == ControlType.TabPage)
            {
                return new WpfTabPage();
            }
            else if (controlType == ControlType.Text)
            {
                return new WpfText();
            }
            else if (controlType == ControlType.TitleBar)
            {
                return new WpfTitleBar();
            }
            else if (controlType == ControlType.ToolBar)
            {
                return new WpfToolBar();
            }
            else if (controlType == ControlType.ToolTip)
            {
                return new WpfToolTip();
            }
            else if (controlType == ControlType.Tree)
            {
                return new WpfTree();
            }
            else if (controlType == ControlType.TreeItem)
            {
                return new WpfTreeItem();
            }
            else if (controlType == ControlType.Window)
            {
                return new WpfWindow();
            }

            // UltraGrid equivalent mapping
            if (controlType == ControlType.GetControlType("DataItem"))
            {
                // DataItem maps to a row here too, as it does in GetSpecializedType.
                return new WpfRow();
            }

            // Every other type gets a plain WpfControl, including the grid-related types that
            // GetSpecializedType sends to the generic wrapper.
            return new WpfControl();
        }
	}
}
