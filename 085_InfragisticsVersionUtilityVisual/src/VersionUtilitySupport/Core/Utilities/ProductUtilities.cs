using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace Infragistics.VersionUtilitySupport.Core.Utilities
{
    public static class ProductUtilities
    {
        internal const string SettingsKey = @"SOFTWARE\Infragistics\VersionUtility";
        private const string BackupValueName = "BackupFiles";

        /// <summary>
        /// The volume in a product or assembly text as a number: "Windows Forms 19.1" and
        /// "Infragistics4.Win.v19.1" give 19.1, "2019 Vol. 1" gives 19.1; 0 when there is none.
        /// </summary>
        public static double ParseOutVolumeOnly(string text)
        {
            if (string.IsNullOrEmpty(text))
                return 0;

            Match match = Regex.Match(text, @"(?:20)?(\d{2})\s+Vol\.?\s*(\d)", RegexOptions.IgnoreCase);
            if (!match.Success)
                match = Regex.Match(text, @"(\d+)\.(\d+)");
            if (!match.Success)
                return 0;

            return double.Parse(match.Groups[1].Value + "." + match.Groups[2].Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Remembers the user's backup choice for the next run (read by <see cref="Options"/>).
        /// </summary>
        public static void ChangeBackupOptionInRegistry(bool backup)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey))
                key.SetValue(BackupValueName, backup ? 1 : 0, RegistryValueKind.DWord);
        }

        /// <summary>
        /// The saved backup choice; backing up when nothing was saved.
        /// </summary>
        public static bool GetBackupOptionFromRegistry()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SettingsKey))
            {
                object value = key == null ? null : key.GetValue(BackupValueName);
                return value == null || (int)value != 0;
            }
        }
    }
}
