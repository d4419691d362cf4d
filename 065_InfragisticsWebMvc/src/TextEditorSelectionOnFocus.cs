namespace Infragistics.Web.Mvc
{
    #region TextEditorSelectionOnFocus enum
    /// <summary>
    /// Where the caret goes, or what is selected, when an editor gets focus.
    /// </summary>
    public enum TextEditorSelectionOnFocus
    {
        SelectAll,
        AtStart,
        AtEnd,
        BrowserDefault
    }
    #endregion // TextEditorSelectionOnFocus enum
}
