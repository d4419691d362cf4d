namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the logic used to combine filter conditions.
    /// </summary>
    public enum FilterLogic
    {
        /// <summary>
        /// All conditions must be met.
        /// </summary>
        AND = 0,

        /// <summary>
        /// Any condition must be met.
        /// </summary>
        OR = 1
    }
}
