namespace Infragistics.Web.Mvc
{

    #region GridTooltipsClientEvents
    /// <summary>
    /// Represents GridTooltips client event constants.
    /// </summary>
    public static class GridTooltipsClientEvents
    {
        #region public fields
        /// <summary>
        /// Fires each time a column cell tooltip is fired (ex. when a cell is rendered and the tooltip div is about to be rendered).
        /// </summary>
        public const string TooltipShowing = "tooltipShowing";

        /// <summary>
        /// Fires each time a cell tooltip has been initialized (ex. a div tag for that cell tooltip has been created).
        /// </summary>
        public const string TooltipShown = "tooltipShown";

        /// <summary>
        /// Fires each time a cell tooltip will be hidden.
        /// </summary>
        public const string TooltipHiding = "tooltipHiding";

        /// <summary>
        /// Fires each time a cell tooltip has been hidden.
        /// </summary>
        public const string TooltipHidden = "tooltipHidden";
        #endregion // public fields
    }
    #endregion // GridTooltipsClientEvents

}
