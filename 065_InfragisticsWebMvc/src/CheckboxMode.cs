namespace Infragistics.Web.Mvc
{
    #region CheckboxMode enum
    /// <summary>
    /// Represents the checkbox modes.
    /// </summary>
    public enum CheckboxMode
    {
        /// <summary>
        /// No checkboxes are shown.
        /// </summary>
        Off,

        /// <summary>
        /// Checkboxes with two states.
        /// </summary>
        BiState,

        /// <summary>
        /// Checkboxes with three states.
        /// </summary>
        TriState
    }
    #endregion // CheckboxMode enum

}
