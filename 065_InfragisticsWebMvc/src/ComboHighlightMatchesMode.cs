namespace Infragistics.Web.Mvc
{
    #region ComboHighlightMatchesMode enum
    /// <summary>
    /// Represents how matching text is highlighted in the combo items.
    /// </summary>
    public enum ComboHighlightMatchesMode
    {
        /// <summary>
        /// Multiple matches are highlighted.
        /// </summary>
        Multi,

        /// <summary>
        /// Text contained in the items is highlighted.
        /// </summary>
        Contains,

        /// <summary>
        /// Text at the start of the items is highlighted.
        /// </summary>
        StartsWith,

        /// <summary>
        /// Only full matches are highlighted.
        /// </summary>
        Full,

        /// <summary>
        /// Nothing is highlighted.
        /// </summary>
        Null
    }
    #endregion // ComboHighlightMatchesMode enum

}
