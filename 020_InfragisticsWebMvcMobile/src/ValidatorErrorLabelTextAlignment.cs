namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Provides possible values for the <code>Validator</code> error label alignment.
    /// </summary>
    public enum ValidatorErrorLabelTextAlignment
    {
        /// <summary>
        /// Implicit numbering makes Left the default alignment.
        /// </summary>
        Left,
        Right,
        Bottom
    }
}
