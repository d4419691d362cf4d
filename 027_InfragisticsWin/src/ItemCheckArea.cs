namespace Infragistics.Win
{
    /// <summary>
    /// Specifies the area of an item that toggles its check state.
    /// </summary>
    public enum ItemCheckArea
    {
        /// <summary>
        /// Only the check box toggles the check state.
        /// </summary>
        CheckBox = 0,

        /// <summary>
        /// The whole item toggles the check state.
        /// </summary>
        Item = 1
    }
}
