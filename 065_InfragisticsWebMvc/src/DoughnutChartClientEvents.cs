namespace Infragistics.Web.Mvc
{
    #region DoughnutChartClientEvents
    /// <summary>
    /// Contains the client events exposed by the DoughnutChart.
    /// </summary>
    public static class DoughnutChartClientEvents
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
        /// <para>Represents the tooltipShowing client event.</para>
        /// <para>This event is fired when the tooltip contents for DoughnutChart is prepared.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string TooltipShowing = "tooltipShowing";

        /// <summary>
        /// <para>Represents the tooltipShown client event.</para>
        /// <para>This event is fired when the tooltip is shown.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string TooltipShown = "tooltipShown";

        /// <summary>
        /// <para>Represents the tooltipHiding client event.</para>
        /// <para>This event is fired when the tooltip is starting to be hidden.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string TooltipHiding = "tooltipHiding";

        /// <summary>
        /// <para>Represents the tooltipHidden client event.</para>
        /// <para>This event is fired when the tooltip has been hidden.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string TooltipHidden = "tooltipHidden";

        /// <summary>
        /// <para>Represents the browserNotSupported client event.</para>
        /// <para>This event is fired when the browser does not support SVG, VML and CANVAS.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string BrowserNotSupported = "browserNotSupported";

        /// <summary>
        /// <para>Represents the sliceClick client event.</para>
        /// <para>This event is raised when an slice within this series is clicked.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string SliceClick = "sliceClick";

        /// <summary>
        /// <para>Represents the holeDimensionsChanged client event.</para>
        /// <para>This event is raised when the hole dimensions has changed due to layout change under "Automatic" InnerRadius.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string HoleDimensionsChanged = "holeDimensionsChanged";
        #endregion //Public Fields
    }
    #endregion // DoughnutChartClientEvents

}
