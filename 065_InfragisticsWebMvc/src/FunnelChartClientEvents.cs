namespace Infragistics.Web.Mvc
{
    #region FunnelChartClientEvents
    /// <summary>
    /// Contains the client events exposed by the FunnelChart.
    /// </summary>
    public static class FunnelChartClientEvents
    {
        #region Public Fields
        /// <summary>
        /// <para>Represents the dataBinding client event.</para>
        /// <para>Called when series starts binding to an external DataSource.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string DataBinding = "dataBinding";

        /// <summary>
        /// <para>Represents the dataBound client event.</para>
        /// <para>Called when series has finished binding to an external DataSource.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string DataBound = "dataBound";

        /// <summary>
        /// <para>Represents the updateTooltip client event.</para>
        /// <para>This event is fired when the tooltip contents for FunnelChart is prepared. With the provided arguments you can change the tooltip text based on the funnel chart binding data and also the tooltip shape to highlight the slice.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string UpdateTooltip = "updateTooltip";

        /// <summary>
        /// <para>Represents the hideTooltip client event.</para>
        /// <para>This event is fired when the tooltip is starting to be hidden.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string HideTooltip = "hideTooltip";

        /// <summary>
        /// <para>Represents the sliceClicked client event.</para>
        /// <para>This event is raised, when a funnel slice was clicked.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string SliceClicked = "sliceClicked";
        #endregion //Public Fields
    }
    #endregion // FunnelChartClientEvents

}
