namespace Infragistics.Web.Mvc
{
    #region BarcodeClientEvents
    /// <summary>
    /// Contains the client events exposed by the Barcode.
    /// </summary>
    public static class BarcodeClientEvents
    {
        #region Public Fields
        /// <summary>
        /// <para>Represents the errorMessageDisplaying client event.</para>
        /// <para>This event is raised when a barcode encoding error occurs.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string ErrorMessageDisplaying = "errorMessageDisplaying";

        /// <summary>
        /// <para>Represents the dataChanged client event.</para>
        /// <para>This event is fired before the data in barcode is changed.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string DataChanged = "dataChanged";
        #endregion //Public Fields
    }
    #endregion // BarcodeClientEvents

}
