namespace Infragistics.Web.Mvc
{
    #region NumericEditorDataMode enum
    /// <summary>
    /// The numeric type of the value of a numeric editor.
    /// </summary>
    public enum NumericEditorDataMode
    {
        Double,
        Float,
        Long,
        ULong,
        Int,
        UInt,
        Short,
        UShort,
        SByte,
        Byte
    }
    #endregion // NumericEditorDataMode enum
}
