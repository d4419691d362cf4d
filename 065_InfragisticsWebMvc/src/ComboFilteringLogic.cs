namespace Infragistics.Web.Mvc
{
    #region ComboFilteringLogic enum
    /// <summary>
    /// Represents the logic used to combine combo filter conditions.
    /// </summary>
    public enum ComboFilteringLogic
    {
        /// <summary>
        /// Any condition must be met.
        /// </summary>
        Or,

        /// <summary>
        /// All conditions must be met.
        /// </summary>
        And
    }
    #endregion // ComboFilteringLogic enum

}
