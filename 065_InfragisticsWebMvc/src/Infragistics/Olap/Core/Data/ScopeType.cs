namespace Infragistics.Olap.Core.Data
{
    /// <summary>
    /// Describes cube calculations scopes.
    /// </summary>
    public enum ScopeType
    {
        /// <summary>
        /// Zero is the enum default, so an unset or uninitialized scope reads as Unknown; Global
        /// and Session follow as 1 and 2.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Calculations visible for all current connections.
        /// </summary>
        Global,

        /// <summary>
        /// Calculations visible only for current connection session.
        /// </summary>
        Session
    }
}
