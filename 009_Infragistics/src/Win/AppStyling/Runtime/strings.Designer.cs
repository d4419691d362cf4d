namespace Infragistics.Win.AppStyling.Runtime
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal strings()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Infragistics.Win.AppStyling.Runtime.strings", typeof(strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static string Get(string name)
        {
            return ResourceManager.GetString(name, resourceCulture);
        }

        internal static string AboutDialog_Licensee_Caption { get { return Get("AboutDialog_Licensee_Caption"); } }
        internal static string AboutDialog_Licensee_Caption_Unlicensed { get { return Get("AboutDialog_Licensee_Caption_Unlicensed"); } }
        internal static string AboutDialog_Status_Caption { get { return Get("AboutDialog_Status_Caption"); } }
        internal static string AboutDialog_Status_Licensed { get { return Get("AboutDialog_Status_Licensed"); } }
        internal static string AboutDialog_Status_Trial { get { return Get("AboutDialog_Status_Trial"); } }
        internal static string AboutDialog_Version_Caption { get { return Get("AboutDialog_Version_Caption"); } }
        internal static string Application_AutoRefresh_Button { get { return Get("Application_AutoRefresh_Button"); } }
        internal static string Application_CanvasOptions_Button { get { return Get("Application_CanvasOptions_Button"); } }
        internal static string Application_CanvasOptions_PreviewCanvas_Label { get { return Get("Application_CanvasOptions_PreviewCanvas_Label"); } }
        internal static string Application_Dialog_Title { get { return Get("Application_Dialog_Title"); } }
        internal static string Application_Dialog_Title_Trial { get { return Get("Application_Dialog_Title_Trial"); } }
        internal static string Application_DisableAppStyling_Status { get { return Get("Application_DisableAppStyling_Status"); } }
        internal static string Application_DisplayStartPage_Status { get { return Get("Application_DisplayStartPage_Status"); } }
        internal static string Application_Initialize_Status { get { return Get("Application_Initialize_Status"); } }
        internal static string Application_InitializeSupport_Status { get { return Get("Application_InitializeSupport_Status"); } }
        internal static string Application_LoadingCanvases_Status { get { return Get("Application_LoadingCanvases_Status"); } }
        internal static string Application_LoadUserSettings_Status { get { return Get("Application_LoadUserSettings_Status"); } }
        internal static string Application_ProcessCommandLine_Status { get { return Get("Application_ProcessCommandLine_Status"); } }
        internal static string Application_PropertiesPane { get { return Get("Application_PropertiesPane"); } }
        internal static string Application_PropertiesPane_NavigatorText { get { return Get("Application_PropertiesPane_NavigatorText"); } }
        internal static string Application_StyleExplorerPane { get { return Get("Application_StyleExplorerPane"); } }
        internal static string Application_StyleExplorerPane_NavigatorText { get { return Get("Application_StyleExplorerPane_NavigatorText"); } }
        internal static string Application_StyleLibraryPropertiesPane { get { return Get("Application_StyleLibraryPropertiesPane"); } }
        internal static string Application_StyleLibraryPropertiesPane_NavigatorText { get { return Get("Application_StyleLibraryPropertiesPane_NavigatorText"); } }
        internal static string Application_TrialVersion { get { return Get("Application_TrialVersion"); } }
        internal static string Canvas_Schedule_GanttView_Notes { get { return Get("Canvas_Schedule_GanttView_Notes"); } }
        internal static string Canvases_Carousel_Item_Text { get { return Get("Canvases_Carousel_Item_Text"); } }
        internal static string Canvases_Carousel_NavigatorText { get { return Get("Canvases_Carousel_NavigatorText"); } }
        internal static string Canvases_Carousel_Title { get { return Get("Canvases_Carousel_Title"); } }
        internal static string Canvases_DockManager_CalendarComboPane { get { return Get("Canvases_DockManager_CalendarComboPane"); } }
        internal static string Canvases_DockManager_ColorPickerPane { get { return Get("Canvases_DockManager_ColorPickerPane"); } }
        internal static string Canvases_DockManager_DateTimePane { get { return Get("Canvases_DockManager_DateTimePane"); } }
        internal static string Canvases_DockManager_ExplorerBarPane { get { return Get("Canvases_DockManager_ExplorerBarPane"); } }
        internal static string Canvases_DockManager_MaskedEditPane { get { return Get("Canvases_DockManager_MaskedEditPane"); } }
        internal static string Canvases_DockManager_MonthViewMultiPane { get { return Get("Canvases_DockManager_MonthViewMultiPane"); } }
        internal static string Canvases_DockManager_NavigatorText { get { return Get("Canvases_DockManager_NavigatorText"); } }
        internal static string Canvases_DockManager_Title { get { return Get("Canvases_DockManager_Title"); } }
        internal static string Canvases_DockManager_UltraComboPane { get { return Get("Canvases_DockManager_UltraComboPane"); } }
        internal static string Canvases_Editors_BoundGridEditors { get { return Get("Canvases_Editors_BoundGridEditors"); } }
        internal static string Canvases_Editors_DropDownButton { get { return Get("Canvases_Editors_DropDownButton"); } }
        internal static string Canvases_Editors_FormattedTextValue { get { return Get("Canvases_Editors_FormattedTextValue"); } }
        internal static string Canvases_Editors_NavigatorText { get { return Get("Canvases_Editors_NavigatorText"); } }
        internal static string Canvases_Editors_ProgressBarGroupBox { get { return Get("Canvases_Editors_ProgressBarGroupBox"); } }
        internal static string Canvases_Editors_ShowSpellCheckDialog { get { return Get("Canvases_Editors_ShowSpellCheckDialog"); } }
        internal static string Canvases_Editors_TextBoxLabel { get { return Get("Canvases_Editors_TextBoxLabel"); } }
        internal static string Canvases_Editors_Title { get { return Get("Canvases_Editors_Title"); } }
        internal static string Canvases_Grid_Band0_Caption { get { return Get("Canvases_Grid_Band0_Caption"); } }
        internal static string Canvases_Grid_Band1_Caption { get { return Get("Canvases_Grid_Band1_Caption"); } }
        internal static string Canvases_Grid_CellError { get { return Get("Canvases_Grid_CellError"); } }
        internal static string Canvases_Grid_EditFormula_Button { get { return Get("Canvases_Grid_EditFormula_Button"); } }
        internal static string Canvases_Grid_Formula { get { return Get("Canvases_Grid_Formula"); } }
        internal static string Canvases_Grid_NavigatorText { get { return Get("Canvases_Grid_NavigatorText"); } }
        internal static string Canvases_Grid_Right_Fixed_Header { get { return Get("Canvases_Grid_Right_Fixed_Header"); } }
        internal static string Canvases_Grid_RowError { get { return Get("Canvases_Grid_RowError"); } }
        internal static string Canvases_Grid_Title { get { return Get("Canvases_Grid_Title"); } }
        internal static string Canvases_Home_CreateLibrary_Caption { get { return Get("Canvases_Home_CreateLibrary_Caption"); } }
        internal static string Canvases_Home_GettingStarted_Caption { get { return Get("Canvases_Home_GettingStarted_Caption"); } }
        internal static string Canvases_Home_NavigatorText { get { return Get("Canvases_Home_NavigatorText"); } }
        internal static string Canvases_Home_OpenLibrary_Caption { get { return Get("Canvases_Home_OpenLibrary_Caption"); } }
        internal static string Canvases_Home_OpenRecent_Caption { get { return Get("Canvases_Home_OpenRecent_Caption"); } }
        internal static string Canvases_Home_StepFour { get { return Get("Canvases_Home_StepFour"); } }
        internal static string Canvases_Home_StepOne { get { return Get("Canvases_Home_StepOne"); } }
        internal static string Canvases_Home_StepThree { get { return Get("Canvases_Home_StepThree"); } }
        internal static string Canvases_Home_StepTwo { get { return Get("Canvases_Home_StepTwo"); } }
        internal static string Canvases_Home_Title { get { return Get("Canvases_Home_Title"); } }
        internal static string Canvases_Inbox_Button { get { return Get("Canvases_Inbox_Button"); } }
        internal static string Canvases_Inbox_CheckBox { get { return Get("Canvases_Inbox_CheckBox"); } }
        internal static string Canvases_Inbox_ComboBox { get { return Get("Canvases_Inbox_ComboBox"); } }
        internal static string Canvases_Inbox_GroupBox { get { return Get("Canvases_Inbox_GroupBox"); } }
        internal static string Canvases_Inbox_RadioButton { get { return Get("Canvases_Inbox_RadioButton"); } }
        internal static string Canvases_Inbox_TextBox { get { return Get("Canvases_Inbox_TextBox"); } }
        internal static string Canvases_InboxControls_NavigatorText { get { return Get("Canvases_InboxControls_NavigatorText"); } }
        internal static string Canvases_InboxControls_Title { get { return Get("Canvases_InboxControls_Title"); } }
        internal static string Canvases_LiveTileView_Group_Caption_Browsers { get { return Get("Canvases_LiveTileView_Group_Caption_Browsers"); } }
        internal static string Canvases_LiveTileView_Group_Caption_Flags { get { return Get("Canvases_LiveTileView_Group_Caption_Flags"); } }
        internal static string Canvases_LiveTileView_Group_Caption_General { get { return Get("Canvases_LiveTileView_Group_Caption_General"); } }
        internal static string Canvases_LiveTileView_NavigatorText { get { return Get("Canvases_LiveTileView_NavigatorText"); } }
        internal static string Canvases_LiveTileView_Tile_Text_Chrome { get { return Get("Canvases_LiveTileView_Tile_Text_Chrome"); } }
        internal static string Canvases_LiveTileView_Tile_Text_Firefox { get { return Get("Canvases_LiveTileView_Tile_Text_Firefox"); } }
        internal static string Canvases_LiveTileView_Tile_Text_IE { get { return Get("Canvases_LiveTileView_Tile_Text_IE"); } }
        internal static string Canvases_LiveTileView_Title { get { return Get("Canvases_LiveTileView_Title"); } }
        internal static string Canvases_Messages_MessageInfo_Footer { get { return Get("Canvases_Messages_MessageInfo_Footer"); } }
        internal static string Canvases_Messages_MessageInfo_Header { get { return Get("Canvases_Messages_MessageInfo_Header"); } }
        internal static string Canvases_Messages_MessageInfo_Text { get { return Get("Canvases_Messages_MessageInfo_Text"); } }
        internal static string Canvases_Messages_NavigatorText { get { return Get("Canvases_Messages_NavigatorText"); } }
        internal static string Canvases_Messages_Title { get { return Get("Canvases_Messages_Title"); } }
        internal static string Canvases_Misc_DesktopAlert_Caption { get { return Get("Canvases_Misc_DesktopAlert_Caption"); } }
        internal static string Canvases_Misc_DesktopAlert_Footer { get { return Get("Canvases_Misc_DesktopAlert_Footer"); } }
        internal static string Canvases_Misc_DesktopAlert_Text { get { return Get("Canvases_Misc_DesktopAlert_Text"); } }
        internal static string Canvases_Misc_Expandable_GroupBox_Caption { get { return Get("Canvases_Misc_Expandable_GroupBox_Caption"); } }
        internal static string Canvases_Misc_GridPreview_Groupbox_Caption { get { return Get("Canvases_Misc_GridPreview_Groupbox_Caption"); } }
        internal static string Canvases_Misc_MouseArea_GroupBox_Caption { get { return Get("Canvases_Misc_MouseArea_GroupBox_Caption"); } }
        internal static string Canvases_Misc_NavigatorText { get { return Get("Canvases_Misc_NavigatorText"); } }
        internal static string Canvases_Misc_PrintPreviews_Label_Caption { get { return Get("Canvases_Misc_PrintPreviews_Label_Caption"); } }
        internal static string Canvases_Misc_RefreshPreview_Caption { get { return Get("Canvases_Misc_RefreshPreview_Caption"); } }
        internal static string Canvases_Misc_SampleToolTip_Text { get { return Get("Canvases_Misc_SampleToolTip_Text"); } }
        internal static string Canvases_Misc_SampleToolTip_Title { get { return Get("Canvases_Misc_SampleToolTip_Title"); } }
        internal static string Canvases_Misc_ShowDesktopAlert { get { return Get("Canvases_Misc_ShowDesktopAlert"); } }
        internal static string Canvases_Misc_ShowPrintPreview_Button_Caption { get { return Get("Canvases_Misc_ShowPrintPreview_Button_Caption"); } }
        internal static string Canvases_Misc_StatusBarPanel_AutoStatus { get { return Get("Canvases_Misc_StatusBarPanel_AutoStatus"); } }
        internal static string Canvases_Misc_StatusBarPanel_Badge { get { return Get("Canvases_Misc_StatusBarPanel_Badge"); } }
        internal static string Canvases_Misc_StatusBarPanel_Button { get { return Get("Canvases_Misc_StatusBarPanel_Button"); } }
        internal static string Canvases_Misc_StatusBarPanel_GroupBoxCollapsed { get { return Get("Canvases_Misc_StatusBarPanel_GroupBoxCollapsed"); } }
        internal static string Canvases_Misc_StatusBarPanel_GroupBoxExpanded { get { return Get("Canvases_Misc_StatusBarPanel_GroupBoxExpanded"); } }
        internal static string Canvases_Misc_StatusBarPanel_MarqueeText { get { return Get("Canvases_Misc_StatusBarPanel_MarqueeText"); } }
        internal static string Canvases_Misc_StatusBarPanel_State { get { return Get("Canvases_Misc_StatusBarPanel_State"); } }
        internal static string Canvases_Misc_StatusBarPanel_Text { get { return Get("Canvases_Misc_StatusBarPanel_Text"); } }
        internal static string Canvases_Misc_Title { get { return Get("Canvases_Misc_Title"); } }
        internal static string Canvases_Navigation_Badge { get { return Get("Canvases_Navigation_Badge"); } }
        internal static string Canvases_Navigation_ExplorerBar_Group1 { get { return Get("Canvases_Navigation_ExplorerBar_Group1"); } }
        internal static string Canvases_Navigation_ExplorerBar_Group2 { get { return Get("Canvases_Navigation_ExplorerBar_Group2"); } }
        internal static string Canvases_Navigation_ExplorerBar_Group3 { get { return Get("Canvases_Navigation_ExplorerBar_Group3"); } }
        internal static string Canvases_Navigation_ListViewGroup_Text { get { return Get("Canvases_Navigation_ListViewGroup_Text"); } }
        internal static string Canvases_Navigation_ListViewItem_Text { get { return Get("Canvases_Navigation_ListViewItem_Text"); } }
        internal static string Canvases_Navigation_NavigatorText { get { return Get("Canvases_Navigation_NavigatorText"); } }
        internal static string Canvases_Navigation_OfficeNavBar_PeekCaption { get { return Get("Canvases_Navigation_OfficeNavBar_PeekCaption"); } }
        internal static string Canvases_Navigation_OfficeNavBar_Text { get { return Get("Canvases_Navigation_OfficeNavBar_Text"); } }
        internal static string Canvases_Navigation_Title { get { return Get("Canvases_Navigation_Title"); } }
        internal static string Canvases_Panels_NavigatorText { get { return Get("Canvases_Panels_NavigatorText"); } }
        internal static string Canvases_Panels_tile1Content_Caption { get { return Get("Canvases_Panels_tile1Content_Caption"); } }
        internal static string Canvases_Panels_tile2Content_Caption { get { return Get("Canvases_Panels_tile2Content_Caption"); } }
        internal static string Canvases_Panels_tile3Content_Caption { get { return Get("Canvases_Panels_tile3Content_Caption"); } }
        internal static string Canvases_Panels_tile4Content_Caption { get { return Get("Canvases_Panels_tile4Content_Caption"); } }
        internal static string Canvases_Panels_tile5Content_Caption { get { return Get("Canvases_Panels_tile5Content_Caption"); } }
        internal static string Canvases_Panels_tile6Content_Caption { get { return Get("Canvases_Panels_tile6Content_Caption"); } }
        internal static string Canvases_Panels_tile7Content_Caption { get { return Get("Canvases_Panels_tile7Content_Caption"); } }
        internal static string Canvases_Panels_Title { get { return Get("Canvases_Panels_Title"); } }
        internal static string Canvases_Panels_UltraPanel_btnBottom_Caption { get { return Get("Canvases_Panels_UltraPanel_btnBottom_Caption"); } }
        internal static string Canvases_Panels_UltraPanel_btnLeft_Caption { get { return Get("Canvases_Panels_UltraPanel_btnLeft_Caption"); } }
        internal static string Canvases_Panels_UltraPanel_btnRight_Caption { get { return Get("Canvases_Panels_UltraPanel_btnRight_Caption"); } }
        internal static string Canvases_Panels_UltraPanel_btnTop_Caption { get { return Get("Canvases_Panels_UltraPanel_btnTop_Caption"); } }
        internal static string Canvases_Panels_ultraTile1_Caption { get { return Get("Canvases_Panels_ultraTile1_Caption"); } }
        internal static string Canvases_Panels_ultraTile2_Caption { get { return Get("Canvases_Panels_ultraTile2_Caption"); } }
        internal static string Canvases_Panels_ultraTile3_Caption { get { return Get("Canvases_Panels_ultraTile3_Caption"); } }
        internal static string Canvases_Panels_ultraTile4_Caption { get { return Get("Canvases_Panels_ultraTile4_Caption"); } }
        internal static string Canvases_Panels_ultraTile5_Caption { get { return Get("Canvases_Panels_ultraTile5_Caption"); } }
        internal static string Canvases_Panels_ultraTile6_Caption { get { return Get("Canvases_Panels_ultraTile6_Caption"); } }
        internal static string Canvases_Panels_ultraTile7_Caption { get { return Get("Canvases_Panels_ultraTile7_Caption"); } }
        internal static string Canvases_PivotGrid_NavigatorText { get { return Get("Canvases_PivotGrid_NavigatorText"); } }
        internal static string Canvases_PivotGrid_Title { get { return Get("Canvases_PivotGrid_Title"); } }
        internal static string Canvases_RadialMenu_NavigatorText { get { return Get("Canvases_RadialMenu_NavigatorText"); } }
        internal static string Canvases_RadialMenu_Title { get { return Get("Canvases_RadialMenu_Title"); } }
        internal static string Canvases_RadialMenu_Tools_Bold_Caption { get { return Get("Canvases_RadialMenu_Tools_Bold_Caption"); } }
        internal static string Canvases_RadialMenu_Tools_Color_Caption { get { return Get("Canvases_RadialMenu_Tools_Color_Caption"); } }
        internal static string Canvases_RadialMenu_Tools_FillColor_Caption { get { return Get("Canvases_RadialMenu_Tools_FillColor_Caption"); } }
        internal static string Canvases_RadialMenu_Tools_Font_Caption { get { return Get("Canvases_RadialMenu_Tools_Font_Caption"); } }
        internal static string Canvases_RadialMenu_Tools_FontColor_Caption { get { return Get("Canvases_RadialMenu_Tools_FontColor_Caption"); } }
        internal static string Canvases_RadialMenu_Tools_FontSize_Caption { get { return Get("Canvases_RadialMenu_Tools_FontSize_Caption"); } }
        internal static string Canvases_RadialMenu_Tools_HighlightColor_Caption { get { return Get("Canvases_RadialMenu_Tools_HighlightColor_Caption"); } }
        internal static string Canvases_RadialMenu_Tools_Undo_Caption { get { return Get("Canvases_RadialMenu_Tools_Undo_Caption"); } }
        internal static string Canvases_ResetButton { get { return Get("Canvases_ResetButton"); } }
        internal static string Canvases_Ribbon_ApplicationMenuTool_Caption_Close { get { return Get("Canvases_Ribbon_ApplicationMenuTool_Caption_Close"); } }
        internal static string Canvases_Ribbon_ApplicationMenuTool_Caption_Document1 { get { return Get("Canvases_Ribbon_ApplicationMenuTool_Caption_Document1"); } }
        internal static string Canvases_Ribbon_ApplicationMenuTool_Caption_Document2 { get { return Get("Canvases_Ribbon_ApplicationMenuTool_Caption_Document2"); } }
        internal static string Canvases_Ribbon_ApplicationMenuTool_Caption_Document3 { get { return Get("Canvases_Ribbon_ApplicationMenuTool_Caption_Document3"); } }
        internal static string Canvases_Ribbon_ApplicationMenuTool_Caption_Exit { get { return Get("Canvases_Ribbon_ApplicationMenuTool_Caption_Exit"); } }
        internal static string Canvases_Ribbon_ApplicationMenuTool_Caption_New { get { return Get("Canvases_Ribbon_ApplicationMenuTool_Caption_New"); } }
        internal static string Canvases_Ribbon_ApplicationMenuTool_Caption_Open { get { return Get("Canvases_Ribbon_ApplicationMenuTool_Caption_Open"); } }
        internal static string Canvases_Ribbon_ApplicationMenuTool_Caption_Options { get { return Get("Canvases_Ribbon_ApplicationMenuTool_Caption_Options"); } }
        internal static string Canvases_Ribbon_ApplicationMenuTool_Caption_RecentDocuments { get { return Get("Canvases_Ribbon_ApplicationMenuTool_Caption_RecentDocuments"); } }
        internal static string Canvases_Ribbon_ApplicationMenuTool_Caption_Save { get { return Get("Canvases_Ribbon_ApplicationMenuTool_Caption_Save"); } }
        internal static string Canvases_Ribbon_ApplicationMenuTool_Caption_SaveAs { get { return Get("Canvases_Ribbon_ApplicationMenuTool_Caption_SaveAs"); } }
        internal static string Canvases_Ribbon_ApplicationMenuTool_Caption_SaveAs_DocumentType1 { get { return Get("Canvases_Ribbon_ApplicationMenuTool_Caption_SaveAs_DocumentType1"); } }
        internal static string Canvases_Ribbon_ApplicationMenuTool_Caption_SaveAs_DocumentType2 { get { return Get("Canvases_Ribbon_ApplicationMenuTool_Caption_SaveAs_DocumentType2"); } }
        internal static string Canvases_Ribbon_ApplicationMenuTool_Description_New { get { return Get("Canvases_Ribbon_ApplicationMenuTool_Description_New"); } }
        internal static string Canvases_Ribbon_ApplicationMenuTool_Description_Open { get { return Get("Canvases_Ribbon_ApplicationMenuTool_Description_Open"); } }
        internal static string Canvases_Ribbon_ButtonTool { get { return Get("Canvases_Ribbon_ButtonTool"); } }
        internal static string Canvases_Ribbon_ClipboardGroup { get { return Get("Canvases_Ribbon_ClipboardGroup"); } }
        internal static string Canvases_Ribbon_FifthContext { get { return Get("Canvases_Ribbon_FifthContext"); } }
        internal static string Canvases_Ribbon_FirstContext { get { return Get("Canvases_Ribbon_FirstContext"); } }
        internal static string Canvases_Ribbon_FontGroup { get { return Get("Canvases_Ribbon_FontGroup"); } }
        internal static string Canvases_Ribbon_FormattedText_RightClickHint { get { return Get("Canvases_Ribbon_FormattedText_RightClickHint"); } }
        internal static string Canvases_Ribbon_FourthContext { get { return Get("Canvases_Ribbon_FourthContext"); } }
        internal static string Canvases_Ribbon_GlyphCheckbox { get { return Get("Canvases_Ribbon_GlyphCheckbox"); } }
        internal static string Canvases_Ribbon_GlyphOption1 { get { return Get("Canvases_Ribbon_GlyphOption1"); } }
        internal static string Canvases_Ribbon_GlyphOption2 { get { return Get("Canvases_Ribbon_GlyphOption2"); } }
        internal static string Canvases_Ribbon_HomeTab_Caption { get { return Get("Canvases_Ribbon_HomeTab_Caption"); } }
        internal static string Canvases_Ribbon_InsertTab_Caption { get { return Get("Canvases_Ribbon_InsertTab_Caption"); } }
        internal static string Canvases_Ribbon_MiscGroup { get { return Get("Canvases_Ribbon_MiscGroup"); } }
        internal static string Canvases_Ribbon_MiscGroup2 { get { return Get("Canvases_Ribbon_MiscGroup2"); } }
        internal static string Canvases_Ribbon_ParagraphGroup { get { return Get("Canvases_Ribbon_ParagraphGroup"); } }
        internal static string Canvases_Ribbon_PopupControlContainer { get { return Get("Canvases_Ribbon_PopupControlContainer"); } }
        internal static string Canvases_Ribbon_PopupMenuTool { get { return Get("Canvases_Ribbon_PopupMenuTool"); } }
        internal static string Canvases_Ribbon_SecondContext { get { return Get("Canvases_Ribbon_SecondContext"); } }
        internal static string Canvases_Ribbon_SixthContext { get { return Get("Canvases_Ribbon_SixthContext"); } }
        internal static string Canvases_Ribbon_StylesGroup { get { return Get("Canvases_Ribbon_StylesGroup"); } }
        internal static string Canvases_Ribbon_TextBoxTool { get { return Get("Canvases_Ribbon_TextBoxTool"); } }
        internal static string Canvases_Ribbon_ThirdContext { get { return Get("Canvases_Ribbon_ThirdContext"); } }
        internal static string Canvases_Ribbon_Title { get { return Get("Canvases_Ribbon_Title"); } }
        internal static string Canvases_Schedule_Appointment_Caption { get { return Get("Canvases_Schedule_Appointment_Caption"); } }
        internal static string Canvases_Schedule_DayWeekTab_Caption { get { return Get("Canvases_Schedule_DayWeekTab_Caption"); } }
        internal static string Canvases_Schedule_GanttView_ChildTask { get { return Get("Canvases_Schedule_GanttView_ChildTask"); } }
        internal static string Canvases_Schedule_GanttView_Milestone { get { return Get("Canvases_Schedule_GanttView_Milestone"); } }
        internal static string Canvases_Schedule_GanttView_RootTask { get { return Get("Canvases_Schedule_GanttView_RootTask"); } }
        internal static string Canvases_Schedule_GanttView_SubTask { get { return Get("Canvases_Schedule_GanttView_SubTask"); } }
        internal static string Canvases_Schedule_MonthTab_Caption { get { return Get("Canvases_Schedule_MonthTab_Caption"); } }
        internal static string Canvases_Schedule_NavigatorText { get { return Get("Canvases_Schedule_NavigatorText"); } }
        internal static string Canvases_Schedule_TimelineView_DayCaption { get { return Get("Canvases_Schedule_TimelineView_DayCaption"); } }
        internal static string Canvases_Schedule_TimelineView_HourCaption { get { return Get("Canvases_Schedule_TimelineView_HourCaption"); } }
        internal static string Canvases_Schedule_TimelineView_MinuteCaption { get { return Get("Canvases_Schedule_TimelineView_MinuteCaption"); } }
        internal static string Canvases_Schedule_TimelineView_MonthCaption { get { return Get("Canvases_Schedule_TimelineView_MonthCaption"); } }
        internal static string Canvases_Schedule_TimelineView_PrimaryIntervalCaption { get { return Get("Canvases_Schedule_TimelineView_PrimaryIntervalCaption"); } }
        internal static string Canvases_Schedule_TimelineView_WeekCaption { get { return Get("Canvases_Schedule_TimelineView_WeekCaption"); } }
        internal static string Canvases_Schedule_TimelineView_YearCaption { get { return Get("Canvases_Schedule_TimelineView_YearCaption"); } }
        internal static string Canvases_Schedule_TimelineViewTab_Caption { get { return Get("Canvases_Schedule_TimelineViewTab_Caption"); } }
        internal static string Canvases_Schedule_Title { get { return Get("Canvases_Schedule_Title"); } }
        internal static string Canvases_Splitters_lblDockedBottom_Caption { get { return Get("Canvases_Splitters_lblDockedBottom_Caption"); } }
        internal static string Canvases_Splitters_lblDockedLeft_Caption { get { return Get("Canvases_Splitters_lblDockedLeft_Caption"); } }
        internal static string Canvases_Splitters_lblDockedRight_Caption { get { return Get("Canvases_Splitters_lblDockedRight_Caption"); } }
        internal static string Canvases_Splitters_lblDockedTop_Caption { get { return Get("Canvases_Splitters_lblDockedTop_Caption"); } }
        internal static string Canvases_Splitters_Title { get { return Get("Canvases_Splitters_Title"); } }
        internal static string Canvases_Tabs_NavigatorText { get { return Get("Canvases_Tabs_NavigatorText"); } }
        internal static string Canvases_Tabs_Title { get { return Get("Canvases_Tabs_Title"); } }
        internal static string Canvases_Toolbars_BigMenu { get { return Get("Canvases_Toolbars_BigMenu"); } }
        internal static string Canvases_Toolbars_ColorPicker { get { return Get("Canvases_Toolbars_ColorPicker"); } }
        internal static string Canvases_Toolbars_ComboBoxTool { get { return Get("Canvases_Toolbars_ComboBoxTool"); } }
        internal static string Canvases_Toolbars_LabelTool { get { return Get("Canvases_Toolbars_LabelTool"); } }
        internal static string Canvases_Toolbars_MaskedEditTool { get { return Get("Canvases_Toolbars_MaskedEditTool"); } }
        internal static string Canvases_Toolbars_NavigatorText { get { return Get("Canvases_Toolbars_NavigatorText"); } }
        internal static string Canvases_Toolbars_PanelLabel { get { return Get("Canvases_Toolbars_PanelLabel"); } }
        internal static string Canvases_Toolbars_PopupMenu { get { return Get("Canvases_Toolbars_PopupMenu"); } }
        internal static string Canvases_Toolbars_TearoffMenu { get { return Get("Canvases_Toolbars_TearoffMenu"); } }
        internal static string Canvases_Toolbars_TextBoxTool { get { return Get("Canvases_Toolbars_TextBoxTool"); } }
        internal static string Canvases_Toolbars_Title { get { return Get("Canvases_Toolbars_Title"); } }
        internal static string Canvases_Toolbars_UserControlLabel { get { return Get("Canvases_Toolbars_UserControlLabel"); } }
        internal static string CanvasOptions_Carousel_ItemDisplayOptions_Caption { get { return Get("CanvasOptions_Carousel_ItemDisplayOptions_Caption"); } }
        internal static string CanvasOptions_Carousel_ItemDisplayOptions_Fading { get { return Get("CanvasOptions_Carousel_ItemDisplayOptions_Fading"); } }
        internal static string CanvasOptions_Carousel_ItemDisplayOptions_Scaling { get { return Get("CanvasOptions_Carousel_ItemDisplayOptions_Scaling"); } }
        internal static string CanvasOptions_Carousel_ItemSelection_Caption { get { return Get("CanvasOptions_Carousel_ItemSelection_Caption"); } }
        internal static string CanvasOptions_Carousel_ItemSize_Caption { get { return Get("CanvasOptions_Carousel_ItemSize_Caption"); } }
        internal static string CanvasOptions_Carousel_NumberOfItemSlots_Caption { get { return Get("CanvasOptions_Carousel_NumberOfItemSlots_Caption"); } }
        internal static string CanvasOptions_Carousel_ScrollButtonAlignment_Caption { get { return Get("CanvasOptions_Carousel_ScrollButtonAlignment_Caption"); } }
        internal static string CanvasOptions_Carousel_ScrollButtons_Caption { get { return Get("CanvasOptions_Carousel_ScrollButtons_Caption"); } }
        internal static string CanvasOptions_Carousel_ScrollButtons_FirstLast { get { return Get("CanvasOptions_Carousel_ScrollButtons_FirstLast"); } }
        internal static string CanvasOptions_Carousel_ScrollButtons_NextPreviousItem { get { return Get("CanvasOptions_Carousel_ScrollButtons_NextPreviousItem"); } }
        internal static string CanvasOptions_Carousel_ScrollButtons_NextPreviousPage { get { return Get("CanvasOptions_Carousel_ScrollButtons_NextPreviousPage"); } }
        internal static string CanvasOptions_Carousel_ScrollingOrientation_Caption { get { return Get("CanvasOptions_Carousel_ScrollingOrientation_Caption"); } }
        internal static string CanvasOptions_Carousel_ScrollingOrientation_Horizontal { get { return Get("CanvasOptions_Carousel_ScrollingOrientation_Horizontal"); } }
        internal static string CanvasOptions_Carousel_ScrollingOrientation_Vertical { get { return Get("CanvasOptions_Carousel_ScrollingOrientation_Vertical"); } }
        internal static string CanvasOptions_Carousel_SelectionType_Extended { get { return Get("CanvasOptions_Carousel_SelectionType_Extended"); } }
        internal static string CanvasOptions_Carousel_SelectionType_None { get { return Get("CanvasOptions_Carousel_SelectionType_None"); } }
        internal static string CanvasOptions_Carousel_SelectionType_Single { get { return Get("CanvasOptions_Carousel_SelectionType_Single"); } }
        internal static string CanvasOptions_Carousel_Tab_Items { get { return Get("CanvasOptions_Carousel_Tab_Items"); } }
        internal static string CanvasOptions_Carousel_Tab_ScrollButtons { get { return Get("CanvasOptions_Carousel_Tab_ScrollButtons"); } }
        internal static string CanvasOptions_Grid_AppearanceTab_Caption { get { return Get("CanvasOptions_Grid_AppearanceTab_Caption"); } }
        internal static string CanvasOptions_Grid_EmptyMessageGroup_Caption { get { return Get("CanvasOptions_Grid_EmptyMessageGroup_Caption"); } }
        internal static string CanvasOptions_Grid_EmptyMessages_NoDataSource { get { return Get("CanvasOptions_Grid_EmptyMessages_NoDataSource"); } }
        internal static string CanvasOptions_Grid_EmptyMessages_None { get { return Get("CanvasOptions_Grid_EmptyMessages_None"); } }
        internal static string CanvasOptions_Grid_EmptyMessages_NoRowsInDataSource { get { return Get("CanvasOptions_Grid_EmptyMessages_NoRowsInDataSource"); } }
        internal static string CanvasOptions_Grid_EmptyMessages_NoVisibleRows { get { return Get("CanvasOptions_Grid_EmptyMessages_NoVisibleRows"); } }
        internal static string CanvasOptions_Grid_Filtering_AllowFiltering { get { return Get("CanvasOptions_Grid_Filtering_AllowFiltering"); } }
        internal static string CanvasOptions_Grid_Filtering_FilterRow { get { return Get("CanvasOptions_Grid_Filtering_FilterRow"); } }
        internal static string CanvasOptions_Grid_Filtering_HeaderIcons { get { return Get("CanvasOptions_Grid_Filtering_HeaderIcons"); } }
        internal static string CanvasOptions_Grid_Filtering_UseFilterProvider { get { return Get("CanvasOptions_Grid_Filtering_UseFilterProvider"); } }
        internal static string CanvasOptions_Grid_FilteringGroup_Caption { get { return Get("CanvasOptions_Grid_FilteringGroup_Caption"); } }
        internal static string CanvasOptions_Grid_FunctionalityTab_Caption { get { return Get("CanvasOptions_Grid_FunctionalityTab_Caption"); } }
        internal static string CanvasOptions_Grid_Misc_ShowColScrollRegion { get { return Get("CanvasOptions_Grid_Misc_ShowColScrollRegion"); } }
        internal static string CanvasOptions_Grid_Misc_ShowEmptyRows { get { return Get("CanvasOptions_Grid_Misc_ShowEmptyRows"); } }
        internal static string CanvasOptions_Grid_Misc_ShowErrors { get { return Get("CanvasOptions_Grid_Misc_ShowErrors"); } }
        internal static string CanvasOptions_Grid_Misc_ShowFixedHeaders { get { return Get("CanvasOptions_Grid_Misc_ShowFixedHeaders"); } }
        internal static string CanvasOptions_Grid_Misc_ShowGroupBox { get { return Get("CanvasOptions_Grid_Misc_ShowGroupBox"); } }
        internal static string CanvasOptions_Grid_Misc_ShowRowPrompts { get { return Get("CanvasOptions_Grid_Misc_ShowRowPrompts"); } }
        internal static string CanvasOptions_Grid_Misc_ShowRowScrollRegion { get { return Get("CanvasOptions_Grid_Misc_ShowRowScrollRegion"); } }
        internal static string CanvasOptions_Grid_Misc_StretchColumnsToFill { get { return Get("CanvasOptions_Grid_Misc_StretchColumnsToFill"); } }
        internal static string CanvasOptions_Grid_MiscGroup_Caption { get { return Get("CanvasOptions_Grid_MiscGroup_Caption"); } }
        internal static string CanvasOptions_Grid_NewRows_AllowAddRow { get { return Get("CanvasOptions_Grid_NewRows_AllowAddRow"); } }
        internal static string CanvasOptions_Grid_NewRows_FixedAddRow { get { return Get("CanvasOptions_Grid_NewRows_FixedAddRow"); } }
        internal static string CanvasOptions_Grid_NewRows_HideAddRow { get { return Get("CanvasOptions_Grid_NewRows_HideAddRow"); } }
        internal static string CanvasOptions_Grid_NewRows_ShowAddNewBox { get { return Get("CanvasOptions_Grid_NewRows_ShowAddNewBox"); } }
        internal static string CanvasOptions_Grid_NewRows_TemplateAddRow { get { return Get("CanvasOptions_Grid_NewRows_TemplateAddRow"); } }
        internal static string CanvasOptions_Grid_NewRowsGroup_Caption { get { return Get("CanvasOptions_Grid_NewRowsGroup_Caption"); } }
        internal static string CanvasOptions_Grid_ShowEmptyMessages { get { return Get("CanvasOptions_Grid_ShowEmptyMessages"); } }
        internal static string CanvasOptions_Grid_Summaries_AllowSummaries { get { return Get("CanvasOptions_Grid_Summaries_AllowSummaries"); } }
        internal static string CanvasOptions_Grid_Summaries_Bottom { get { return Get("CanvasOptions_Grid_Summaries_Bottom"); } }
        internal static string CanvasOptions_Grid_Summaries_InGroupByRows { get { return Get("CanvasOptions_Grid_Summaries_InGroupByRows"); } }
        internal static string CanvasOptions_Grid_Summaries_ShowSummaryIcon { get { return Get("CanvasOptions_Grid_Summaries_ShowSummaryIcon"); } }
        internal static string CanvasOptions_Grid_Summaries_Top { get { return Get("CanvasOptions_Grid_Summaries_Top"); } }
        internal static string CanvasOptions_Grid_SummariesGroup_Caption { get { return Get("CanvasOptions_Grid_SummariesGroup_Caption"); } }
        internal static string CanvasOptions_Grid_View_CardView { get { return Get("CanvasOptions_Grid_View_CardView"); } }
        internal static string CanvasOptions_Grid_View_Flat { get { return Get("CanvasOptions_Grid_View_Flat"); } }
        internal static string CanvasOptions_Grid_View_Hierarchical { get { return Get("CanvasOptions_Grid_View_Hierarchical"); } }
        internal static string CanvasOptions_Grid_View_OutlookGroupBy { get { return Get("CanvasOptions_Grid_View_OutlookGroupBy"); } }
        internal static string CanvasOptions_Grid_ViewGroup_Caption { get { return Get("CanvasOptions_Grid_ViewGroup_Caption"); } }
        internal static string CanvasOptions_Navigation_EB_ExplorerBar { get { return Get("CanvasOptions_Navigation_EB_ExplorerBar"); } }
        internal static string CanvasOptions_Navigation_EB_ListBar { get { return Get("CanvasOptions_Navigation_EB_ListBar"); } }
        internal static string CanvasOptions_Navigation_EB_Outlook { get { return Get("CanvasOptions_Navigation_EB_Outlook"); } }
        internal static string CanvasOptions_Navigation_EB_Toolbox { get { return Get("CanvasOptions_Navigation_EB_Toolbox"); } }
        internal static string CanvasOptions_Navigation_EB_VS2005 { get { return Get("CanvasOptions_Navigation_EB_VS2005"); } }
        internal static string CanvasOptions_Navigation_ExplorerBarStyleGroup_Caption { get { return Get("CanvasOptions_Navigation_ExplorerBarStyleGroup_Caption"); } }
        internal static string CanvasOptions_Navigation_ExplorerBarTab { get { return Get("CanvasOptions_Navigation_ExplorerBarTab"); } }
        internal static string CanvasOptions_Navigation_ListViewStyleGroup_Caption { get { return Get("CanvasOptions_Navigation_ListViewStyleGroup_Caption"); } }
        internal static string CanvasOptions_Navigation_ListViewTab { get { return Get("CanvasOptions_Navigation_ListViewTab"); } }
        internal static string CanvasOptions_Navigation_LV_Details { get { return Get("CanvasOptions_Navigation_LV_Details"); } }
        internal static string CanvasOptions_Navigation_LV_Icons { get { return Get("CanvasOptions_Navigation_LV_Icons"); } }
        internal static string CanvasOptions_Navigation_LV_List { get { return Get("CanvasOptions_Navigation_LV_List"); } }
        internal static string CanvasOptions_Navigation_LV_Thumbnails { get { return Get("CanvasOptions_Navigation_LV_Thumbnails"); } }
        internal static string CanvasOptions_Navigation_LV_Tiles { get { return Get("CanvasOptions_Navigation_LV_Tiles"); } }
        internal static string CanvasOptions_Navigation_OfficeNavBar { get { return Get("CanvasOptions_Navigation_OfficeNavBar"); } }
        internal static string CanvasOptions_Navigation_OfficeNavBarDisplayStyleGroup_Caption { get { return Get("CanvasOptions_Navigation_OfficeNavBarDisplayStyleGroup_Caption"); } }
        internal static string CanvasOptions_Navigation_ONB_Image { get { return Get("CanvasOptions_Navigation_ONB_Image"); } }
        internal static string CanvasOptions_Navigation_ONB_ImageAndText { get { return Get("CanvasOptions_Navigation_ONB_ImageAndText"); } }
        internal static string CanvasOptions_Navigation_ONB_Text { get { return Get("CanvasOptions_Navigation_ONB_Text"); } }
        internal static string CanvasOptions_Navigation_TreeTab { get { return Get("CanvasOptions_Navigation_TreeTab"); } }
        internal static string CanvasOptions_Navigation_TreeViewStyleGroup_Caption { get { return Get("CanvasOptions_Navigation_TreeViewStyleGroup_Caption"); } }
        internal static string CanvasOptions_Navigation_WT_FreeForm { get { return Get("CanvasOptions_Navigation_WT_FreeForm"); } }
        internal static string CanvasOptions_Navigation_WT_Grid { get { return Get("CanvasOptions_Navigation_WT_Grid"); } }
        internal static string CanvasOptions_Navigation_WT_OutlookExpress { get { return Get("CanvasOptions_Navigation_WT_OutlookExpress"); } }
        internal static string CanvasOptions_Navigation_WT_Standard { get { return Get("CanvasOptions_Navigation_WT_Standard"); } }
        internal static string CanvasOptions_Ribbon_ApplicationMenu { get { return Get("CanvasOptions_Ribbon_ApplicationMenu"); } }
        internal static string CanvasOptions_Ribbon_BackStage { get { return Get("CanvasOptions_Ribbon_BackStage"); } }
        internal static string CanvasOptions_Ribbon_FileMenuStyleGroup_Caption { get { return Get("CanvasOptions_Ribbon_FileMenuStyleGroup_Caption"); } }
        internal static string CanvasOptions_Ribbon_RibbonTab { get { return Get("CanvasOptions_Ribbon_RibbonTab"); } }
        internal static string CanvasOptions_Tabs_CloseButtonLocation_Default { get { return Get("CanvasOptions_Tabs_CloseButtonLocation_Default"); } }
        internal static string CanvasOptions_Tabs_CloseButtonLocation_HeaderArea { get { return Get("CanvasOptions_Tabs_CloseButtonLocation_HeaderArea"); } }
        internal static string CanvasOptions_Tabs_CloseButtonLocation_None { get { return Get("CanvasOptions_Tabs_CloseButtonLocation_None"); } }
        internal static string CanvasOptions_Tabs_CloseButtonLocation_Tab { get { return Get("CanvasOptions_Tabs_CloseButtonLocation_Tab"); } }
        internal static string CanvasOptions_Tabs_CloseButtonLocationGroup_Caption { get { return Get("CanvasOptions_Tabs_CloseButtonLocationGroup_Caption"); } }
        internal static string CanvasOptions_Tabs_CloseButtonsTab { get { return Get("CanvasOptions_Tabs_CloseButtonsTab"); } }
        internal static string CanvasOptions_Tabs_CloseButtonVisibility_Always { get { return Get("CanvasOptions_Tabs_CloseButtonVisibility_Always"); } }
        internal static string CanvasOptions_Tabs_CloseButtonVisibility_Default { get { return Get("CanvasOptions_Tabs_CloseButtonVisibility_Default"); } }
        internal static string CanvasOptions_Tabs_CloseButtonVisibility_Never { get { return Get("CanvasOptions_Tabs_CloseButtonVisibility_Never"); } }
        internal static string CanvasOptions_Tabs_CloseButtonVisibility_WhenSelected { get { return Get("CanvasOptions_Tabs_CloseButtonVisibility_WhenSelected"); } }
        internal static string CanvasOptions_Tabs_CloseButtonVisibility_WhenSelectedOrHotTracked { get { return Get("CanvasOptions_Tabs_CloseButtonVisibility_WhenSelectedOrHotTracked"); } }
        internal static string CanvasOptions_Tabs_CloseButtonVisibilityGroup_Caption { get { return Get("CanvasOptions_Tabs_CloseButtonVisibilityGroup_Caption"); } }
        internal static string CanvasOptions_Tabs_Style_Default { get { return Get("CanvasOptions_Tabs_Style_Default"); } }
        internal static string CanvasOptions_Tabs_Style_Excel { get { return Get("CanvasOptions_Tabs_Style_Excel"); } }
        internal static string CanvasOptions_Tabs_Style_Flat { get { return Get("CanvasOptions_Tabs_Style_Flat"); } }
        internal static string CanvasOptions_Tabs_Style_NotePage { get { return Get("CanvasOptions_Tabs_Style_NotePage"); } }
        internal static string CanvasOptions_Tabs_Style_NotePageFlat { get { return Get("CanvasOptions_Tabs_Style_NotePageFlat"); } }
        internal static string CanvasOptions_Tabs_Style_PropertyPage { get { return Get("CanvasOptions_Tabs_Style_PropertyPage"); } }
        internal static string CanvasOptions_Tabs_Style_PropertyPage2003 { get { return Get("CanvasOptions_Tabs_Style_PropertyPage2003"); } }
        internal static string CanvasOptions_Tabs_Style_PropertyPageFlat { get { return Get("CanvasOptions_Tabs_Style_PropertyPageFlat"); } }
        internal static string CanvasOptions_Tabs_Style_PropertyPageSelected { get { return Get("CanvasOptions_Tabs_Style_PropertyPageSelected"); } }
        internal static string CanvasOptions_Tabs_Style_StateButtons { get { return Get("CanvasOptions_Tabs_Style_StateButtons"); } }
        internal static string CanvasOptions_Tabs_Style_VisualStudio { get { return Get("CanvasOptions_Tabs_Style_VisualStudio"); } }
        internal static string CanvasOptions_Tabs_Style_VisualStudio2005 { get { return Get("CanvasOptions_Tabs_Style_VisualStudio2005"); } }
        internal static string CanvasOptions_Tabs_Style_Wizard { get { return Get("CanvasOptions_Tabs_Style_Wizard"); } }
        internal static string CanvasOptions_Tabs_StyleGroup_Caption { get { return Get("CanvasOptions_Tabs_StyleGroup_Caption"); } }
        internal static string CanvasOptions_Tabs_StyleTab { get { return Get("CanvasOptions_Tabs_StyleTab"); } }
        internal static string FileMenu_Exit { get { return Get("FileMenu_Exit"); } }
        internal static string FileMenu_ExportImages { get { return Get("FileMenu_ExportImages"); } }
        internal static string FileMenu_ExportResources { get { return Get("FileMenu_ExportResources"); } }
        internal static string FileMenu_ImportResources { get { return Get("FileMenu_ImportResources"); } }
        internal static string FileMenu_ManageISLGeneratorColorCategories { get { return Get("FileMenu_ManageISLGeneratorColorCategories"); } }
        internal static string FileMenu_New { get { return Get("FileMenu_New"); } }
        internal static string FileMenu_NewBlankStyleLibrary { get { return Get("FileMenu_NewBlankStyleLibrary"); } }
        internal static string FileMenu_NewStyleLibraryFromTemplate { get { return Get("FileMenu_NewStyleLibraryFromTemplate"); } }
        internal static string FileMenu_NewStyleLibraryWizard { get { return Get("FileMenu_NewStyleLibraryWizard"); } }
        internal static string FileMenu_Open { get { return Get("FileMenu_Open"); } }
        internal static string FileMenu_Save { get { return Get("FileMenu_Save"); } }
        internal static string FileMenu_SaveAs { get { return Get("FileMenu_SaveAs"); } }
        internal static string FileMenu_StyleLibraryProperties { get { return Get("FileMenu_StyleLibraryProperties"); } }
        internal static string HelpMenu_About { get { return Get("HelpMenu_About"); } }

        internal static global::System.Drawing.Bitmap LargeWatermark
        {
            get
            {
                object obj = ResourceManager.GetObject("LargeWatermark", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string LicenseErrorDialog_Contact { get { return Get("LicenseErrorDialog_Contact"); } }
        internal static string LicenseErrorDialog_Contact_Caption { get { return Get("LicenseErrorDialog_Contact_Caption"); } }
        internal static string LicenseErrorDialog_Error_Caption { get { return Get("LicenseErrorDialog_Error_Caption"); } }
        internal static string LicenseErrorDialog_OK { get { return Get("LicenseErrorDialog_OK"); } }
        internal static string MainMenu_File { get { return Get("MainMenu_File"); } }
        internal static string MainMenu_Help { get { return Get("MainMenu_Help"); } }
        internal static string MainMenu_Tools { get { return Get("MainMenu_Tools"); } }
        internal static string MainMenu_View { get { return Get("MainMenu_View"); } }
        internal static string No_Selected_Object { get { return Get("No_Selected_Object"); } }
        internal static string No_Selected_StyleSet { get { return Get("No_Selected_StyleSet"); } }
        internal static string OptionsDialog_AppSplashScreen_Label_Caption { get { return Get("OptionsDialog_AppSplashScreen_Label_Caption"); } }
        internal static string OptionsDialog_CancelButton_Caption { get { return Get("OptionsDialog_CancelButton_Caption"); } }
        internal static string OptionsDialog_ColorScheme_Label_Caption { get { return Get("OptionsDialog_ColorScheme_Label_Caption"); } }
        internal static string OptionsDialog_CreateNewstyleSetAction_LeaveThemesOn { get { return Get("OptionsDialog_CreateNewstyleSetAction_LeaveThemesOn"); } }
        internal static string OptionsDialog_CreateNewstyleSetAction_Prompt { get { return Get("OptionsDialog_CreateNewstyleSetAction_Prompt"); } }
        internal static string OptionsDialog_CreateNewstyleSetAction_TurnOffThemes { get { return Get("OptionsDialog_CreateNewstyleSetAction_TurnOffThemes"); } }
        internal static string OptionsDialog_DisplayRoleToolTips_Checkbox_Caption { get { return Get("OptionsDialog_DisplayRoleToolTips_Checkbox_Caption"); } }
        internal static string OptionsDialog_DisplayTo_EndLabel_Caption { get { return Get("OptionsDialog_DisplayTo_EndLabel_Caption"); } }
        internal static string OptionsDialog_DisplayTo_FrontLabel_Caption { get { return Get("OptionsDialog_DisplayTo_FrontLabel_Caption"); } }
        internal static string OptionsDialog_Header_Title { get { return Get("OptionsDialog_Header_Title"); } }
        internal static string OptionsDialog_NewStyleSetComments_Label_Caption { get { return Get("OptionsDialog_NewStyleSetComments_Label_Caption"); } }
        internal static string OptionsDialog_NewStyleSetDialog_Label_Caption { get { return Get("OptionsDialog_NewStyleSetDialog_Label_Caption"); } }
        internal static string OptionsDialog_Office2007ColorScheme_Black { get { return Get("OptionsDialog_Office2007ColorScheme_Black"); } }
        internal static string OptionsDialog_Office2007ColorScheme_Blue { get { return Get("OptionsDialog_Office2007ColorScheme_Blue"); } }
        internal static string OptionsDialog_Office2007ColorScheme_Silver { get { return Get("OptionsDialog_Office2007ColorScheme_Silver"); } }
        internal static string OptionsDialog_PreviewChunkVisible_Always { get { return Get("OptionsDialog_PreviewChunkVisible_Always"); } }
        internal static string OptionsDialog_PreviewChunkVisible_Default { get { return Get("OptionsDialog_PreviewChunkVisible_Default"); } }
        internal static string OptionsDialog_PreviewChunkVisible_Never { get { return Get("OptionsDialog_PreviewChunkVisible_Never"); } }
        internal static string OptionsDialog_RecentFilesList_Label_Caption { get { return Get("OptionsDialog_RecentFilesList_Label_Caption"); } }
        internal static string OptionsDialog_ResetButton_Caption { get { return Get("OptionsDialog_ResetButton_Caption"); } }
        internal static string OptionsDialog_ResetLayoutButton_Caption { get { return Get("OptionsDialog_ResetLayoutButton_Caption"); } }
        internal static string OptionsDialog_RolePreviews_Label_Caption { get { return Get("OptionsDialog_RolePreviews_Label_Caption"); } }
        internal static string OptionsDialog_SaveButton_Caption { get { return Get("OptionsDialog_SaveButton_Caption"); } }
        internal static string OptionsDialog_ShowPreviewInRoleEditor_Label_Caption { get { return Get("OptionsDialog_ShowPreviewInRoleEditor_Label_Caption"); } }
        internal static string OptionsDialog_ShowSplashScreen_Checkbox_Caption { get { return Get("OptionsDialog_ShowSplashScreen_Checkbox_Caption"); } }
        internal static string OptionsDialog_Title { get { return Get("OptionsDialog_Title"); } }
        internal static string OptionsDialog_Tooltips_Label_Caption { get { return Get("OptionsDialog_Tooltips_Label_Caption"); } }
        internal static string OptionsDialog_UseThe_Label_Caption { get { return Get("OptionsDialog_UseThe_Label_Caption"); } }
        internal static string OptionsDialog_WhenCreatingNewStyleSet_Label_Caption { get { return Get("OptionsDialog_WhenCreatingNewStyleSet_Label_Caption"); } }
        internal static string Properties_Pane_Title { get { return Get("Properties_Pane_Title"); } }
        internal static string ToolsMenu_Options { get { return Get("ToolsMenu_Options"); } }
        internal static string Unnamed_ApplicationStyleLibrary { get { return Get("Unnamed_ApplicationStyleLibrary"); } }
        internal static string UseThemesDialog_FirstComment { get { return Get("UseThemesDialog_FirstComment"); } }
        internal static string UseThemesDialog_Header_Caption { get { return Get("UseThemesDialog_Header_Caption"); } }
        internal static string UseThemesDialog_No_Button_Caption { get { return Get("UseThemesDialog_No_Button_Caption"); } }
        internal static string UseThemesDialog_Note_Caption { get { return Get("UseThemesDialog_Note_Caption"); } }
        internal static string UseThemesDialog_Remember_Checkbox_Caption { get { return Get("UseThemesDialog_Remember_Checkbox_Caption"); } }
        internal static string UseThemesDialog_SecondComment { get { return Get("UseThemesDialog_SecondComment"); } }
        internal static string UseThemesDialog_Title { get { return Get("UseThemesDialog_Title"); } }
        internal static string UseThemesDialog_Yes_Button_Caption { get { return Get("UseThemesDialog_Yes_Button_Caption"); } }
        internal static string ViewMenu_Carousel_Canvas { get { return Get("ViewMenu_Carousel_Canvas"); } }
        internal static string ViewMenu_DockManager_Canvas { get { return Get("ViewMenu_DockManager_Canvas"); } }
        internal static string ViewMenu_Editors_Canvas { get { return Get("ViewMenu_Editors_Canvas"); } }
        internal static string ViewMenu_Grid_Canvas { get { return Get("ViewMenu_Grid_Canvas"); } }
        internal static string ViewMenu_InboxControls_Canvas { get { return Get("ViewMenu_InboxControls_Canvas"); } }
        internal static string ViewMenu_LiveTileView_Canvas { get { return Get("ViewMenu_LiveTileView_Canvas"); } }
        internal static string ViewMenu_Messages_Canvas { get { return Get("ViewMenu_Messages_Canvas"); } }
        internal static string ViewMenu_Misc_Canvas { get { return Get("ViewMenu_Misc_Canvas"); } }
        internal static string ViewMenu_Navigation_Canvas { get { return Get("ViewMenu_Navigation_Canvas"); } }
        internal static string ViewMenu_Panels_Canvas { get { return Get("ViewMenu_Panels_Canvas"); } }
        internal static string ViewMenu_PivotGrid_Canvas { get { return Get("ViewMenu_PivotGrid_Canvas"); } }
        internal static string ViewMenu_RadialMenu_Canvas { get { return Get("ViewMenu_RadialMenu_Canvas"); } }
        internal static string ViewMenu_Ribbon_Canvas { get { return Get("ViewMenu_Ribbon_Canvas"); } }
        internal static string ViewMenu_Schedule_Canvas { get { return Get("ViewMenu_Schedule_Canvas"); } }
        internal static string ViewMenu_Splitters_Canvas { get { return Get("ViewMenu_Splitters_Canvas"); } }
        internal static string ViewMenu_StartPage { get { return Get("ViewMenu_StartPage"); } }
        internal static string ViewMenu_StyleLibraryPropertiesPane { get { return Get("ViewMenu_StyleLibraryPropertiesPane"); } }
        internal static string ViewMenu_Tabs_Canvas { get { return Get("ViewMenu_Tabs_Canvas"); } }
        internal static string ViewMenu_Toolbars_Canvas { get { return Get("ViewMenu_Toolbars_Canvas"); } }
    }
}
