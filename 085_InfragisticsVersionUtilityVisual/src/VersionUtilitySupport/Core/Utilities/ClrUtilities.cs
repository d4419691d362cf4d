using System.Text.RegularExpressions;

namespace Infragistics.VersionUtilitySupport.Core.Utilities
{
    public static class ClrUtilities
    {
        /// <summary>
        /// The CLR as the user reads it: "CLR4x" gives "CLR 4.x", "CLR35" gives "CLR 3.5"; other
        /// values (e.g. an MVC product name) are returned as they are, null as an empty string.
        /// </summary>
        public static string FixupClrUI(string clr)
        {
            if (string.IsNullOrEmpty(clr))
                return string.Empty;

            Match match = Regex.Match(clr, @"^CLR\s*(\d)\.?(\d|x)?$", RegexOptions.IgnoreCase);
            if (!match.Success)
                return clr;

            return "CLR " + match.Groups[1].Value + "." + (match.Groups[2].Success ? match.Groups[2].Value.ToLowerInvariant() : "x");
        }

    }
}
