namespace Infragistics.Web.Mvc
{
    #region TextEditorTextAlignment enum
    /// <summary>
    /// The horizontal alignment of the text in an editor.
    /// </summary>
    public enum TextEditorTextAlignment
    {
        Left,
        Center,
        Right
    }
    #endregion // TextEditorTextAlignment enum
}
