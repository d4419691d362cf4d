namespace Infragistics.Web.Mvc
{
    #region DateEditorDataMode enum
    /// <summary>
    /// Represents the type of value held by the date editor.
    /// </summary>
    public enum DateEditorDataMode
    {
        /// <summary>
        /// The value is a date.
        /// </summary>
        Date,

        /// <summary>
        /// The value is the text shown in edit mode.
        /// </summary>
        EditModeText,

        /// <summary>
        /// The value is the text shown in display mode.
        /// </summary>
        DisplayModeText
    }
    #endregion // DateEditorDataMode enum

}
