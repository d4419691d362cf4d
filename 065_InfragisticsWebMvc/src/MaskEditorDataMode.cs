namespace Infragistics.Web.Mvc
{
    #region MaskEditorDataMode enum
    /// <summary>
    /// The form of the value a mask editor reports.
    /// </summary>
    public enum MaskEditorDataMode
    {
        RawText,
        RawTextWithRequiredPrompts,
        RawTextWithAllPrompts,
        RawTextWithLiterals,
        RawTextWithRequiredPromptsAndLiterals,
        AllText
    }
    #endregion // MaskEditorDataMode enum
}
