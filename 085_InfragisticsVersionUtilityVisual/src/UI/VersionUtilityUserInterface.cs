namespace Infragistics.VersionUtility.VisualStudio.UI
{
    /// <summary>
    /// What the Visual Studio commands call: shows the upgrade wizard for the given solution,
    /// project or web site and returns when the user closes it.
    /// </summary>
    public class VersionUtilityUserInterface
    {
        public void Upgrade(string sourcePath, SourceType sourceType)
        {
            using (PrimaryForm form = new PrimaryForm(sourcePath, sourceType))
            {
                form.ShowDialog();
            }
        }
    }
}
