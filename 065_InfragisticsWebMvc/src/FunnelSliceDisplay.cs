namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents how the slices of the funnel chart are sized.
    /// </summary>
    public enum FunnelSliceDisplay
    {
        /// <summary>
        /// Display the funnel chart slices of same height, percentage difference is shown in labels.
        /// </summary>
        Uniform,

        /// <summary>
        /// Display the funnel chart slices with proportional height to their weighted values, so the funnel chart maximum and minimum slices are displayed proportionally.
        /// </summary>
        Weighted
    }
}
