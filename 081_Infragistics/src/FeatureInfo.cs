/*
 * Holds version labels and feature-name strings as compile-time constants, with no state and no
 * methods. Each Version_ constant is followed by the feature and sub-feature names listed under
 * that release, so the grouping exists only in the order of declarations. Because the members are
 * const, C# copies each literal into every referencing site at compile time, so a changed value
 * takes effect only where that code is recompiled. The string values, not the member names, are
 * what any stored or compared text will contain.
 */
namespace Infragistics
{
    internal static class FeatureInfo
    {
        /// <summary>
        /// Version labels are plain major.minor text, not numbers. Compared as strings, "10.1"
        /// sorts before "9.2" because '1' precedes '9', so any ordering by release needs the parts
        /// parsed first.
        /// </summary>
        internal const string Version_9_2 = "9.2";
        /// <summary>
        /// In this group each value matches its member suffix exactly, but later groups do not keep
        /// that rule, so the value should be checked before assuming one.
        /// </summary>
        internal const string FeatureName_ColumnMovingIndicators = "ColumnMovingIndicators";
        internal const string FeatureName_ControlContainerEditor = "ControlContainerEditor";
        internal const string FeatureName_RowSelectorStateSpecificImages = "RowSelectorStateSpecificImages";
        internal const string FeatureName_UltraTilePanel = "UltraTilePanel";
        internal const string FeatureName_UltraTimeLineView = "UltraTimeLineView";
        internal const string FeatureName_CellActiveAppearance = "CellActiveAppearance";

        internal const string Version_10_1 = "10.1";
        internal const string FeatureName_AutoSuggestFilterMode = "AutoSuggestFilterMode";
        internal const string FeatureName_UltraGanttView = "UltraGanttView";
        internal const string FeatureName_UltraSplitter = "UltraSplitter";
        internal const string FeatureName_ActivityIndicator = "ActivityIndicator";
        internal const string FeatureName_UltraMessageBox = "UltraMessageBox";
        /// <summary>
        /// This value holds no reference to UltraGanttView; the link to its parent feature exists
        /// only in the member name, so code pairing the two must supply the parent itself.
        /// </summary>
        internal const string SubFeatureName_UltraGanttView_TaskSettings = "TaskSettings";

        internal const string Version_10_2 = "10.2";
        /// <summary>
        /// Here the parent feature is folded into the value with an underscore, unlike the separate
        /// SubFeatureName_ form used for TaskSettings above.
        /// </summary>
        internal const string FeatureName_UltraGanttView_TaskWorkingHourMode = "UltraGanttView_TaskWorkingHourMode";
        internal const string FeatureName_UltraFormManager = "UltraFormManager";
        internal const string FeatureName_RuntimeDialogRestyling = "RuntimeDialogRestyling";
        internal const string FeatureName_TimeSpanEditor = "TimeSpanEditor";

        internal const string Version_10_3 = "10.3";
        internal const string FeatureName_Office2010BackStage = "Office2010BackStage";
        internal const string FeatureName_Editors_WindowsMessages = "Editors_WindowsMessages";
        internal const string FeatureName_Office2010Ribbon = "Office2010Ribbon";

        internal const string Version_11_1 = "11.1";
        internal const string FeatureName_IGWord = "IGWord";
        internal const string FeatureName_WinGridWordWriter = "WinGridWordWriter";
        /// <summary>
        /// The value is spelled RibbonCustomization even though the member name lacks one letter;
        /// code refers to the member, while any stored or compared text uses the value.
        /// </summary>
        internal const string FeatureName_RibbonCustomizaton = "RibbonCustomization";
        internal const string FeatureName_FormattedTextWordWriter = "FormattedTextWordWriter";
        internal const string FeatureName_IGWordDOM = "IGWordDOM";

        internal const string Version_11_2 = "11.2";
        /// <summary>
        /// From this group on, several values contain spaces, so they cannot be treated as
        /// identifier-like tokens when used as keys or split on whitespace.
        /// </summary>
        internal const string FeatureName_WinGridAsynchronousExporting = "WinGrid Asynchronous Exporting";
        internal const string FeatureName_ExcelAdditions = "ExcelAdditions";
        internal const string FeatureName_GanttViewCustomColumns = "GanttView Custom Columns";
        internal const string FeatureName_ExcelShapesSupport = "ExcelShapesSupport";
        internal const string FeatureName_IGGrammar = "IGGrammar";
        /// <summary>
        /// Unlike TaskSettings, this sub-feature value repeats its parent's full text as a prefix.
        /// </summary>
        internal const string SubFeatureName_GanttViewCustomColumns_Sorting = "GanttView Custom Columns Sorting";

        internal const string Version_12_1 = "12.1";
        internal const string FeatureName_GanttViewPrinting = "UltraGanttView Printing";
        internal const string FeatureName_WinGridExternalSummaryCalculations = "WinGrid External Summary Calculations";
        internal const string FeatureName_ExcelTables = "ExcelTables";
        internal const string FeatureName_ExcelCellFormats = "ExcelCellFormats";
        internal const string FeatureName_ExcelGetCellByName = "ExcelGetCellByName";
        internal const string FeatureName_WinGridEmptyMessage = "WinGrid Empty Message";
        internal const string FeatureName_WinGridExternalFiltering = "WinGrid External Filtering";

        internal const string Version_12_2 = "12.2";
        internal const string FeatureName_SetScrollBarHeightAndWidthImplementation = "Set ScrollBar Height and Width Implementation";

        internal const string Version_13_1 = "13.1";
        internal const string FeatureName_TouchSupport = "Touch Support";
        /// <summary>
        /// Both TouchSupport sub-features are short labels tied to "Touch Support" only through
        /// their member names, just as with TaskSettings.
        /// </summary>
        internal const string SubFeatureName_TouchSupport_WindowsTouchFriendlyMetrics = "Touch Friendly Metrics";
        internal const string SubFeatureName_TouchSupport_Panning = "Panning";
        internal const string FeatureName_WinGridGroupByRowHotTracking = "WinGrid GroupByRow HotTracking";
        internal const string FeatureName_WinGridEmptyRowAlternateAppearance = "WinGrid EmptyRow Alternate Appearance";
        internal const string FeatureName_GanttView_TimelineTaskPositioning = "GanttView_TimelineTaskPositioning";
        internal const string FeatureName_DayView_ScrollableAllDayEventArea = "DayView_ScrollableAllDayEventArea";
        internal const string FeatureName_DesktopAlertOpenWindows = "DesktopAlert Open Windows";
        internal const string FeatureName_WinGrid_DataErrorInfo = "WinGrid_DataErrorInfo";
        internal const string FeatureName_ValueList_AutoSuggestHighlightAppearance = "ValueList_AutoSuggestHighlightAppearance";
        internal const string FeatureName_Label_AutoEllipsis = "Label AutoEllipsis";

        internal const string Version_13_2 = "13.2";
        internal const string FeatureName_UltraRadialMenu = "UltraRadialMenu";
        internal const string FeatureName_UltraLiveTileView = "UltraLiveTileView";
        /// <summary>
        /// The value "Office 2013" drops the word Ribbon that the member name carries, so matching
        /// on text must use the value, not the member name.
        /// </summary>
        internal const string FeatureName_Office2013Ribbon = "Office 2013";
        internal const string FeatureName_WinScrollBar_ScrollTips = "WinScrollBar_ScrollTips";
        internal const string FeatureName_UltraTreePrinting = "Tree Printing";
        internal const string FeatureName_TouchRibbon = "Touch Ribbon";
        internal const string FeatureName_WinGrid_PageBreaksWhenPrinting = "Page Breaks When Printing";

        internal const string Version_14_1 = "14.1";
        internal const string FeatureName_Editors_SpinButtonAcceleration = "Editors_SpinButtonAcceleration";
        internal const string FeatureName_RightToLeft = "RightToLeft";
        internal const string FeatureName_UltraPivotGrid = "UltraPivotGrid";
        /// <summary>
        /// These values use underscores between words where some earlier groups use spaces, so no
        /// single separator rule holds across the class.
        /// </summary>
        internal const string FeatureName_RibbonTabItemDisplayStyle = "Ribbon_Tab_Item_DisplayStyle";
        internal const string FeatureName_UltraToolbarsManager_ToolSortingPrecedence = "UltraToolbarsManager_Tool_Sorting_Precedence";
    }
}
