namespace Infragistics.Web.Mvc
{
    #region NumericEditorScientificFormat enum
    /// <summary>
    /// The scientific notation a numeric editor uses: E, E+, e or e+.
    /// </summary>
    public enum NumericEditorScientificFormat
    {
        E,
        EPlus,
        e,
        ePlus
    }
    #endregion // NumericEditorScientificFormat enum
}
