namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents how consolidated items are hit tested.
    /// </summary>
    public enum ConsolidatedItemHitTestBehavior
    {
        /// <summary>
        /// Basic hit testing.
        /// </summary>
        Basic,

        /// <summary>
        /// The item nearest on the Y axis is hit.
        /// </summary>
        NearestY
    }
}
