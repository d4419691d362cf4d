using System.Collections.Specialized;
using Infragistics.VersionUtilitySupport.Core.Product;
using Infragistics.VersionUtilitySupport.Core.Utilities;

namespace Infragistics.VersionUtilitySupport.Core
{
    /// <summary>
    /// The settings of one upgrade, bound by the wizard's settings form, and the product volumes
    /// installed on this machine that an upgrade can target.
    /// </summary>
    public class Options
    {
        public Options()
        {
            this.UserSpecifiedAssemblyPaths = new StringCollection();
            this.CurrentlyInstalledProductVolumes = new InstalledProductVolumes();
            this.IsNotBackingUpFiles = !ProductUtilities.GetBackupOptionFromRegistry();
        }

        /// <summary>The volume to upgrade to, e.g. "19.1"; empty for the latest installed.</summary>
        public string UserSpecifiedProductVersion { get; set; }

        /// <summary>The CLR of the volume to upgrade to, e.g. "CLR4x"; empty for any.</summary>
        public string CurrentClr { get; set; }

        /// <summary>Folders holding the assemblies to upgrade to, instead of an installed volume.</summary>
        public StringCollection UserSpecifiedAssemblyPaths { get; set; }

        public InstalledProductVolumes CurrentlyInstalledProductVolumes { get; private set; }

        public bool CustomUpgrade { get; set; }

        public bool IsUserSpecifyingClr { get; set; }

        public bool IsUpgradingSDKReferences { get; set; }

        public bool UpgradedToSL5 { get; set; }

        public bool IsNotBackingUpFiles { get; set; }

        public bool IsNotUpdatingHintPaths { get; set; }

        public bool IsAddingRegisterTagsToWebConfig { get; set; }

        public bool IsAddingAssembliesToWebConfig { get; set; }

        public bool ChangeFilesUpgradeEncodingToUtf8 { get; set; }

        /// <summary>
        /// Reads the installed product volumes; while the user picks the CLR and volume, only
        /// those that match them.
        /// </summary>
        public void GetAvailableProducts()
        {
            string clr = this.IsUserSpecifyingClr ? this.CurrentClr : string.Empty;
            string volume = this.IsUserSpecifyingClr ? this.UserSpecifiedProductVersion : string.Empty;
            this.CurrentlyInstalledProductVolumes.ProductGroups = this.CurrentlyInstalledProductVolumes.FindInstalledProductsUsingRegistry(clr, volume);
        }
    }
}
