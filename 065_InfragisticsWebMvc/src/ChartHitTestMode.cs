namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the way the chart item hit tests are resolved.
    /// </summary>
    public enum ChartHitTestMode
    {
        /// <summary>
        /// Specifies the Hit Tests are resolved automatically.
        /// </summary>
        Auto,

        /// <summary>
        /// Specifies the Hit Tests are resolved computationally.
        /// </summary>
        Computational,

        /// <summary>
        /// Specifies the Hit Tests are resolved by slicing through the drawn chart item using colors.
        /// </summary>
        ColorEncoded,

        /// <summary>
        /// Specifies mixed mode.
        /// </summary>
        Mixed,

        /// <summary>
        /// Specifies mixed mode, but in favor of computational type approach.
        /// </summary>
        MixedFavoringComputational
    }
}
