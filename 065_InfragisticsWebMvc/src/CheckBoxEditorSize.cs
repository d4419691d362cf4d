namespace Infragistics.Web.Mvc
{
    #region CheckBoxEditorSize enum
    /// <summary>
    /// Represents the size of the checkbox editor.
    /// </summary>
    public enum CheckBoxEditorSize
    {
        /// <summary>
        /// Normal size.
        /// </summary>
        Normal,

        /// <summary>
        /// Very small size.
        /// </summary>
        VerySmall,

        /// <summary>
        /// Small size.
        /// </summary>
        Small,

        /// <summary>
        /// Large size.
        /// </summary>
        Large
    }
    #endregion // CheckBoxEditorSize enum

}
