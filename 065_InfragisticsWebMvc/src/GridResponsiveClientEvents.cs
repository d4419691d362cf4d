namespace Infragistics.Web.Mvc
{

    #region GridResponsiveClientEvents
    /// <summary>
    /// Represents GridResponsive client event constants.
    /// </summary>
    public static class GridResponsiveClientEvents
    {
        #region public fields

        /// <summary>
        /// Fires each time before grid's responsive mode column hiding.
        /// </summary>
        public const string ResponsiveColumnHiding = "responsiveColumnHiding";

        /// <summary>
        /// Fires each time after grid's responsive column has hidden.
        /// </summary>
        public const string responsiveColumnHidden = "responsiveColumnHidden";

        /// <summary>
        /// Fires each time before grid's responsive column showing.
        /// </summary>
        public const string responsiveColumnShowing = "responsiveColumnShowing";

        /// <summary>
        /// Fires each time after grid's responsive column has shown.
        /// </summary>
        public const string responsiveColumnShown = "responsiveColumnShown";

        /// <summary>
        /// Fires each time the responsive mode switches between on and off.
        /// </summary>
        public const string responsiveModeChanged = "responsiveModeChanged";
        #endregion // public fields
    }
    #endregion // GridResponsiveClientEvents

}
