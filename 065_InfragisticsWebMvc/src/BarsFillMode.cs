namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents how the bars fill the available space.
    /// </summary>
    public enum BarsFillMode
    {
        /// <summary>
        /// The bars fill the available space.
        /// </summary>
        FillSpace,

        /// <summary>
        /// The bars are kept at an equal size.
        /// </summary>
        EnsureEqualSize
    }
}
