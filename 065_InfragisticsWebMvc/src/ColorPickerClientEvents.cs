namespace Infragistics.Web.Mvc
{
    #region ColorPickerClientEvents
    /// <summary>
    /// Contains the client events exposed by the ColorPicker.
    /// </summary>
    public static class ColorPickerClientEvents
    {
        #region Public Fields
        /// <summary>
        /// <para>Represents the colorSelected client event.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string ColorSelected = "colorSelected";
        #endregion //Public Fields
    }
    #endregion // ColorPickerClientEvents

}
