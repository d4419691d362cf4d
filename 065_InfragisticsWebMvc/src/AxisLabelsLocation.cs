namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the location of the axis labels.
    /// </summary>
    public enum AxisLabelsLocation
    {
        /// <summary>
        /// Labels are placed outside the plot area, at the top.
        /// </summary>
        OutsideTop,

        /// <summary>
        /// Labels are placed outside the plot area, at the bottom.
        /// </summary>
        OutsideBottom,

        /// <summary>
        /// Labels are placed outside the plot area, on the left.
        /// </summary>
        OutsideLeft,

        /// <summary>
        /// Labels are placed outside the plot area, on the right.
        /// </summary>
        OutsideRight,

        /// <summary>
        /// Labels are placed inside the plot area, at the top.
        /// </summary>
        InsideTop,

        /// <summary>
        /// Labels are placed inside the plot area, at the bottom.
        /// </summary>
        InsideBottom,

        /// <summary>
        /// Labels are placed inside the plot area, on the left.
        /// </summary>
        InsideLeft,

        /// <summary>
        /// Labels are placed inside the plot area, on the right.
        /// </summary>
        InsideRight
    }
}
