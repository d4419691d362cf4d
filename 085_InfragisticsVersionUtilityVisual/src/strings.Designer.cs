namespace Infragistics.VersionUtility.VisualStudio.UI
{
    /// <summary>
    /// A strongly-typed resource class for looking up localized strings and images.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal strings()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Infragistics.VersionUtility.VisualStudio.strings", typeof(strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static global::System.Drawing.Bitmap GetBitmap(string name)
        {
            object obj = ResourceManager.GetObject(name, resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        private static string GetText(string name)
        {
            return ResourceManager.GetString(name, resourceCulture);
        }

        internal static global::System.Drawing.Bitmap bullet_black { get { return GetBitmap("bullet_black"); } }
        internal static global::System.Drawing.Bitmap Button { get { return GetBitmap("Button"); } }
        internal static global::System.Drawing.Bitmap Button_Disabled { get { return GetBitmap("Button_Disabled"); } }
        internal static global::System.Drawing.Bitmap Button_Hover { get { return GetBitmap("Button_Hover"); } }
        internal static global::System.Drawing.Bitmap button1 { get { return GetBitmap("button1"); } }
        internal static global::System.Drawing.Bitmap button1b { get { return GetBitmap("button1b"); } }
        internal static global::System.Drawing.Bitmap button1c { get { return GetBitmap("button1c"); } }
        internal static global::System.Drawing.Bitmap button2 { get { return GetBitmap("button2"); } }
        internal static global::System.Drawing.Bitmap button2b { get { return GetBitmap("button2b"); } }
        internal static global::System.Drawing.Bitmap button2c { get { return GetBitmap("button2c"); } }
        internal static global::System.Drawing.Bitmap button3 { get { return GetBitmap("button3"); } }
        internal static global::System.Drawing.Bitmap button3b { get { return GetBitmap("button3b"); } }
        internal static global::System.Drawing.Bitmap button3c { get { return GetBitmap("button3c"); } }
        internal static global::System.Drawing.Bitmap Caption { get { return GetBitmap("Caption"); } }
        internal static global::System.Drawing.Bitmap close_norm { get { return GetBitmap("close_norm"); } }
        internal static global::System.Drawing.Bitmap close_up { get { return GetBitmap("close_up"); } }
        internal static global::System.Drawing.Bitmap DropDown_Arrow { get { return GetBitmap("DropDown_Arrow"); } }
        internal static global::System.Drawing.Bitmap IGLogo { get { return GetBitmap("IGLogo"); } }
        internal static global::System.Drawing.Bitmap logo { get { return GetBitmap("logo"); } }
        internal static global::System.Drawing.Bitmap navB0 { get { return GetBitmap("navB0"); } }
        internal static global::System.Drawing.Bitmap navB1 { get { return GetBitmap("navB1"); } }
        internal static global::System.Drawing.Bitmap navB2 { get { return GetBitmap("navB2"); } }
        internal static global::System.Drawing.Bitmap navB3 { get { return GetBitmap("navB3"); } }
        internal static global::System.Drawing.Bitmap navB4 { get { return GetBitmap("navB4"); } }
        internal static global::System.Drawing.Bitmap navJPB0 { get { return GetBitmap("navJPB0"); } }
        internal static global::System.Drawing.Bitmap navJPB1 { get { return GetBitmap("navJPB1"); } }
        internal static global::System.Drawing.Bitmap navJPB2 { get { return GetBitmap("navJPB2"); } }
        internal static global::System.Drawing.Bitmap navJPB3 { get { return GetBitmap("navJPB3"); } }
        internal static global::System.Drawing.Bitmap navJPB4 { get { return GetBitmap("navJPB4"); } }

        internal static global::System.Drawing.Icon Package
        {
            get
            {
                object obj = ResourceManager.GetObject("Package", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap PrimaryButton_Disabled_Large { get { return GetBitmap("PrimaryButton_Disabled_Large"); } }
        internal static global::System.Drawing.Bitmap PrimaryButton_Hover { get { return GetBitmap("PrimaryButton_Hover"); } }
        internal static global::System.Drawing.Bitmap PrimaryButton_Hover_Large { get { return GetBitmap("PrimaryButton_Hover_Large"); } }
        internal static global::System.Drawing.Bitmap PrimaryButton_Large { get { return GetBitmap("PrimaryButton_Large"); } }
        internal static global::System.Drawing.Bitmap ProjectIcon { get { return GetBitmap("ProjectIcon"); } }
        internal static global::System.Drawing.Bitmap separator { get { return GetBitmap("separator"); } }
        internal static global::System.Drawing.Bitmap solutionIcon { get { return GetBitmap("solutionIcon"); } }
        internal static global::System.Drawing.Bitmap TreeItem_collapsed { get { return GetBitmap("TreeItem_collapsed"); } }
        internal static global::System.Drawing.Bitmap TreeItem_expanded { get { return GetBitmap("TreeItem_expanded"); } }
        internal static global::System.Drawing.Bitmap VULogo { get { return GetBitmap("VULogo"); } }

        internal static string VUU_CustomUpgradePathSelected { get { return GetText("VUU_CustomUpgradePathSelected"); } }
        internal static string VUU_Error { get { return GetText("VUU_Error"); } }
        internal static string VUU_UpdatingTo { get { return GetText("VUU_UpdatingTo"); } }
        internal static string VUUI_AnalysisComplete { get { return GetText("VUUI_AnalysisComplete"); } }
        internal static string VUUI_AnalysisDescription { get { return GetText("VUUI_AnalysisDescription"); } }
        internal static string VUUI_Analyze { get { return GetText("VUUI_Analyze"); } }
        internal static string VUUI_AnalyzeAgain { get { return GetText("VUUI_AnalyzeAgain"); } }
        internal static string VUUI_AnalyzeDescription { get { return GetText("VUUI_AnalyzeDescription"); } }
        internal static string VUUI_ASPNETControlAssembliesDescription { get { return GetText("VUUI_ASPNETControlAssembliesDescription"); } }
        internal static string VUUI_ASPNETControlPrefixDescription { get { return GetText("VUUI_ASPNETControlPrefixDescription"); } }
        internal static string VUUI_ASPNETOptions { get { return GetText("VUUI_ASPNETOptions"); } }
        internal static string VUUI_ASPNETScriptManagerReplacementDescription { get { return GetText("VUUI_ASPNETScriptManagerReplacementDescription"); } }
        internal static string VUUI_BackupDescription { get { return GetText("VUUI_BackupDescription"); } }
        internal static string VUUI_BreakingChanges { get { return GetText("VUUI_BreakingChanges"); } }
        internal static string VUUI_BreakingChangesLink { get { return GetText("VUUI_BreakingChangesLink"); } }
        internal static string VUUI_Browse { get { return GetText("VUUI_Browse"); } }
        internal static string VUUI_btnBrowsetoolTipInfo { get { return GetText("VUUI_btnBrowsetoolTipInfo"); } }
        internal static string VUUI_btnCanceltoolTipInfotoolTipInfoText { get { return GetText("VUUI_btnCanceltoolTipInfotoolTipInfoText"); } }
        internal static string VUUI_btnRestarttoolTipInfotoolTipInfoText { get { return GetText("VUUI_btnRestarttoolTipInfotoolTipInfoText"); } }
        internal static string VUUI_Cancel { get { return GetText("VUUI_Cancel"); } }
        internal static string VUUI_ChangeEncodingDescription { get { return GetText("VUUI_ChangeEncodingDescription"); } }
        internal static string VUUI_chkASPNETControlAssembliestoolTipInfotoolTipInfoText { get { return GetText("VUUI_chkASPNETControlAssembliestoolTipInfotoolTipInfoText"); } }
        internal static string VUUI_chkASPNETControlPrefixtoolTipInfotoolTipInfoText { get { return GetText("VUUI_chkASPNETControlPrefixtoolTipInfotoolTipInfoText"); } }
        internal static string VUUI_chkBackuptoolTipInfoText { get { return GetText("VUUI_chkBackuptoolTipInfoText"); } }
        internal static string VUUI_chkChangeEncodingtoolTipInfotoolTipInfoText { get { return GetText("VUUI_chkChangeEncodingtoolTipInfotoolTipInfoText"); } }
        internal static string VUUI_chkHintPathstoolTipInfoText { get { return GetText("VUUI_chkHintPathstoolTipInfoText"); } }
        internal static string VUUI_Close { get { return GetText("VUUI_Close"); } }
        internal static string VUUI_CLRVersion { get { return GetText("VUUI_CLRVersion"); } }
        internal static string VUUI_cmbCLRVersiontoolTipInfo { get { return GetText("VUUI_cmbCLRVersiontoolTipInfo"); } }
        internal static string VUUI_cmbNetAdvantageVersiontoolTipInfo { get { return GetText("VUUI_cmbNetAdvantageVersiontoolTipInfo"); } }
        internal static string VUUI_ControlAssembliesPath { get { return GetText("VUUI_ControlAssembliesPath"); } }
        internal static string VUUI_CustomUpgrade { get { return GetText("VUUI_CustomUpgrade"); } }
        internal static string VUUI_DevloperSupportCaseLink { get { return GetText("VUUI_DevloperSupportCaseLink"); } }
        internal static string VUUI_Done { get { return GetText("VUUI_Done"); } }
        internal static string VUUI_EditOptions { get { return GetText("VUUI_EditOptions"); } }
        internal static string VUUI_ErrorControlDescription { get { return GetText("VUUI_ErrorControlDescription"); } }
        internal static string VUUI_ErrorControlHeader { get { return GetText("VUUI_ErrorControlHeader"); } }
        internal static string VUUI_FailureDescription { get { return GetText("VUUI_FailureDescription"); } }
        internal static string VUUI_FormTitle { get { return GetText("VUUI_FormTitle"); } }
        internal static string VUUI_Header { get { return GetText("VUUI_Header"); } }
        internal static string VUUI_HintPathDescription { get { return GetText("VUUI_HintPathDescription"); } }
        internal static string VUUI_NetAdvantageVersion { get { return GetText("VUUI_NetAdvantageVersion"); } }
        internal static string VUUI_NoInfragisticsAssemblies { get { return GetText("VUUI_NoInfragisticsAssemblies"); } }
        internal static string VUUI_NoInfragisticsAssembliesTitle { get { return GetText("VUUI_NoInfragisticsAssembliesTitle"); } }
        internal static string VUUI_NoNAInstalled { get { return GetText("VUUI_NoNAInstalled"); } }
        internal static string VUUI_NothingToUpdate { get { return GetText("VUUI_NothingToUpdate"); } }
        internal static string VUUI_OpenDSECase { get { return GetText("VUUI_OpenDSECase"); } }
        internal static string VUUI_OpenInVS { get { return GetText("VUUI_OpenInVS"); } }
        internal static string VUUI_OpenLogFile { get { return GetText("VUUI_OpenLogFile"); } }
        internal static string VUUI_pnlControlPathRoottoolTipInfo { get { return GetText("VUUI_pnlControlPathRoottoolTipInfo"); } }
        internal static string VUUI_pnlVolumeRoottoolTipInfo { get { return GetText("VUUI_pnlVolumeRoottoolTipInfo"); } }
        internal static string VUUI_ProceedUpgrade { get { return GetText("VUUI_ProceedUpgrade"); } }
        internal static string VUUI_Project { get { return GetText("VUUI_Project"); } }
        internal static string VUUI_ProjectDescription { get { return GetText("VUUI_ProjectDescription"); } }
        internal static string VUUI_Restart { get { return GetText("VUUI_Restart"); } }
        internal static string VUUI_RestoreBackLink { get { return GetText("VUUI_RestoreBackLink"); } }
        internal static string VUUI_RestoreBackup { get { return GetText("VUUI_RestoreBackup"); } }
        internal static string VUUI_Silverlight5Change { get { return GetText("VUUI_Silverlight5Change"); } }
        internal static string VUUI_Silverlight5ChangeTitle { get { return GetText("VUUI_Silverlight5ChangeTitle"); } }
        internal static string VUUI_Solution { get { return GetText("VUUI_Solution"); } }
        internal static string VUUI_SolutionDescription { get { return GetText("VUUI_SolutionDescription"); } }
        internal static string VUUI_SuccessfulUpgrade { get { return GetText("VUUI_SuccessfulUpgrade"); } }
        internal static string VUUI_UpgradeAgain { get { return GetText("VUUI_UpgradeAgain"); } }
        internal static string VUUI_UpgradeAnother { get { return GetText("VUUI_UpgradeAnother"); } }
        internal static string VUUI_UpgradeLogFailure { get { return GetText("VUUI_UpgradeLogFailure"); } }
        internal static string VUUI_UpgradeLogSuccessful { get { return GetText("VUUI_UpgradeLogSuccessful"); } }
        internal static string VUUI_UpgradeOptions { get { return GetText("VUUI_UpgradeOptions"); } }
        internal static string VUUI_UpgradeSuccessful { get { return GetText("VUUI_UpgradeSuccessful"); } }
        internal static string VUUI_UpgradeToLatestCaption { get { return GetText("VUUI_UpgradeToLatestCaption"); } }
        internal static string VUUI_UpgradeToLatestMessage { get { return GetText("VUUI_UpgradeToLatestMessage"); } }
        internal static string VUUI_Upgrading { get { return GetText("VUUI_Upgrading"); } }
        internal static string VUUI_UpgradingDescription { get { return GetText("VUUI_UpgradingDescription"); } }
        internal static string VUUI_VersionOptionsHeader { get { return GetText("VUUI_VersionOptionsHeader"); } }
        internal static string VUUI_Website { get { return GetText("VUUI_Website"); } }
        internal static string VUUI_WebsiteDescription { get { return GetText("VUUI_WebsiteDescription"); } }

        internal static global::System.Drawing.Bitmap WebSiteIcon { get { return GetBitmap("WebSiteIcon"); } }
    }
}
