namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Specifies the direction of animation between values.
    /// </summary>
    /// <remarks> The <see cref="CategoryTransitionInMode"/> affects how the chart values
    /// will be updated on changing chart axis values scale.</remarks>
    public enum CategoryTransitionInMode
    {
        /// <summary>
        /// Specifies the transition is determined automatically.
        /// </summary>
        Auto,

        /// <summary>
        /// Specifies the transition is animation from the zero on the axis to the current values of the series.
        /// </summary>
        FromZero,

        /// <summary>
        /// Specifies the transition is horizontal animation from left to right.
        /// </summary>
        SweepFromLeft,

        /// <summary>
        /// Specifies the transition is a horizontal animation from right to left.
        /// </summary>
        SweepFromRight,

        /// <summary>
        /// Specifies the transition is a vertical animation from top to bottom.
        /// </summary>
        SweepFromTop,

        /// <summary>
        /// Specifies the transition is a vertical animation from bottom to top.
        /// </summary>
        SweepFromBottom,

        /// <summary>
        /// Specifies the transition is a sweep animation from the center.
        /// </summary>
        SweepFromCenter,

        /// <summary>
        /// Specifies the transition is an accordion animation from the left.
        /// </summary>
        AccordionFromLeft,

        /// <summary>
        /// Specifies the transition is an accordion animation from the right.
        /// </summary>
        AccordionFromRight,

        /// <summary>
        /// Specifies the transition is an accordion animation from the top.
        /// </summary>
        AccordionFromTop,

        /// <summary>
        /// Specifies the transition is an accordion animation from the bottom.
        /// </summary>
        AccordionFromBottom,

        /// <summary>
        /// Specifies the transition is an expanding animation.
        /// </summary>
        Expand,

        /// <summary>
        /// Specifies the transition sweeps from the minimum of the category axis.
        /// </summary>
        SweepFromCategoryAxisMinimum,

        /// <summary>
        /// Specifies the transition sweeps from the maximum of the category axis.
        /// </summary>
        SweepFromCategoryAxisMaximum,

        /// <summary>
        /// Specifies the transition sweeps from the minimum of the value axis.
        /// </summary>
        SweepFromValueAxisMinimum,

        /// <summary>
        /// Specifies the transition sweeps from the maximum of the value axis.
        /// </summary>
        SweepFromValueAxisMaximum,

        /// <summary>
        /// Specifies the transition is an accordion animation from the minimum of the category axis.
        /// </summary>
        AccordionFromCategoryAxisMinimum,

        /// <summary>
        /// Specifies the transition is an accordion animation from the maximum of the category axis.
        /// </summary>
        AccordionFromCategoryAxisMaximum,

        /// <summary>
        /// Specifies the transition is an accordion animation from the minimum of the value axis.
        /// </summary>
        AccordionFromValueAxisMinimum,

        /// <summary>
        /// Specifies the transition is an accordion animation from the maximum of the value axis.
        /// </summary>
        AccordionFromValueAxisMaximum
    }
}
