namespace Infragistics.Web.Mvc
{
    #region HorizontalAlignment enum
    /// <summary>
    /// Represents possible horizontal alignments.
    /// </summary>
    public enum HorizontalAlignment
    {
        /// <summary>
        /// Aligns the HTML element with wich its used to the left.
        /// </summary>
        Left,

        /// <summary>
        /// Aligns the HTML element with wich its used to the center.
        /// </summary>
        Center,

        /// <summary>
        /// Aligns the HTML element with wich its used to the right.
        /// </summary>
        Right
    }
    #endregion // HorizontalAlignment enum

}
