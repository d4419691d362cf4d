namespace Infragistics.Win
{
    /// <summary>
    /// Determines the direction in which panning can occur in the spread due to middle mouse dragging.
    /// </summary>
    public enum MousePanning
    {
        /// <summary>
        /// Panning capabilities are determined by the <see cref="Infragistics.Win.UltraWinSchedule.IViewScrollInfo.CanHorizontalScroll"/> and <see cref="Infragistics.Win.UltraWinSchedule.IViewScrollInfo.CanVerticalScroll"/> properties.
        /// </summary>
        Default,

        /// <summary>
        /// Middle mouse scroll functionality is disabled for the view.
        /// </summary>
        None,

        /// <summary>
        /// Mouse panning is enabled in the horizontal direction only.
        /// </summary>
        Horizontal,

        /// <summary>
        /// Mouse panning is enabled in the vertical direction only.
        /// </summary>
        Vertical,

        /// <summary>
        /// Mouse panning is enabled in both the horizontal and vertical directions.
        /// </summary>
        Both
    }
}
