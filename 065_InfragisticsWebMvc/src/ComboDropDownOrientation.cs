namespace Infragistics.Web.Mvc
{
    #region ComboDropDownOrientation enum
    /// <summary>
    /// Represents where the combo drop down opens.
    /// </summary>
    public enum ComboDropDownOrientation
    {
        /// <summary>
        /// The orientation is determined automatically.
        /// </summary>
        Auto,

        /// <summary>
        /// The drop down opens above the combo.
        /// </summary>
        Top,

        /// <summary>
        /// The drop down opens below the combo.
        /// </summary>
        Bottom
    }
    #endregion // ComboDropDownOrientation enum

}
