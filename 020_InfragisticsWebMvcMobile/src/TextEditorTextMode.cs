namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Determines the IGTextEditor mode.
    /// </summary>
    public enum  TextEditorTextMode
    {
        /// <summary>
        /// Values are implicit from zero in declaration order, so inserting a member shifts later
        /// ones.
        /// </summary>
        Text,
        Multiline,
        Password,
        Search
    };
}
