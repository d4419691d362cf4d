namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Specifies the side on which columns are fixed.
    /// </summary>
    public enum ColumnFixingDirection
    {
        /// <summary>
        /// Columns are fixed on the left.
        /// </summary>
        Left = 0,

        /// <summary>
        /// Columns are fixed on the right.
        /// </summary>
        Right = 1
    }
}
