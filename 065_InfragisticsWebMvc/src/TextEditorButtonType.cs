namespace Infragistics.Web.Mvc
{
    #region TextEditorButtonType enum
    /// <summary>
    /// The buttons of an editor; a name holding And is written as the comma list of its parts (dropdown,clear).
    /// </summary>
    public enum TextEditorButtonType
    {
        None,
        Dropdown,
        Clear,
        Spin,
        DropdownAndClear,
        ClearAndSpin,
        DropdownAndSpin
    }
    #endregion // TextEditorButtonType enum
}
