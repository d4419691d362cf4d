namespace Infragistics.Olap.Data.Base
{
    /// <summary>
    /// A member of a hierarchy.
    /// </summary>
    public class Member
    {
        /// <summary>
        /// Whether the children members have been loaded.
        /// </summary>
        internal bool IsLoaded { get; set; }
    }
}
