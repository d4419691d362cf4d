namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Determines unbound value handling of IGTextEditor.
    /// </summary>
    public enum UnboundValuesUpdateMode
    {
        /// <summary>
        /// Auto is the implicit zero value and therefore the default.
        /// </summary>
        Auto,
        Manual,
    }
}
