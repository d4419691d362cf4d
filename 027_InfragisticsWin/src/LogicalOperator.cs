namespace Infragistics.Win
{
    /// <summary>
    /// Logical expression operators.
    /// </summary>
    public enum LogicalOperator : byte
    {
        /// <summary>
        /// OR logical operator.
        /// </summary>
        Or = 0,

        /// <summary>
        /// AND logical operator.
        /// </summary>
        And = 1,
    }
}
