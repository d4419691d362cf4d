namespace Infragistics.Web.Mvc
{

    #region ComboClientEvents
    /// <summary>
    /// Contains the client events exposed by the Combo.
    /// </summary>
    public static class ComboClientEvents
    {
        #region Public Fields
        /// <summary>
        /// This event is fired after the combo has been rendered.
        /// </summary>
        public const string Rendered = "rendered";

        /// <summary>
        /// This event is fired before the combo binds to its data source.
        /// </summary>
        public const string DataBinding = "dataBinding";

        /// <summary>
        /// This event is fired after the combo has been bound to its data source.
        /// </summary>
        public const string DataBound = "dataBound";

        /// <summary>
        /// This event is fired before the items are filtered.
        /// </summary>
        public const string Filtering = "filtering";

        /// <summary>
        /// This event is fired after the items have been filtered.
        /// </summary>
        public const string Filtered = "filtered";

        /// <summary>
        /// This event is fired before the items are rendered.
        /// </summary>
        public const string ItemsRendering = "itemsRendering";

        /// <summary>
        /// This event is fired after the items have been rendered.
        /// </summary>
        public const string ItemsRendered = "itemsRendered";

        /// <summary>
        /// This event is fired before the drop down opens.
        /// </summary>
        public const string DropDownOpening = "dropDownOpening";

        /// <summary>
        /// This event is fired after the drop down has opened.
        /// </summary>
        public const string DropDownOpened = "dropDownOpened";

        /// <summary>
        /// This event is fired before the drop down closes.
        /// </summary>
        public const string DropDownClosing = "dropDownClosing";

        /// <summary>
        /// This event is fired after the drop down has closed.
        /// </summary>
        public const string DropDownClosed = "dropDownClosed";

        /// <summary>
        /// This event is fired before the selection changes.
        /// </summary>
        public const string SelectionChanging = "selectionChanging";

        /// <summary>
        /// This event is fired after the selection has changed.
        /// </summary>
        public const string SelectionChanged = "selectionChanged";
        #endregion //Public Fields
    }
    #endregion // ComboClientEvents

}
