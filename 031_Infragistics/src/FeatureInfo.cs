#region Using directives


#endregion // Using directives

namespace Infragistics
{
	/// <summary>
	/// Work item: IG.10714 # 51 
	/// Add declarations for the various features and their workitem ids so that they can be used in future 
	/// ControlFeatures utility which is supposed to aggregate the info about the various features implemented
	/// in a given build.
	/// </summary>
	/// <remarks>
	/// If a particular feature should report usage for each sub-feature (or different aspects of the feature)
	/// define sub-feature and include it in the flow as necessary
	/// </remarks>
	internal static class FeatureInfo
	{
		#region Version_9_2 Constants
		/// <summary>
		/// <see cref="Version_9_2"/> version
		/// </summary>
		internal const string Version_9_2 = "9.2";

		/// <summary>
		/// 9.2: RowSelector Style-Specific Images  
		/// - <see cref="Infragistics.Win.RowSelectorStateImages"/> class new in 2009 v2
		/// </summary>
		/// <seealso cref="Version_9_2"/>
		/// <seealso cref="Infragistics.Win.RowSelectorStateImages"/>
		internal const string FeatureName_RowSelectorStateSpecificImages = "RowSelectorStateSpecificImages";

		/// <summary>
		/// Using TimelineView in Hosts Provides a Click and Drag Interface
		/// <see cref="Infragistics.Win.UltraWinSchedule.UltraTimeLineView"/> control new in 2009 v2
		/// </summary>
		/// <seealso cref="Version_9_2"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraTimeLineView"/>
		internal const string FeatureName_UltraTimeLineView = "UltraTimeLineView";

		/// <summary>
		/// After Clicking Within a Cell, {Enter} Goes to the Next Cell and Activates That Cell
		/// <see cref="Infragistics.Win.Appearance.CellActiveAppearance"/> property new in 2009 v2
		/// </summary>
		/// <seealso cref="Version_9_2"/>
		/// <seealso cref="Infragistics.Win.Appearance.CellActiveAppearance"/>
		internal const string FeatureName_CellActiveAppearance = "CellActiveAppearance";

		/// <summary>
		/// 9.2: ControlContainerEditor Column Style 
		/// - <see cref="Infragistics.Win.Editor_ControlContainer"/> class new in 2009 v2
		/// </summary>
		/// <seealso cref="Version_9_2"/>
		/// <seealso cref="Infragistics.Win.Editor_ControlContainer"/>
		internal const string FeatureName_ControlContainerEditor = "ControlContainerEditor";

		/// <summary>
		/// 9.2: Column Moving Indicators
		/// - <see cref="Infragistics.Win.DefaultColumnMovedIndicatorStyle"/> enumeration 
		///   already existed but never used (since 9.1)
		/// </summary>
		/// <seealso cref="Version_9_2"/>
		/// <seealso cref="Infragistics.Win.DefaultColumnMovedIndicatorStyle"/>
		internal const string FeatureName_ColumnMovingIndicators = "ColumnMovingIndicators";

		/// <summary>
		/// Work item: IG.8145 # 19
		/// New UltraTilePanel control
		/// </summary>
		/// <seealso cref="Version_9_2"/>
		/// <seealso cref="Infragistics.Win.UltraTilePanel.UltraTilePanel"/>
		internal const string FeatureName_UltraTilePanel = "UltraTilePanel";

		#endregion // Version_9_2 Constants

		#region Version_10_1 Constants

		/// <summary>
		/// <see cref="Version_10_1"/> version
		/// </summary>
		internal const string Version_10_1 = "10.1";

		/// <summary>
		/// IG.BR16714: Provide Wild Card display filter behavior for auto suggestion string match operator ( AutoSuggestFilterMode )... 
		/// new in 2010 v1
		/// </summary>
		/// <seealso cref="Version_10_1"/>
		internal const string FeatureName_AutoSuggestFilterMode = "AutoSuggestFilterMode";

		/// <summary>
		/// UltraGanttView control
		/// <see cref="Infragistics.Win.UltraWinGanttView.UltraGanttView"/> class
		/// new in 2010 v1
		/// </summary>
		/// <seealso cref="Version_10_1"/>
		/// <seealso cref="Infragistics.Win.UltraWinGanttView.UltraGanttView"/>
		internal const string FeatureName_UltraGanttView = "UltraGanttView";

		/// <summary>
		/// UltraSplitter control
		/// <see cref="Infragistics.Win.UltraWinSplitter.UltraSplitter"/> class
		/// new in 2010 v1
		/// </summary>
		/// <seealso cref="Version_10_1"/>
		/// <seealso cref="Infragistics.Win.UltraWinSplitter.UltraSplitter"/>
		internal const string FeatureName_UltraSplitter = "UltraSplitter";

		/// <summary>
		/// Activity Indicator control
		/// <see cref="Infragistics.Win.UltraWinProgressBar.ActivityIndicator"/> class
		/// new in 2010 v1
		/// </summary>
		/// <seealso cref="Version_10_1"/>
		/// <seealso cref="Infragistics.Win.UltraWinProgressBar.ActivityIndicator"/>
		internal const string FeatureName_ActivityIndicator = "ActivityIndicator";

		/// <summary>
		/// UltraMessageBox component
		/// <see cref="Infragistics.Win.UltraMessageBox.UltraMessageBoxManager"/> class
		/// new in 2010 v1
		/// </summary>
		/// <seealso cref="Version_10_1"/>
		/// <seealso cref="Infragistics.Win.UltraMessageBox.UltraMessageBoxManager"/>
		internal const string FeatureName_UltraMessageBox = "UltraMessageBox";

		/// <summary>
		/// UltraGanttView task settings
		/// <see cref="Infragistics.Win.UltraWinGanttView.UltraGanttViewTasks"/> class
		/// new in 2010 v1
		/// </summary>
		/// <seealso cref="Version_10_1"/>
		/// <seealso cref="Infragistics.Win.UltraWinGanttView.UltraGanttViewTasks"/>
		internal const string SubFeatureName_UltraGanttView_TaskSettings = "TaskSettings";

		#endregion // Version_10_1 Constants

		#region Version_10_2 Constants

		/// <summary>
		/// <see cref="Version_10_2"/> version
		/// </summary>
		internal const string Version_10_2 = "10.2";

		/// <summary>
		/// UltraFormManager
		/// </summary>
		/// <seealso cref="Version_10_2"/>
		/// <seealso cref="Infragistics.Win.UltraWinForm.UltraFormManager"/>
		internal const string FeatureName_UltraFormManager = "UltraFormManager";

		/// <summary>
		/// Runtime dialog restyling support
		/// </summary>
		/// <seealso cref="Version_10_2"/>
		/// <seealso cref="Infragistics.Win.UltraMessageBox.UltraMessageBoxManager"/>
		internal const string FeatureName_RuntimeDialogRestyling = "RuntimeDialogRestyling";

		/// <summary>
		/// TimeSpanEditor
		/// </summary>
		/// <seealso cref="Version_10_2"/>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.UltraTimeSpanEditor"/>
		internal const string FeatureName_TimeSpanEditor = "TimeSpanEditor";

		/// <summary>
		/// UltraGanttView Task Workong Hour Mode
		/// </summary>
		/// <seealso cref="Version_10_2"/>
		/// <seealso cref="Infragistics.Win.UltraWinGanttView.UltraGanttViewTasks"/>
		internal const string FeatureName_UltraGanttView_TaskWorkingHourMode = "UltraGanttView_TaskWorkingHourMode";

		#endregion // Version_10_2 Constants

		#region Version_10_3 Constants

		/// <summary>
		/// <see cref="Version_10_3"/> version
		/// </summary>
		internal const string Version_10_3 = "10.3";

		/// <summary>
		/// UltraWinOffice2010BackStage
		/// </summary>
		/// <seealso cref="Version_10_3"/>
		/// <seealso cref="Infragistics.Win.Office2010BackStage.UltraBackStageView"/>
		internal const string FeatureName_Office2010BackStage = "Office2010BackStage";

		/// <summary>
		/// Editors: Add support for WindowsMesssage property on TooltipInfo
		/// </summary>
		/// <seealso cref="Version_10_3"/>
		/// <seealso cref="Infragistics.Win.SuperToolTipInfo.WindowsMessage"/>
		internal const string FeatureName_Editors_WindowsMessages = "Editors_WindowsMessages";

		/// <summary>
		/// UltraOffice2010Ribbon
		/// </summary>
		/// <seealso cref="Version_10_3"/>
		/// <seealso cref="Infragistics.Win.Office2010Ribbon.UltraOffice2010Ribbon"/>
		internal const string FeatureName_Office2010Ribbon = "Office2010Ribbon";

		#endregion // Version_10_3 Constants

		#region Version_11_1 Constants

		/// <summary>
		/// <see cref="Version_11_1"/> version
		/// </summary>
		internal const string Version_11_1 = "11.1";

		/// <summary>
		/// IGWord - .NET library for dynamic modification of Microsoft Word 2007 and Word 2010 documents.
		/// </summary>
		/// <seealso cref="Version_11_1"/>
		/// <seealso cref="Infragistics.Documents.Word.WordDocument.Load(System.String)"/>
		internal const string FeatureName_IGWord = "IGWord";

		/// <summary>
		/// UltraGridWordWriter Word Addin
		/// </summary>
		/// <seealso cref="Version_11_1"/>
		/// <seealso cref="Infragistics.Win.UltraWinGridDocument.UltraGridDocumentWriter"/>
		internal const string FeatureName_WinGridWordWriter = "WinGridWordWriter";

		/// <summary>
		/// Ribbon Customization
		/// </summary>
		/// <seealso cref="Version_11_1"/>
		/// <seealso cref="Infragistics.Win.UltraRibbon.UltraRibbonCustomizationManager"/>
		internal const string FeatureName_RibbonCustomizaton = "RibbonCustomization";

		/// <summary>
		/// FormattedTextWordWriter Word addin Option
		/// </summary>
		/// <seealso cref="Version_11_1"/>
		/// <seealso cref="Infragistics.Documents.Report.ReportWriter.UseFormattedText"/>
		internal const string FeatureName_FormattedTextWordWriter = "FormattedTextWordWriter";

		/// <summary>
		/// IGWord - .NET library for dynamic modification of Microsoft Word 2007 and Word 2010 documents.
		/// </summary>
		/// <seealso cref="Version_11_1"/>
		/// <seealso cref="Infragistics.Word.DOM.Document.Load(System.String)"/>
		internal const string FeatureName_IGWordDOM = "IGWordDOM";
		#endregion // Version_11_1 Constants

		#region Version_11_2 Constants

		/// <summary>
		/// <see cref="Version_11_2"/> version
		/// </summary>
		internal const string Version_11_2 = "11.2";

		/// <summary>
		/// Asynchronous Exporting for Excel-writer and Word-writer
		/// </summary>
		/// <remarks>To request the Exporter with ability to write asynchronously set <see cref="Infragistics.Documents.Excel.Workbook.Save(System.String,System.ComponentModel.BackgroundWorker,System.Threading.CancellationToken)"/> method</remarks>
		/// <seealso cref="Version_11_2"/>
		/// <seealso cref="Infragistics.Documents.Excel.Workbook.Save(System.String,System.ComponentModel.BackgroundWorker,System.Threading.CancellationToken)"/>
		internal const string FeatureName_WinGridAsynchronousExporting = "WinGrid Asynchronous Exporting";

		/// <summary>
		/// IGExcel - ability to load external .xlsx documents
		/// </summary>
		/// <seealso cref="Version_11_2"/>
		/// <seealso cref="Infragistics.Documents.Excel.Workbook.Load(System.IO.Stream)"/>
		internal const string FeatureName_ExcelAdditions = "ExcelAdditions";

		/// <summary>
		/// UltraGanttView - are user-defined columns shown for child/parent tasks in a summary task 
		/// </summary>
		/// <seealso cref="Version_11_2"/>
		/// <seealso cref="Infragistics.Win.UltraWinGanttView.UltraGanttViewTasksGrid"/>
		/// <seealso cref="Infragistics.Win.UltraWinGanttView.UltraGanttViewTasks"/>
		internal const string FeatureName_GanttViewCustomColumns = "GanttView Custom Columns";

		/// <summary>
		/// Excel Shapes Support
		/// </summary>
		/// <seealso cref="Version_11_2"/>
		/// <seealso cref="Infragistics.Documents.Excel.Shape"/>
		internal const string FeatureName_ExcelShapesSupport = "ExcelShapesSupport";

		/// <summary>
		/// IGGrammar - .NET library for applying Microsoft Word 2007+ grammar rules when using IGWord.
		/// </summary>
		/// <seealso cref="Version_11_2"/>
		/// <seealso cref="Infragistics.Documents.RuleDetector.RuleDetector_Ex.LoadGrammarRules(System.IO.Stream)"/>
		internal const string FeatureName_IGGrammar = "IGGrammar";

		/// <summary>
		/// Sorting down to the task level is only allowed when the &quot;tasks&quot; group has a custom column
		/// </summary>
		/// <seealso cref="Version_11_2"/>
		/// <seealso cref="Infragistics.Win.UltraWinGanttView.UltraGanttViewTasksGrid"/>
		/// <seealso cref="Infragistics.Win.UltraWinGanttView.UltraGanttViewTasks"/>
		/// <seealso cref="FeatureName_GanttViewCustomColumns"/>
		internal const string SubFeatureName_GanttViewCustomColumns_Sorting = "GanttView Custom Columns Sorting";

		#endregion // Version_11_2 Constants

		#region Version_12_1 Constants

		/// <summary>
		/// <see cref="Version_12_1"/> version
		/// </summary>
		internal const string Version_12_1 = "12.1";

		/// <summary>
		/// Printing UltraGanttView
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinGanttView.UltraGanttView.Print"/>
		/// <seealso cref="Version_12_1"/>
		internal const string FeatureName_GanttViewPrinting = "UltraGanttView Printing";

		/// <summary>
		/// WinGrid External Summary Calculations
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.SummarySettings.DataSource"/>
		/// <seealso cref="Version_12_1"/>
		internal const string FeatureName_WinGridExternalSummaryCalculations = "WinGrid External Summary Calculations";

		/// <summary>
		/// Tables on Excel sheets
		/// </summary>
		/// <seealso cref="Infragistics.Documents.Excel.Table"/>
		/// <seealso cref="Version_12_1"/>
		internal const string FeatureName_ExcelTables = "ExcelTables";

		/// <summary>
		/// Reading and Writing Cell Formats
		/// </summary>
		/// <seealso cref="Infragistics.Documents.Excel.CellFormat"/>
		/// <seealso cref="Version_12_1"/>
		internal const string FeatureName_ExcelCellFormats = "ExcelCellFormats";

		/// <summary>
		/// Getting a Worksheet Cell Using a User-Defined Name
		/// </summary>
		/// <seealso cref="Infragistics.Documents.Excel.Worksheet.GetCellFromName(System.String)"/>
		/// <seealso cref="Version_12_1"/>
		internal const string FeatureName_ExcelGetCellByName = "ExcelGetCellByName";

		/// <summary>
		/// WinGrid Empty Message
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGrid.EmptyRowSettings"/>
		/// <seealso cref="Version_12_1"/>
		internal const string FeatureName_WinGridEmptyMessage = "WinGrid Empty Message";

		/// <summary>
		/// WinGrid External Filtering
		/// </summary>
		/// <seealso cref="Version_12_1"/>
		internal const string FeatureName_WinGridExternalFiltering = "WinGrid External Filtering";
		#endregion // Version_12_1 Constants

		#region Version_12_2 Constants

		/// <summary>
		/// <see cref="Version_12_2"/> version
		/// </summary>
		internal const string Version_12_2 = "12.2";

		/// <summary>
		/// Support for an implementation of ScrollBar Height and Width settings in UltraDataGrid
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.Scrollbars"/>
		/// <seealso cref="Version_12_2"/>
		internal const string FeatureName_SetScrollBarHeightAndWidthImplementation = "Set ScrollBar Height and Width Implementation";
		#endregion // Version_12_2 Constants

		#region Version_13_1 Constants

		/// <summary>
		/// <see cref="Version_13_1"/> version
		/// </summary>
		internal const string Version_13_1 = "13.1";

		#region UltraGrid

		/// <summary>
		/// WinGrid_DataErrorInfo
		/// </summary>
		/// <seealso cref="Version_13_1"/>
		internal const string FeatureName_WinGrid_DataErrorInfo = "WinGrid_DataErrorInfo";

		/// <summary>
		/// WinGrid_GroupByRow_HotTracking
		/// </summary>
		/// <seealso cref="Version_13_1"/>
		internal const string FeatureName_WinGridGroupByRowHotTracking = "WinGrid GroupByRow HotTracking";

		/// <summary>
		/// WinGrid EmptyRow Alternate Appearance
		/// </summary>
		/// <seealso cref="Version_13_1"/>
		internal const string FeatureName_WinGridEmptyRowAlternateAppearance = "WinGrid EmptyRow Alternate Appearance";
		#endregion // UltraGrid

		#region UltraGanttView

		/// <summary>
		/// GanttView TimelineTask Positioning
		/// </summary>
		/// <seealso cref="Version_13_1"/>
		internal const string FeatureName_GanttView_TimelineTaskPositioning = "GanttView_TimelineTaskPositioning"; 
		#endregion // UltraGanttView

		#region UltraCalendar
		/// <summary>
		/// FeatureName_DayView_ScrollableAllDayEventArea
		/// </summary>
		/// <seealso cref="Version_13_1"/>
		internal const string FeatureName_DayView_ScrollableAllDayEventArea = "DayView_ScrollableAllDayEventArea";
		#endregion // UltraCalendar

		#region UltraDesktopAlert
		/// <summary>
		/// FeatureName_DesktopAlertOpenWindows
		/// </summary>
		/// <seealso cref="Version_13_1"/>
		internal const string FeatureName_DesktopAlertOpenWindows = "DesktopAlert Open Windows";
		#endregion // UltraDesktopAlert

		#region WinEditors

		/// <summary>
		/// IG.BR34705 : NEW FEATURE : Provide AutoSuggestFilterMode property on ValueList class  - where  user should be able to highlight the selected item
		/// </summary>
		/// <seealso cref="Version_13_1"/>
		internal const string FeatureName_ValueList_AutoSuggestHighlightAppearance = "ValueList_AutoSuggestHighlightAppearance";
		#endregion // WinEditors

		#region Label
		/// <summary>
		/// Label AutoEllipsis
		/// </summary>
		/// <seealso cref="Version_13_1"/>
		internal const string FeatureName_Label_AutoEllipsis = "Label AutoEllipsis";

		#endregion // Label

		#region TouchSupport
		/// <summary>
		/// Touch Support for all features
		/// </summary>
		/// <seealso cref="Version_13_1"/>
		internal const string FeatureName_TouchSupport = "Touch Support";

		/// <summary>
		/// Touch Support WindowsTouchFriendlyMetrics
		/// </summary>
		/// <seealso cref="Version_13_1"/>
		internal const string SubFeatureName_TouchSupport_WindowsTouchFriendlyMetrics = "Touch Friendly Metrics";

		/// <summary>
		/// Touch Support Panning
		/// </summary>
		/// <seealso cref="Version_13_1"/>
		internal const string SubFeatureName_TouchSupport_Panning = "Panning";

		#endregion // TouchSupport

		#endregion // Version_13_1 Constants
	}

}
