namespace Infragistics.VersionUtility.VisualStudio.UI
{
    /// <summary>
    /// Control that gets displayed while the references are upgraded. The upgrade runs in the
    /// background like the analysis; when it ends the helper moves on to the success page, or
    /// to the failure page when it failed.
    /// </summary>
    public class UpgradingControl : AnalyzeControl
    {
        protected override string HeaderResourceName { get { return "VUUI_Upgrading"; } }

        protected override string DescriptionResourceName { get { return "VUUI_UpgradingDescription"; } }

        protected override bool Run(UpgradeHelper helper)
        {
            return helper.Upgrade();
        }
    }
}
