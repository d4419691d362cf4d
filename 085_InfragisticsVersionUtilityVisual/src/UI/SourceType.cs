namespace Infragistics.VersionUtility.VisualStudio.UI
{
    /// <summary>
    /// What the path handed to the upgrade names: a solution file, a project file or a web site.
    /// </summary>
    public enum SourceType
    {
        Solution,
        Project,
        WebSite
    }
}
