using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Infragistics.VersionUtilitySupport.Core.Product
{
    /// <summary>
    /// The product volumes installed on this machine, as the installers register them under
    /// SOFTWARE\Infragistics\VersionUtility\InstalledProducts (machine-wide, then per user):
    /// one key per product group, below it one key per volume with the values
    /// "Volume" ("19.1"), "Clr" and "AssemblyPath". The volume is handed on without its dot
    /// ("191"), the whole number the wizard compares.
    /// </summary>
    public class InstalledProductVolumes
    {
        internal const string InstalledProductsKey = @"SOFTWARE\Infragistics\VersionUtility\InstalledProducts";

        public InstalledProductVolumes()
        {
            this.ProductGroups = new List<IGProductGroup>();
        }

        public List<IGProductGroup> ProductGroups { get; set; }

        /// <summary>
        /// Reads the registered groups afresh; an empty clr or volume matches any.
        /// </summary>
        public List<IGProductGroup> FindInstalledProductsUsingRegistry(string clr, string volume)
        {
            var groups = new List<IGProductGroup>();
            foreach (RegistryKey root in new[] { Registry.LocalMachine, Registry.CurrentUser })
            {
                using (RegistryKey products = root.OpenSubKey(InstalledProductsKey))
                {
                    if (products == null)
                        continue;

                    foreach (string groupName in products.GetSubKeyNames())
                    {
                        IGProductGroup group = groups.Find(g => g.Name == groupName);
                        if (group == null)
                        {
                            group = new IGProductGroup(groupName);
                            groups.Add(group);
                        }

                        using (RegistryKey groupKey = products.OpenSubKey(groupName))
                        {
                            foreach (string productName in groupKey.GetSubKeyNames())
                            {
                                using (RegistryKey productKey = groupKey.OpenSubKey(productName))
                                {
                                    var product = new IGProduct
                                    {
                                        ShortName = productName,
                                        Volume = (productKey.GetValue("Volume") as string ?? string.Empty).Replace(".", string.Empty),
                                        Clr = productKey.GetValue("Clr") as string ?? string.Empty,
                                        AssemblyPath = productKey.GetValue("AssemblyPath") as string ?? string.Empty
                                    };

                                    if (!string.IsNullOrEmpty(clr) && !string.Equals(product.Clr, clr, StringComparison.OrdinalIgnoreCase))
                                        continue;
                                    if (!string.IsNullOrEmpty(volume) && Utilities.ProductUtilities.ParseOutVolumeOnly(product.ToString()) != Utilities.ProductUtilities.ParseOutVolumeOnly(volume))
                                        continue;

                                    group.Volumes.Add(product);
                                }
                            }
                        }
                    }
                }
            }

            groups.RemoveAll(g => g.Volumes.Count == 0);
            return groups;
        }
    }
}
