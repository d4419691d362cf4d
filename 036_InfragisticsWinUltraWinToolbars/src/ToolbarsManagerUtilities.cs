namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Helper routines shared by the toolbars manager and its dialogs.
    /// </summary>
    internal static partial class ToolbarsManagerUtilities
    {
        /// <summary>
        /// Returns true when the string is null or has no characters.
        /// </summary>
        internal static bool IsNullOrEmpty(string value)
        {
            return value == null || value.Length == 0;
        }
    }
}
