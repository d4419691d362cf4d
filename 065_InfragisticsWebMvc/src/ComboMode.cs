namespace Infragistics.Web.Mvc
{
    #region ComboMode enum
    /// <summary>
    /// Represents the modes of the combo.
    /// </summary>
    public enum ComboMode
    {
        /// <summary>
        /// The combo can be edited.
        /// </summary>
        Editable,

        /// <summary>
        /// The combo behaves as a drop down.
        /// </summary>
        DropDown,

        /// <summary>
        /// The combo shows a read-only list.
        /// </summary>
        ReadOnlyList,

        /// <summary>
        /// The combo is read-only.
        /// </summary>
        ReadOnly
    }
    #endregion // ComboMode enum

}
