namespace Infragistics.VersionUtility.VisualStudio.UI
{
    /// <summary>
    /// The steps of the upgrade wizard. None is the state before the first Reset.
    /// </summary>
    public enum UpgradeState
    {
        None,
        Analyzing,
        AnalysisSuccess,
        AnalyzeFail,
        Upgrading,
        UpgradeSuccess,
        UpgradeFail
    }
}
