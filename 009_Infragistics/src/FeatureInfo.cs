/*
 * Holds compile-time string constants that name product features, sub-features and release
 * versions, grouped in source under version markers. Each value is a C# const, so every reference
 * compiles the literal text in directly. The class has no state, methods or runtime behavior. A
 * reference carries the string value, not the identifier, and the value styles vary: some match
 * the identifier's suffix, some add spaces or underscores, and a few drop the product part
 * entirely. Being internal and static, the class can't be instantiated and is visible only inside
 * its assembly or to assemblies granted internal access.
 */
namespace Infragistics
{
    using System;

    // Added a wrapper class so that we can just reference them as FeatureName_XXXXXX and they will be resolved
    // to whether they are referenced.
    //
    internal static class FeatureInfo
    {
        // 09.2
        internal const string Version_9_2 = "9.2";
        /// <summary>
        /// Values in this group equal the identifier text after FeatureName_, the plainest pattern;
        /// renaming an identifier here leaves the compiled string untouched.
        /// </summary>
        internal const string FeatureName_ColumnMovingIndicators = "ColumnMovingIndicators";
        internal const string FeatureName_ControlContainerEditor = "ControlContainerEditor";
        internal const string FeatureName_RowSelectorStateSpecificImages = "RowSelectorStateSpecificImages";
        internal const string FeatureName_UltraTilePanel = "UltraTilePanel";
        internal const string FeatureName_UltraTimeLineView = "UltraTimeLineView";
        internal const string FeatureName_CellActiveAppearance = "CellActiveAppearance";

        // 10.1
        internal const string Version_10_1 = "10.1";
        internal const string FeatureName_AutoSuggestFilterMode = "AutoSuggestFilterMode";
        internal const string FeatureName_UltraGanttView = "UltraGanttView";
        internal const string FeatureName_UltraSplitter = "UltraSplitter";
        internal const string FeatureName_ActivityIndicator = "ActivityIndicator";
        internal const string FeatureName_UltraMessageBox = "UltraMessageBox";
        /// <summary>
        /// This sub-feature value carries no trace of UltraGanttView, so its link to that parent
        /// feature exists only in the identifier name.
        /// </summary>
        internal const string SubFeatureName_UltraGanttView_TaskSettings = "TaskSettings";

        // 10.2
        internal const string Version_10_2 = "10.2";
        /// <summary>
        /// Unlike the TaskSettings sub-feature above, this value keeps the full underscored
        /// identifier suffix, parent name included.
        /// </summary>
        internal const string FeatureName_UltraGanttView_TaskWorkingHourMode = "UltraGanttView_TaskWorkingHourMode";

        // 10.3
        internal const string FeatureName_UltraFormManager = "UltraFormManager";
        internal const string FeatureName_RuntimeDialogRestyling = "RuntimeDialogRestyling";
        internal const string FeatureName_TimeSpanEditor = "TimeSpanEditor"; // Editors - TimeSpan editor

        /// <summary>
        /// Where a constant sits relative to these version markers has no effect on any value; the
        /// grouping exists only for readers of the source.
        /// </summary>
        internal const string Version_10_3 = "10.3";
        internal const string FeatureName_Office2010BackStage = "Office2010BackStage";
        internal const string FeatureName_Editors_WindowsMessages = "Editors_WindowsMessages";
        internal const string FeatureName_Office2010Ribbon = "Office2010Ribbon";
   

        // 11.1
        internal const string Version_11_1 = "11.1";
        internal const string FeatureName_IGWord = "IGWord";    // Word Library
        internal const string FeatureName_WinGridWordWriter = "WinGridWordWriter";  // Grid Support
        /// <summary>
        /// The string is RibbonCustomization, spelled differently from the identifier; every use
        /// receives the value text, never the identifier's spelling.
        /// </summary>
        internal const string FeatureName_RibbonCustomizaton = "RibbonCustomization";
        internal const string FeatureName_FormattedTextWordWriter = "FormattedTextWordWriter";
        internal const string FeatureName_IGWordDOM = "IGWordDOM";  // Word Library

        // 11.2
        internal const string Version_11_2 = "11.2";
        /// <summary>
        /// Verbatim literal containing spaces; the @ prefix changes nothing here because the text
        /// holds no backslashes or quotes.
        /// </summary>
        internal const string FeatureName_WinGridAsynchronousExporting = @"WinGrid Asynchronous Exporting"; // Excel Additions
        internal const string FeatureName_ExcelAdditions = "ExcelAdditions";   // Word Library
        internal const string FeatureName_GanttViewCustomColumns = "GanttView Custom Columns";  // Gantt Custom Columns
        internal const string FeatureName_ExcelShapesSupport = "ExcelShapesSupport";  // Shapes Support
        internal const string FeatureName_IGGrammar = "IGGrammar";
        /// <summary>
        /// This value starts with the parent's value GanttView Custom Columns and adds a word, so a
        /// prefix test on the parent text would match both.
        /// </summary>
        internal const string SubFeatureName_GanttViewCustomColumns_Sorting = "GanttView Custom Columns Sorting";  // Gantt Custom Columns

        // 12.1
        internal const string Version_12_1 = "12.1"; 
		/// <summary>
		/// The value adds an Ultra prefix and a space that the identifier lacks: UltraGanttView
		/// Printing.
		/// </summary>
		internal const string FeatureName_GanttViewPrinting = "UltraGanttView Printing";	// GanttView Printing
		internal const string FeatureName_WinGridExternalSummaryCalculations = "WinGrid External Summary Calculations";	// Filtering Performance Improvements
        internal const string FeatureName_ExcelTables = "ExcelTables"; // Add support for Excel 2007/2010 Tables

        // Excel Export - Multiple header rows
        // 
        internal const string FeatureName_ExcelCellFormats = "ExcelCellFormats";

        internal const string FeatureName_ExcelGetCellByName = "ExcelGetCellByName";

        /// <summary>
        /// Values with spaces must be reproduced exactly, spacing and case included, because C#
        /// string equality is ordinal and case-sensitive.
        /// </summary>
        internal const string FeatureName_WinGridEmptyMessage = "WinGrid Empty Message";

        // Optimizations
        // 
        internal const string FeatureName_WinGridExternalFiltering = "WinGrid External Filtering";

        // 12.2
        internal const string Version_12_2 = "12.2";
        internal const string FeatureName_SetScrollBarHeightAndWidthImplementation = "Set ScrollBar Height and Width Implementation";

        // 13.1
        internal const string Version_13_1 = "13.1";
        /// <summary>
        /// Parent value for the two touch sub-features that follow, whose values, Touch Friendly
        /// Metrics and Panning, don't repeat this text.
        /// </summary>
        internal const string FeatureName_TouchSupport = "Touch Support";

        // Made a sub feature for this so it would be allowed to run as a part of the main feature.
        //
        internal const string SubFeatureName_TouchSupport_WindowsTouchFriendlyMetrics = "Touch Friendly Metrics";
        /// <summary>
        /// A single common word with no parent prefix; only the identifier ties it to Touch
        /// Support.
        /// </summary>
        internal const string SubFeatureName_TouchSupport_Panning = "Panning";


        internal const string FeatureName_WinGridGroupByRowHotTracking = "WinGrid GroupByRow HotTracking";
        
        internal const string FeatureName_WinGridEmptyRowAlternateAppearance = "WinGrid EmptyRow Alternate Appearance";
        
        internal const string FeatureName_GanttView_TimelineTaskPositioning = "GanttView_TimelineTaskPositioning";

        internal const string FeatureName_DayView_ScrollableAllDayEventArea = "DayView_ScrollableAllDayEventArea";

        internal const string FeatureName_DesktopAlertOpenWindows = "DesktopAlert Open Windows";

        // Provide ability to know when a data error for a
        // cell has been resolved
        // 
        internal const string FeatureName_WinGrid_DataErrorInfo = "WinGrid_DataErrorInfo";

        internal const string FeatureName_ValueList_AutoSuggestHighlightAppearance = "ValueList_AutoSuggestHighlightAppearance";

        // 13.2
        internal const string Version_13_2 = "13.2";
		internal const string FeatureName_UltraRadialMenu = "UltraRadialMenu";
		internal const string FeatureName_UltraLiveTileView = "UltraLiveTileView";
		/// <summary>
		/// The value is just Office 2013; the Ribbon part of the identifier doesn't appear in the
		/// string.
		/// </summary>
		internal const string FeatureName_Office2013Ribbon = "Office 2013"; // Office 2013 Ribbon features
        internal const string FeatureName_WinScrollBar_ScrollTips = "WinScrollBar_ScrollTips";

        internal const string FeatureName_UltraTreePrinting = "Tree Printing";

        // Miscellaneous
        // 
        internal const string FeatureName_Label_AutoEllipsis = "Label AutoEllipsis";

        /// <summary>
        /// Another spaced value; it shares no text with the Office2013Ribbon value above even
        /// though both concern the ribbon.
        /// </summary>
        internal const string FeatureName_TouchRibbon = "Touch Ribbon"; // For Implementing Ribbon Touch in V13.2. 
       
        internal const string FeatureName_WinGrid_PageBreaksWhenPrinting = "Page Breaks When Printing";

       internal const string FeatureName_ExcelHyperlinks = "ExcelHyperlinks"; // Add support for Excel Hyperlinks
       
        // 14.1
        internal const string Version_14_1 = "14.1";

		internal const string FeatureName_Editors_SpinButtonAcceleration = "Editors_SpinButtonAcceleration";    // SpinButton Acceleration
        // Bidi
        internal const string FeatureName_RightToLeft = "RightToLeft";

        internal const string FeatureName_UltraPivotGrid = "UltraPivotGrid";

        internal const string FeatureName_RibbonTabItemDisplayStyle = "Ribbon_Tab_Item_DisplayStyle";

		internal const string FeatureName_UltraToolbarsManager_ToolSortingPrecedence = "UltraToolbarsManager_Tool_Sorting_Precedence";
        // 14.2

        internal const string Version_14_2 = "14.2";

		internal const string FeatureName_UltraCarousel = "UltraCarousel";

        internal const string FeatureName_FlatDataSource = "FlatDataSource";

		internal const string FeatureName_ExcelProtection = "ExcelProtection";

        // 15.1
        internal const string Version_15_1 = "15.1";

        /// <summary>
        /// Every other feature value here omits the FeatureName_ prefix, but this one keeps it
        /// inside the string.
        /// </summary>
        internal const string FeatureName_AnimatedGIFSupport = "FeatureName_AnimatedGIFSupport";

        // Word Library - Export - Print Font and Styles of Bulleted and Numbered lists
        internal const string FeatureName_WordBulletLists = "WordBulletLists";

        // Docking Features
        internal const string FeatureName_UltraDockManagerCloseButtonLocation = "Dock_CloseButtonLocation";

        // 15.2

        internal const string Version_15_2 = "15.2";
        internal const string FeatureName_DataValidation = "DataValidation";        
        internal const string FeatureName_Office2013Theming = "Office2013_Theming";
		internal const string FeatureName_UltraSpreadsheet = "UltraSpreadsheet";
        internal const string FeatureName_WinGrid_SummaryRowHeight = "WinGrid_SummaryRowHeight"; // NAS 16.1 Vertical Summaries
		/// <summary>
		/// The value Windows_Location leaves out the UltraMessageBox part of the identifier, so the
		/// string alone doesn't say which control it belongs to.
		/// </summary>
		internal const string FeatureName_UltraMessageBox_WindowsLocation = "Windows_Location";
		
        // OLAP Support
        // 
        internal const string FeatureName_OLAP_DataAdapter = "OLAP_DataAdapter";
		
        /// <summary>
        /// The value Notifications likewise drops the UltraToolbarsManager part of the identifier.
        /// </summary>
        internal const string FeatureName_UltraToolbarsManager_Notifications = "Notifications";

        // 16.1

        internal const string Version_16_1 = "16.1";

        #region Grid Column Group Expansion Indicators
        /// <summary>
        /// #region directives only fold code in the editor; the constants between them are ordinary
        /// class members.
        /// </summary>
        internal const string FeatureName_GridExpandCollapseChildBands = "GridExpandCollapseChildBands";
        internal const string FeatureName_GridCollapsibleColumnGroups = "GridCollapsibleColumnGroups";
        #endregion Grid Column Group Expansion Indicators
        #region AutoEditMode
        internal const string FeatureName_AutoEditMode = "AutoEditMode";
        #endregion //AutoEditMode

        // 16.2
        internal const string Version_16_2 = "16.2";
        internal const string FeatureName_UltraOfficeNavBar = "UltraOfficeNavBar";
        internal const string FeatureName_NewUltraColorPicker = "NewUltraColorPicker";

        #region Features for Viz4Free (ZoomControl V16.2)

        internal const string FeatureName_UltraZoomPanel = "UltraZoomPanel";

        #endregion // Features for Viz4Free (ZoomControl V16.2)

        // 17.1
        #region 17.1 Features

        internal const string Version_17_1 = "17.1";

        // v17.2 Radio Buttons
        internal const string FeatureName_UltraRadioButton = "UltraRadioButton";

        // v13.1 Editors
        internal const string FeatureName_SpinningAcrossMaskSections = "SpinningAcrossMaskSections";
        /// <summary>
        /// The extra spaces before the equals sign are layout only and don't affect the value.
        /// </summary>
        internal const string FeatureName_EraSupportForMasks         = "EraSupportForMasks";

        // UltraPeekPopup
        internal const string FeatureName_UltraPeekPopup = "UltraPeekPopup";

        #endregion

        #region Grid Editable Header
        
        /// <summary>
        /// This region sits between the 17.1 and 17.2 markers but outside both version regions;
        /// regions don't affect compilation either way.
        /// </summary>
        internal const string FeatureName_GridEditableHeaders = "GridEditableHeaders";
        #endregion //Grid Editable Header

        // 17.2
        #region 17.2 Features

        internal const string Version_17_2 = "17.2";

        // NAS 17.2
        internal const string FeatureName_UltraGridHeaderEditors = "UltraGridHeaderEditors";

        #endregion

        // 18.2
        #region 18.2 Features

        internal const string Version_18_2 = "18.2";

        //ColorPicker Improvements
        internal const string FeatureName_UltraColorPalette_ImprovementsForExcelDialog = "UltraColorPalette_ImprovementsForExcelDialog";
        #endregion
    }
}
