namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the FNC1 mode of the barcode.
    /// </summary>
    public enum Fnc1Mode
    {
        /// <summary>
        /// No FNC1 mode.
        /// </summary>
        None,

        /// <summary>
        /// GS1 mode.
        /// </summary>
        Gs1,

        /// <summary>
        /// Industry mode.
        /// </summary>
        Industry
    }
}
